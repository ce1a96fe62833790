/*
 * Declares a parameterless void delegate for event handlers in FenriVo.
 */
using UnityEngine;

namespace FenriVo
{
	public delegate void EmptyEventHandler();
}
