/*
 * Scrolls a background piece left at speed units per second in FixedUpdate and snaps it back to
 * its start once local x reaches reposX. With konfeti set it instead falls by speedY in Update and
 * resets when local y reaches reposY.
 */
using UnityEngine;

public class MoveBackground : MonoBehaviour {
	public float speed;
	public float reposX;
	Vector3 startPosition;
	Vector3 temp;
	float startPosX;

	public bool konfeti;
	public float speedY;
	public float reposY;
	float startPosY;
	// Use this for initialization
	void Start () {
		if (konfeti)
		{
			startPosition = transform.localPosition;
			startPosY = -2;
		}
		else
		{
			startPosition = transform.localPosition;
			startPosX = -2;
		}
	}
	
	void FixedUpdate () {
		if (!konfeti)
		{
			if (transform.localPosition.x <= reposX)
			{
				transform.localPosition = startPosition;
			}
			transform.Translate(-Vector3.right * Time.deltaTime * speed);

		}
	}
	void Update()
	{
		if (konfeti)
		{
			if (transform.localPosition.y <= reposY)
			{
				transform.localPosition = startPosition;
			}
			// speedY is applied per frame without deltaTime, so the fall rate follows frame rate.
			transform.Translate(Vector3.down * speedY);
		}
	}
}
