/*
 * Shows one shop product as a swipe-list block, with a spinning stone model, a selection cover and
 * purchase controls that depend on the product's category and whether it is owned. SetParameters
 * resets every pivot, loads the stone, clears the selection and then applies the stored purchase
 * state, so it must run before the other methods. Product data comes from
 * clSubShop.cProductMetaData, indexed by productID. RefreshCost and RefreshIAPstate update a live
 * block after the jump points change or after an in-app purchase.
 */
using System;
using TMPro;
using UnityEngine;

public class clSWBStoreProduct : clSwipeControlBlock
{
	public void SetParameters(int aSwipeblockIndex, int aProductID)
	{
		this.SetBlockParameters(aSwipeblockIndex, aProductID);
	}

	private void SetBlockParameters(int aSwipeblockIndex, int aProductID)
	{
		this.swipeBlockIndex = aSwipeblockIndex;
		this.productID = aProductID;
		// The purchase state is read from the profile, so a product already owned is shown as
		// owned when the block is built.
		this.purchased = clGameRefs.pProfileManager.mGetShopPurchaseState(aProductID);
		this.selected = false;
		// The touch component carries the product ID and the block index as strings, so the
		// notification it sends identifies both the product and the block that was touched.
		this.touchComponent.touchNotificationHash = aProductID.ToString();
		this.touchComponent.touchNotificationHash2 = aSwipeblockIndex.ToString();
		this.playerPivot.SetActive(true);
		this.categoryPivot.SetActive(true);
		// All purchase pivots start hidden, and SetPurchased switches on only the ones the
		// category needs.
		this.notPurchasedPivot.SetActive(false);
		this.purchasedPivot.SetActive(false);
		this.sharePivot.SetActive(false);
		this.progressPurchasePivot.SetActive(false);
		this.regularPurchasePivot.SetActive(false);
		this.specialPurchasePivot.SetActive(false);
		this.ultimatePurchasePivot.SetActive(false);
		this.challengePurchasePivot.SetActive(false);
		this.videoPurchasePivot.SetActive(false);
		this.socialPurchasesPivot.SetActive(false);
		this.facebookPurchasePivot.SetActive(false);
		this.instagramPurchasePivot.SetActive(false);
		// Each call instantiates another stone under playerPivot.
		this.CreateStone();
		this.SetSelected(false);
		this.SetPurchased(this.purchased);
		this.touchComponent.SetInputEnabled(true);
	}

