/*
 * Loads the menu scene when a Player-tagged collider enters this trigger.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class exitcollider : MonoBehaviour {
	void OnTriggerEnter(Collider hitCollider) 
	{
		if (hitCollider.tag == "Player")
			SceneManager.LoadScene("menu");
	}
}
