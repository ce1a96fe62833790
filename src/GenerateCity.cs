/*
 * Lays pool-4 city pieces end to end, 37 units apart from z −57.63, whenever this object's z
 * reaches genZ, which then advances by the same length.
 */
using UnityEngine;

public class GenerateCity : MonoBehaviour {
	public Transform city;
	Vector3 playerPosition;
	Vector3 distance;
	Vector3 cityPos;

	float cityLength = 37f;
	float startCityZ = -57.63f;
	float genZ = -96.41f;
	// Use this for initialization
	void Start () {
		cityPos = new Vector3(0, 0.5f, startCityZ);
	}
	
	void FixedUpdate () {
		// One piece per physics step at most, so a large jump forward is filled over several
		// steps.
		if (transform.position.z >= genZ)
		{
			Generate();
		}
	}
	void Generate()
	{
		ObjectPool.Spawn(ObjectPool.instance.startupPools[4].prefab, cityPos, Quaternion.identity);
		cityPos.z += cityLength;
		genZ += cityLength;
	}
		
}
