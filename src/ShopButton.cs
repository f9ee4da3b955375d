using System;
using UnityEngine;

/// <summary>
/// Buys its product from the store and shows the store's price.
/// </summary>
public class ShopButton : MenuButton
{
	[Serializable]
	public class ShopItem
	{
		// The product id in the store.
		public string remoteName;
	}

	public ShopItem shopItem = new ShopItem();
	public TextMesh priceText;

	void Start()
	{
		SingletonBehaviour<ShopController>.instance.shopButtons.Add(this);
	}

	public void ChangePrice(string price)
	{
		priceText.text = price;
	}

	public override void OnTouch()
	{
		GoogleIAB.purchaseProduct(shopItem.remoteName);
	}
}
