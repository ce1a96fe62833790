/*
 * Attaches a public integer, NeedAction, to an object; it has no behaviour of its own.
 */
using UnityEngine;

public class Obstacle : MonoBehaviour {

	public int NeedAction;


}