	/// <summary>
	/// For owned products the player and purchased pivots are shown. Otherwise each category shows
	/// its own purchase pivot and returns early. Purchase pivots are not hidden here, so this
	/// depends on SetBlockParameters having reset them.
	/// </summary>
	public void SetPurchased(bool state)
	{
		this.purchased = state;
		if (this.purchased)
		{
			this.playerPivot.SetActive(true);
			this.purchasedPivot.SetActive(true);
			this.notPurchasedPivot.SetActive(false);
		}
		switch (clSubShop.cProductMetaData[this.productID].category)
		{
		case clSubShop.cCATEGORY_PROGRESS:
			this.categoryBase.sprite = this.sprCategoryRegular;
			this.txtPowerDesc.text = string.Empty;
			if (!this.purchased)
			{
				this.notPurchasedPivot.SetActive(true);
				this.progressPurchasePivot.SetActive(true);
				// Progress and challenge products hide the stone until they are owned.
				this.playerPivot.SetActive(false);
				return;
			}
			break;
		case clSubShop.cCATEGORY_REGULAR:
			this.categoryBase.sprite = this.sprCategoryRegular;
			this.txtPowerDesc.text = string.Empty;
			if (!this.purchased)
			{
				this.notPurchasedPivot.SetActive(true);
				this.regularPurchasePivot.SetActive(true);
				this.txtRegularCost.text = clSubShop.cProductMetaData[this.productID].cost.ToString();
				return;
			}
			break;
		case clSubShop.cCATEGORY_SOCIAL:
			this.categoryBase.sprite = this.sprCategoryRegular;
			this.txtPowerDesc.color = this.colorRegular;
			this.txtPowerDesc.text = string.Empty;
			if (!this.purchased)
			{
				this.notPurchasedPivot.SetActive(true);
				this.socialPurchasesPivot.SetActive(true);
				// Here the cost field picks the social pivot: 0 shows the facebook pivot, 2 shows
				// the instagram pivot, and any other value shows neither.
				if (clSubShop.cProductMetaData[this.productID].cost == 0)
				{
					this.facebookPurchasePivot.SetActive(true);
				}
				if (clSubShop.cProductMetaData[this.productID].cost == 2)
				{
					this.instagramPurchasePivot.SetActive(true);
				}
				return;
			}
			break;
		case clSubShop.cCATEGORY_SPECIAL:
			this.categoryBase.sprite = this.sprCategorySpecial;
			this.txtPowerDesc.color = this.colorSpecial;
			clSWBStoreProduct.GetLocalizedBallPowerString(this.txtPowerDesc, this.productID);
			if (!this.purchased)
			{
				this.notPurchasedPivot.SetActive(true);
				this.specialPurchasePivot.SetActive(true);
				// Shown as the owned points over the cost, both in kilo format. RefreshCost
				// rewrites the same text when the points change.
				string costText = clAuxFunctions.mGetNumberInKiloFormat(clSubShop.cProductMetaData[this.productID].cost);
				string pointsText = clAuxFunctions.mGetNumberInKiloFormat(clGameRefs.pProfileManager.mGetShopJumpPoints());
				this.txtSpecialCost.text = pointsText + "/" + costText;
				return;
			}
			break;
		case clSubShop.cCATEGORY_ULTIMATE:
			this.categoryBase.sprite = this.sprCategoryUltimate;
			this.txtPowerDesc.color = this.colorUltimate;
			clSWBStoreProduct.GetLocalizedBallPowerString(this.txtPowerDesc, this.productID);
			if (!this.purchased)
			{
				this.notPurchasedPivot.SetActive(true);
				this.ultimatePurchasePivot.SetActive(true);
				// The price comes from the IAP manager by the product's sku, not from the cost
				// field.
				this.txtUltimateCost.text = clGameRefs.pIAPManager.mGetProductPrice(clSubShop.cProductMetaData[this.productID].sku);
				return;
			}
			break;
		case clSubShop.cCATEGORY_CHALLENGE:
			this.categoryBase.sprite = this.sprCategoryRegular;
			this.txtPowerDesc.text = string.Empty;
			if (!this.purchased)
			{
				this.notPurchasedPivot.SetActive(true);
				this.challengePurchasePivot.SetActive(true);
				this.playerPivot.SetActive(false);
				return;
			}
			break;
		case 6:
			Debug.Log("META_PRODUCT_CAT_VR_UNLOCK swbProduct not implemented yet");
			break;
		default:
			return;
		}
	}

	/// <summary>
	/// Sets the power text for special and ultimate products; a power of 0 empties it.
	/// </summary>
	public static void GetLocalizedBallPowerString(TextMeshPro t, int productID)
	{
		int power = clSubShop.cProductMetaData[productID].power;
		if (power == 0)
		{
			t.text = string.Empty;
			return;
		}
		if (power == 1)
		{
			return;
		}
		if (power == 2)
		{
			return;
		}
		// Power values above 2 or below 0 are only logged with the product ID, and the text is
		// left as it was.
		Debug.Log("Ball Power not setup or not yet localized! product id :" + productID);
	}

	public void SetSelected(bool state)
	{
		this.selected = state;
		// Both colors come from the clSubShop instance, so every block uses the same cover colors.
		if (state)
		{
			this.shopSelector.color = clSubShop.GetInstance().colorSelectedCover;
			return;
		}
		this.shopSelector.color = clSubShop.GetInstance().colorDefaultCover;
	}

	public void SimulateShareTouch()
	{
		clGameRefs.pSoundManager.mPlaySound(0, false);
	}

