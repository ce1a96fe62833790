/*
 * Recolors the sky, city images, a shared block material and the fog as the run gets longer. Every
 * stageLength of test2 distance advances a stage, and for 5 seconds afterward FixedUpdate eases
 * each color toward that stage's entry. The material's starting color is kept in matColor[0] and
 * written back in OnDestroy.
 */
using UnityEngine;
using UnityEngine.UI;
public class LevelChanger : MonoBehaviour {
	public int MaxColors;
	public Image sky;
	public Image sky2;
	public Image city;
	public Image city2;
	public Material cityBlocks;
	public Color[] skyColor;
	public Color[] cityColor;
	public Color[] matColor;

	public Color[] fogColor;

	int stage;
	int i;
	public float stageLength;
	bool change;
	public float koef;
	// Use this for initialization
	void Start () {
		matColor[0] = cityBlocks.color;

		// Read as an integer from config; 500 would place stages at 500, 1000 and so on.
		stageLength = GCCconfigsHandler.GetParamConfigToInt("ColorDistance");
		change = false;
		stage = 0;
		i = 0;
		
	}
	
	void FixedUpdate () {
		CheckStage();
		if (change)
		{
			sky.color = Color.Lerp(sky.color, skyColor[stage], koef*Time.deltaTime);
			sky2.color = Color.Lerp(sky2.color, skyColor[stage], koef*Time.deltaTime);
			city.color = Color.Lerp(city.color, cityColor[stage], koef*Time.deltaTime);
			city2.color = Color.Lerp(city2.color, cityColor[stage], koef*Time.deltaTime);
			cityBlocks.color = Color.Lerp(cityBlocks.color, matColor[stage], koef * Time.deltaTime);
			RenderSettings.fogColor = Color.Lerp(RenderSettings.fogColor, cityColor[stage], koef * Time.deltaTime);
		}
	}
	void CheckStage()
	{
		// Stages stop at MaxColors-1, and at most one stage advances per step. With stageLength
		// 500 and distance 1020, the quotient truncates to 2, so the stage goes 0 to 1 this step
		// and 1 to 2 the next.
		if (stage < MaxColors-1)
		{
			if ((int)(test2.Instance.Distance / stageLength) >= stage+1)
			{			
				stage++;
				change = true;
				Invoke("CancelChange", 5f);
			}
		}
	}
	void CancelChange()
	{
		change = false;
	}
	void OnDestroy()
	{
		cityBlocks.color = matColor[0];
	}
	
}
