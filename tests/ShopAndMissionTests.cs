using System;
using System.Linq;
using System.Threading;
using Dalmevan.Sauce.Internal.IAP;
using UnityEngine;
using UnityEngine.Purchasing;
using Xunit;

public class ShopAndMissionTests : SceneTest
{
    /// <summary>
    /// Product blocks take their cover colours from this shop.
    /// </summary>
    readonly clSubShop shop;

    public ShopAndMissionTests()
    {
        shop = Child<clSubShop>("Shop");
    }

    clSWBMission Mission(int missionID)
    {
        clSWBMission block = Filled(Child<clSWBMission>("Mission " + missionID));
        // Filled leaves colours alone, so they are set here.
        block.colorGreen = new Color32(0, 255, 0, 255);
        block.colorOrange = new Color32(255, 128, 0, 255);
        block.colorBlue = new Color32(0, 0, 255, 255);
        block.colorRed = new Color32(255, 0, 0, 255);
        return block;
    }

    static string Shown(clSWBMission block)
    {
        // Exactly one of the five states must be active; Single throws otherwise.
        return new[] { block.stateFinal, block.stateUnlocked, block.stateLocked, block.stateCollect, block.stateNext }.Single(s => s.activeSelf).name;
    }

    static string[] Pivots(clSWBStoreProduct product)
    {
        // Only GameObject fields declared on clSWBStoreProduct itself count, in the order
        // reflection returns them, which the expected strings rely on.
        return typeof(clSWBStoreProduct).GetFields().Where(f => f.FieldType == typeof(GameObject) && f.DeclaringType == typeof(clSWBStoreProduct))
            .Select(f => (GameObject)f.GetValue(product)).Where(o => o.activeSelf).Select(o => o.name).ToArray();
    }

    [Fact]
    public void MissionBlocksShowFinalUnlockedAndLockedMissions()
    {
        // With mission 1 current and 40 done, block 0 is past, block 1 current and block 2 ahead.
        clMissionSystem.missionSlot = new clMissionSystem.clMissionSlot { missionID = 1, profileExecutedAmount = 40 };
        clSWBMission[] blocks = { Mission(0), Mission(1), Mission(2) };
        Play();
        for (int i = 0; i < blocks.Length; i++)
            blocks[i].SetParameters(i, i, 0, i == 2);

        Assert.Equal(new[] { "stateFinal", "stateUnlocked", "stateLocked" }, blocks.Select(Shown));
        Assert.Equal(new[] { blocks[0].colorGreen, blocks[0].colorOrange, blocks[0].colorRed }.Select(c => (Color)c), blocks.Select(b => b.srBullet.color));
        Assert.Equal(new[] { "DAY 1", "DAY 2", "DAY 3" }, blocks.Select(b => b.txtMissionTitle.text));
        Assert.Equal(new[] { "Skip 20 times", "Collect 100 tokens in total", "LOCKED" }, blocks.Select(b => b.txtMissionDesc.text));
        Assert.Equal("40/100", blocks[1].txtPercentage.text);
        Assert.Equal(new[] { true, true, false }, blocks.Select(b => b.srSplitter.gameObject.activeSelf));
    }

    [Fact]
    public void MissionBlockCollectsCountsDownThenUnlocksAndEndsFinal()
    {
        clMissionSystem.missionSlot = new clMissionSystem.clMissionSlot { missionID = 2, state = clMissionSystem.cSLOT_STATE_COLLECT };
        clSWBMission block = Mission(2);
        Play();
        block.SetParameters(0, 2, 0, false);
        Assert.Equal("stateCollect", Shown(block));
        Assert.True(block.tcBtnCollect.GetComponent<Collider2D>().enabled);
        Assert.Equal("Pass a landmark without\nhitting an obstacle", block.txtMissionDesc.text);

        clMissionSystem.missionSlot.state = clMissionSystem.cSLOT_STATE_WAITING;
        clMissionSystem.missionSlot.bufferValue = 5;
        // The unlock time is on the wall clock, not frame time: with 0.3 s left the countdown
        // reads 00:00:00, and only a real sleep past it unlocks.
        clMissionSystem.missionSlot.unlockTime = DateTime.Now.AddSeconds(0.3);
        block.RefreshState();
        Assert.Equal("stateNext", Shown(block));
        Assert.False(block.tcBtnCollect.GetComponent<Collider2D>().enabled);
        Frames(1);
        Assert.Equal("UNLOCKS IN 00:00:00", block.txtMissionDesc.text);

        Thread.Sleep(400);
        Frames(1);
        Assert.Equal("stateUnlocked", Shown(block));
        Assert.Equal(clMissionSystem.cSLOT_STATE_UNLOCKED, clMissionSystem.missionSlot.state);
        Assert.Equal("0/1", block.txtPercentage.text);

        // A mission ID of -1 shows the final state.
        clMissionSystem.missionSlot.missionID = -1;
        block.RefreshState();
        Assert.Equal("stateFinal", Shown(block));
    }

