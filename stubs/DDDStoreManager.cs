// Billing stand-in for the in-app store: it answers unpaid. A purchase fails and a restore finds
// nothing; only a test's own call may set an item's bought flag.
using System;
using UnityEngine;

public class DDDItemBase
{
	public string id;
	public bool bought;
}

public class DDDStoreManager
{
	public static DDDStoreManager Instance = new DDDStoreManager();
	public DDDItemBase[] nonconsumables = { new DDDItemBase { id = "NoAds" } };

	public DDDItemBase FindItemByID(string id)
	{
		return Array.Find(nonconsumables, item => item.id == id);
	}

	public void BuyItem(DDDItemBase item, Action<DDDItemBase> success, Action<DDDItemBase> failed)
	{
		Debug.Log("[store] purchase of " + item.id + " not paid");
		failed(item);
	}

	public void Restore()
	{
	}
}
