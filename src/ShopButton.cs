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
		ShopController shop = SingletonBehaviour<ShopController>.instance;
		shop.shopButtons.Add(this);
		// Opened after the store's answer: the price is known already.
		GoogleSkuInfo info = shop.skusArray.Find(i => i.productId == shopItem.remoteName);
		if (info != null)
			ChangePrice(info.price);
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