    [Fact]
    public void ShopBlockShowsASpecialProductWithItsPointsCostPreviewAndSelection()
    {
        clSWBStoreProduct product = Filled(Child<clSWBStoreProduct>("Product"));
        Play();
        // 1200 points against a cost of 5000 show as "1.2K/5K".
        clGameRefs.pProfileManager.shopJumpPoints = 1200;
        product.SetParameters(0, 4);

        Assert.Equal(new[] { "notPurchasedPivot", "playerPivot", "categoryPivot", "specialPurchasePivot" }, Pivots(product));
        Assert.Equal("1.2K/5K", product.txtSpecialCost.text);
        Assert.Same(product.sprCategorySpecial, product.categoryBase.sprite);
        Assert.Equal("4", product.touchComponent.touchNotificationHash);
        Transform stone = product.playerPivot.transform.Cast<Transform>().Single();
        Assert.Equal("StoneSpecial(Clone)", stone.gameObject.name);
        Assert.NotNull(stone.GetComponent<clRotateOverTime>());
        Assert.Equal(shop.colorDefaultCover, product.shopSelector.color);
        product.SetSelected(true);
        Assert.Equal(shop.colorSelectedCover, product.shopSelector.color);

        // Points above the cost still show as they are, "6K/5K".
        clGameRefs.pProfileManager.shopJumpPoints = 6000;
        product.RefreshCost();
        Assert.Equal("6K/5K", product.txtSpecialCost.text);
    }

    [Fact]
    public void ShopBlocksShowEachCategorysRouteAndTheInAppPriceUntilBought()
    {
        // Block i gets category i, so the seven blocks cover each route once.
        clSWBStoreProduct[] products = Enumerable.Range(0, 7).Select(i => Filled(Child<clSWBStoreProduct>("Product " + i))).ToArray();
        Play();
        for (int i = 0; i < products.Length; i++)
            products[i].SetParameters(i, i);

        Assert.Equal(new[] {
            "notPurchasedPivot categoryPivot progressPurchasePivot",
            "notPurchasedPivot playerPivot categoryPivot regularPurchasePivot",
            "notPurchasedPivot playerPivot categoryPivot facebookPurchasePivot socialPurchasesPivot",
            "notPurchasedPivot playerPivot categoryPivot instagramPurchasePivot socialPurchasesPivot",
            "notPurchasedPivot playerPivot categoryPivot specialPurchasePivot",
            "notPurchasedPivot playerPivot categoryPivot ultimatePurchasePivot",
            "notPurchasedPivot categoryPivot challengePurchasePivot" }, products.Select(p => string.Join(" ", Pivots(p))));
        Assert.Equal("500", products[1].txtRegularCost.text);
        Assert.Equal("$2.99", products[5].txtUltimateCost.text);

        // Once bought, the block adds purchasedPivot and keeps its category sprite.
        clGameRefs.pProfileManager.shopPurchaseStates[5] = true;
        products[5].RefreshIAPstate();
        Assert.Contains("purchasedPivot", Pivots(products[5]));
        Assert.Same(products[5].sprCategoryUltimate, products[5].categoryBase.sprite);
    }

    [Fact]
    public void ProductDescriptorGivesThePlatformsProductIdTypeAndPrice()
    {
        ProductDescriptor product = new ProductDescriptor("stone_ultimate", ProductType.NonConsumable, 2.99f);
        Assert.Equal("stone_ultimate", product.ProductId);
        // After an Android ID is set, ProductId gives it instead of the shared one.
        product.ProductIdAndroid = "com.stones.ultimate";
        Assert.Equal("com.stones.ultimate", product.ProductId);
        Assert.Equal(ProductType.NonConsumable, product.Type);
        Assert.Equal(2.99f, product.PriceInUSD);
    }

    [Fact]
    public void TextsAreBoxedAtSpacesAndNumbersShownInKiloFormat()
    {
        // "Pass a landmark" is 15 characters, so the break falls at the last space that fits 16,
        // and no newline is left at the end.
        Assert.Equal("Pass a landmark\nwithout hitting\nan obstacle", clAuxFunctions.mBoxStringAtCharCountNoReturnAtTheEnd(16, "Pass a landmark without hitting an obstacle"));
        Assert.Equal("Skip 20 times", clAuxFunctions.mBoxStringAtCharCountNoReturnAtTheEnd(16, "Skip 20 times"));
        // 1299 gives "1.2K", cut and not rounded; 999999 gives "999.9K"; whole thousands drop the
        // decimal.
        Assert.Equal(new[] { "950", "1.2K", "5K", "999.9K", "2.5M" },
            new[] { 950, 1299, 5000, 999999, 2500000 }.Select(clAuxFunctions.mGetNumberInKiloFormat));
    }
}
