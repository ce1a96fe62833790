/*
 * Loading-scene step: after `time` seconds it loads the scene named in the static _Scene, using
 * the inspector Scene only while nothing has set it.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class CustomeLoader : MonoBehaviour {
	public string Scene;
	public int time;
	public static string _Scene;
	void Start () {
		Time.timeScale = 1;
		if (_Scene == null)
		{
			_Scene = Scene;
		}
		Invoke("Load", time);
	}
	void Load()
	{
		Application.LoadLevelAsync(_Scene);
	}
}
