/*
 * Polls PlayerPrefs every 3 seconds for NoAds; once it reads 1, the banner ad is disabled, polling
 * stops and this object hides.
 */
using UnityEngine;

public class CheckBought : MonoBehaviour {
	void Start () {
		if(!IsInvoking("CheckAds"))
			InvokeRepeating("CheckAds", 0, 3);
	}
	void CheckAds()
	{
		if (PlayerPrefs.GetInt("NoAds") == 1)
		{
			AlraTec.Ad.Banner.DisableAd();
			CancelInvoke("CheckAds");
			this.gameObject.SetActive(false);
		}
	}
}
