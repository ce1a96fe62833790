/*
 * Scales the object uniformly by camera aspect divided by 1.77, once at Start; an aspect of 1.5
 * gives about 0.85.
 */
using UnityEngine;

public class CorrectScale : MonoBehaviour {

	Vector3 scale;
	Vector3 pos;
	public float koef;
	// Use this for initialization
	void Start () {
		Correct();
	}
	void Correct()
	{
		koef = Camera.main.aspect / 1.77f;
		transform.localScale = Vector3.one * koef;
	}
}
