// Replacement for the tween package's TweenPosition: moves localPosition from/to over duration
// each time it is enabled, then disables itself.
using UnityEngine;

public class TweenPosition : MonoBehaviour
{
	public Vector3 from;
	public Vector3 to;
	public float duration = 0.3f;
	float elapsed;

	void OnEnable()
	{
		elapsed = 0;
		transform.localPosition = from;
	}

	void Update()
	{
		elapsed += Time.deltaTime;
		transform.localPosition = Vector3.Lerp(from, to, elapsed / duration);
		if (elapsed >= duration)
			enabled = false;
	}
}