	public void RefreshCost()
	{
		int category = clSubShop.cProductMetaData[this.productID].category;
		// Only unpurchased special products show a points counter, so all other blocks are left
		// untouched.
		if (category == clSubShop.cCATEGORY_SPECIAL && !this.purchased)
		{
			string costText = clAuxFunctions.mGetNumberInKiloFormat(clSubShop.cProductMetaData[this.productID].cost);
			string pointsText = clAuxFunctions.mGetNumberInKiloFormat(clGameRefs.pProfileManager.mGetShopJumpPoints());
			this.txtSpecialCost.text = pointsText + "/" + costText;
		}
	}

	public void RefreshIAPstate()
	{
		// Ultimate products show an in-app price, so only they rebuild their look from the profile
		// here.
		if (clSubShop.cProductMetaData[this.productID].category == clSubShop.cCATEGORY_ULTIMATE)
		{
			this.SetPurchased(clGameRefs.pProfileManager.mGetShopPurchaseState(this.productID));
		}
	}

	public void CreateStone()
	{
		// The prefab name comes from gameStones at productID and is loaded from Resources under
		// StonesExport.
		string resourcePath = "StonesExport/" + clShopAssets.instance.gameStones[this.productID];
		GameObject stone = UnityEngine.Object.Instantiate(UnityEngine.Resources.Load(resourcePath)) as GameObject;
		// The stone, its children and its grandchildren are moved to the MenuCamera layer; deeper
		// descendants keep their own layer.
		stone.layer = LayerMask.NameToLayer("MenuCamera");
		stone.transform.parent = this.playerPivot.transform;
		foreach (Transform child in stone.transform)
		{
			child.gameObject.layer = stone.layer;
			foreach (Transform grandChild in child)
			{
				grandChild.gameObject.layer = stone.layer;
			}
		}
		// These local values are set after parenting, so they are relative to playerPivot.
		stone.transform.localPosition = new Vector3(0f, 0.21f, -1f);
		stone.transform.localRotation = Quaternion.Euler(-30f, 0f, 0f);
		stone.transform.localScale = new Vector3(0.5f, 0.5f, 0.5f);
		// The added rotator spins the stone about its Y axis with a rotationVector of (0, 180, 0).
		clRotateOverTime rotator = stone.AddComponent<clRotateOverTime>();
		rotator.rotationVector = new Vector3(0f, 180f, 0f);
	}

	[Header("Swipe Control")]
	public int swipeBlockIndex;

	public clSwipeControl parentSwipeControl;

	[Header("Components")]
	public clMenuTouchComponent touchComponent;

	[Header("Text")]
	public TextMeshPro txtRegularCost;

	public TextMeshPro txtSpecialCost;

	public TextMeshPro txtUltimateCost;

	public TextMeshPro txtPowerDesc;

	[Header("Renderers")]
	public SpriteRenderer shopSelector;

	public SpriteRenderer categoryBase;

	[Header("Pivots")]
	public GameObject notPurchasedPivot;

	public GameObject purchasedPivot;

	public GameObject playerPivot;

	public GameObject sharePivot;

	public GameObject categoryPivot;

	public GameObject progressPurchasePivot;

	public GameObject regularPurchasePivot;

	public GameObject specialPurchasePivot;

	public GameObject ultimatePurchasePivot;

	public GameObject challengePurchasePivot;

	public GameObject videoPurchasePivot;

	public GameObject facebookPurchasePivot;

	public GameObject instagramPurchasePivot;

	public GameObject socialPurchasesPivot;

	[Header("Sprites")]
	public Sprite sprPurchaseButtonOrange;

	public Sprite sprPurchaseButtonBlue;

	public Sprite sprPurchaseButtonGrey;

	public Sprite sprCategoryRegular;

	public Sprite sprCategorySpecial;

	public Sprite sprCategoryUltimate;

	[Header("Colors")]
	public Color32 colorRegular;

	public Color32 colorSpecial;

	public Color32 colorUltimate;

	[Header("Product")]
	public int productID;

	/// <summary>
	/// Set by SetPurchased; it decides whether the cost texts are shown and refreshed.
	/// </summary>
	public bool purchased;

	public bool selected;
}
