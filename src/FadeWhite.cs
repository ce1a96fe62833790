/*
 * Fades an Image from transparent white toward 90% opaque white, closing 2% of the remaining gap
 * each frame, so the speed depends on frame rate.
 */
using UnityEngine;
using UnityEngine.UI;

public class FadeWhite : MonoBehaviour {
	Image white;
	Color startColor;

	Color endColor;
	// Use this for initialization
	void Awake () {
		white = GetComponent<Image>();
		startColor = Color.white;
		startColor.a = 0;
		endColor = Color.white;
		endColor.a = 0.9f;
		white.color = startColor;
	}
	void Update()
	{
		Fade();
	}
	void OnEnabled () {
		
	}
	void Fade()
	{
		white.color = Color.Lerp(white.color, endColor, 0.02f);
	}

}
