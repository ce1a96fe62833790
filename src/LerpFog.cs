/*
 * Once a second, picks a random fog end distance between from and to; Update eases
 * RenderSettings.fogEndDistance toward it at rate koef.
 */
using UnityEngine;

public class LerpFog : MonoBehaviour {
	public float from;
	public float to;
	float currentDist;
	public float koef;
	// Use this for initialization
	void Start () {
		// Zero delay makes the first pick immediate, so the target is set before fog eases toward
		// 0.
		InvokeRepeating("ChangeFogDistance", 0, 1);
	}
	void Update()
	{
		RenderSettings.fogEndDistance=Mathf.Lerp(RenderSettings.fogEndDistance, currentDist,koef* Time.deltaTime);
	}
	void ChangeFogDistance()
	{
		currentDist = Random.Range(from, to);
	}
}
