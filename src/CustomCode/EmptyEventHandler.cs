/*
 * Declares a parameterless void delegate for event handlers in CustomCode.
 */
using UnityEngine;

namespace CustomCode
{
    public delegate void EmptyEventHandler();
}
