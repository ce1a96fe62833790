/*
 * Turns the first hit on a Block-tagged object into a death. The static test2.Killed flag blocks
 * repeat hits, a heart is removed, the block-blow sound plays, and the fail sound follows 0.2
 * seconds later if hearts remain.
 */
using UnityEngine;

public class HeroCollider : MonoBehaviour {
	void OnCollisionEnter (Collision hitCollider)
	{
		// Killed is static, so later contacts are ignored until it is cleared elsewhere.
		if (hitCollider.gameObject.tag == "Block" && !test2.Killed)
		{
			test2.Killed = true;
			test2.Instance.HeartDecrement();
			if (test2.Instance.HeartCount > 0)
			{
				Invoke("PlayFailSound", 0.2f);
			}
			if (CustomeSoundPlayer.instance != null)
			{
				CustomeSoundPlayer.instance.PlayBlowBlock();
			}
		}
	}
	void PlayFailSound()
	{
		if (CustomeSoundPlayer.instance != null)
		{
			CustomeSoundPlayer.instance.PlayFail();
		}
	}
	void PlayFailPhrase()
	{
		if (CustomeSoundPlayer.instance != null)
		{
			CustomeSoundPlayer.instance.ActionDislike();
		}
	}
}
