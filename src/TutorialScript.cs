/*
 * A tutorial trigger zone. When the player enters, it shows or clears help text, activates a next
 * object, records the tutorial as finished in PlayerPrefs, or hands its block to the hand control
 * and starts a slowdown. FixedUpdate then lowers the time scale each step until time freezes, the
 * block becomes clickable and the zone deactivates.
 */
using UnityEngine;
using UnityEngine.UI;

public class TutorialScript : MonoBehaviour {

	public static TutorialScript instance;
	public bool IN;
	public string helpText;
	public Color helpTextColor;
	public Text TextArea;
	public bool OUT;
	public bool HandOn;
	public HandControl Hand;
	public Transform Block;
	public bool HandOff;
	public GameObject Next;
	public bool FinishTutor;
	bool scream;
	public bool slow;
	float slowTimeScale;

	// Use this for initialization
	void Start () 
	{
		if(HandOn)
		{
			// The block stays untagged until the slowdown ends and retags it ClickableBlock.
			Block.tag = "Untagged";
		}
	}
	
	void OnTriggerEnter(Collider hitCollider) 
	{
		if(hitCollider.tag == "Player") 
		{
			if (IN)
			{
				TextArea.text = helpText;
				TextArea.color = helpTextColor;
			}
			if (OUT)
			{
				TextArea.text = string.Empty;
			}
			if (Next != null)
			{
				Next.SetActive(true);
			}
			if (FinishTutor)
			{
				PlayerPrefs.SetInt("Tutorial", 1);
				if(!scream)
				{
					if (CustomeSoundPlayer.instance != null)
						CustomeSoundPlayer.instance.PlayGetReady();
					scream = true;
				}
				if (GenerateBlocks.instance != null)
				{
					GenerateBlocks.instance.StartSpeedIncInvoke();
				}
				instance = null;
			}
			if(HandOn)
			{
				Hand.block = this.Block;
				slow = true;
				print("ENTER!!!");
				instance = this;
			}
		}
	}

	void OnTriggerStay(Collider hitCollider) 
	{
	}
	
	void OnTriggerExit(Collider hitCollider) 
	{
	}

	void FixedUpdate()
	{
		if(slow)
		{
			// The starting scale is captured only near full speed. From 1.0 the scale goes 0.9,
			// 0.8 and so on, freezing after about eleven steps.
			if(Time.timeScale > 0.95f)
			{
				slowTimeScale = Time.timeScale;
			}
			slowTimeScale -= 0.1f;
			if(slowTimeScale < 0)
			{
				Time.timeScale = 0;
				Block.tag = "ClickableBlock";
				this.gameObject.SetActive(false);
			}
			else
			{
				Time.timeScale = slowTimeScale;
			}
		}
	}
}
