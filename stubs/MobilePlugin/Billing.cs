// Stand-in for the mobile plug-in's billing: no store; a connect answers not connected and a purchase unpaid, unless a test says otherwise.
using System;
using System.Collections.Generic;
using UnityEngine;

public class UM_InAppProduct {
	public string id;
}

public class UM_PurchaseResult {
	public bool isSuccess;
	public UM_InAppProduct product;
}

public class UM_BillingConnectionResult {
	public bool isSuccess;
}

public class UM_InAppPurchaseManager {
	public static UM_InAppPurchaseManager Client { get; } = new UM_InAppPurchaseManager ();

	public event Action<UM_PurchaseResult> OnPurchaseFinished;
	public event Action<UM_BillingConnectionResult> OnBillingConnectFinished;

	bool connects, paid;
	readonly HashSet<string> purchased = new HashSet<string> ();

	public bool IsConnected { get; private set; }

	// Only tests call this: whether a connect succeeds and whether a purchase is paid.
	public void SetTestAnswer (bool connected, bool paid) {
		connects = connected;
		this.paid = paid;
	}

	// The store answers on a later frame.
	public void Connect () {
		Debug.Log ("Billing: connect");
		Engine.NextFrame (() => {
			IsConnected = connects;
			Debug.Log ("Billing: " + (IsConnected ? "connected" : "not connected"));
			if (OnBillingConnectFinished != null)
				OnBillingConnectFinished (new UM_BillingConnectionResult { isSuccess = IsConnected });
		});
	}

	public bool IsProductPurchased (string id) {
		return purchased.Contains (id);
	}

	/// <summary>
	/// The result comes back at once, inside this call; a real store purchase finishes later, after
	/// its own dialog.
	/// </summary>
	public void Purchase (string id) {
		bool success = IsConnected && paid;
		Debug.Log ("Billing: purchase " + id + (success ? ", paid" : ", not paid"));
		if (success)
			purchased.Add (id);
		if (OnPurchaseFinished != null)
			OnPurchaseFinished (new UM_PurchaseResult { isSuccess = success, product = new UM_InAppProduct { id = id } });
	}
}

public class AndroidInAppPurchaseManager {
	public static AndroidInAppPurchaseManager Client { get; } = new AndroidInAppPurchaseManager ();
	public static AndroidInAppPurchaseManager Instance { get { return Client; } }

	public AndroidInventory Inventory { get; } = new AndroidInventory ();

	public void Purchase (string id) {
		UM_InAppPurchaseManager.Client.Purchase (id);
	}
}

public class AndroidInventory {
	public AndroidProductDetails GetProductDetails (string id) {
		// The price is always empty here; a real inventory gives the store's localized price.
		return new AndroidProductDetails { SKU = id, LocalizedPrice = "" };
	}
}

public class AndroidProductDetails {
	public string SKU;
	public string LocalizedPrice;
}
