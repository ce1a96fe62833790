/*
 * Every physics step, returns this city piece to the pool once the hero's z is 37 or more past it.
 */
using UnityEngine;

public class DestroyCity : MonoBehaviour {
	
	Transform hero;
	Transform thisTransform;
	float distance = 37;
	void Start () {
		thisTransform = transform;
	}
	void FixedUpdate () {
		CheckDestroy();
	}
	void CheckDestroy()
	{
		if (test2.Instance.thisTransform.position.z - thisTransform.position.z>= distance)
		{
			ObjectPool.Recycle(this.gameObject);
		}
	}
}
