/*
 * Tests the popup manager. Each test makes an inactive popup prefab in the scene, asks the manager
 * for popups built from it and steps frames. It then reads back ids, z order, shadow placement and
 * fading, auto-dismiss, and the texts, buttons, stone and sound of the daily challenge, new item
 * and level up popups.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class PopupTests : SceneTest
{
    readonly clPopupManager manager;

    /// <summary>
    /// xUnit builds a new instance for every test, so each test gets its own manager with its own
    /// shadow prefab.
    /// </summary>
    public PopupTests()
    {
        manager = Child<clPopupManager>("Popup Manager");
        manager.pShadowPrefab = Child<clFadeShadow>("Shadow");
    }

    /// <summary>A popup prefab: kept inactive in the scene, with its views.</summary>
    T Prefab<T>() where T : clPopup
    {
        GameObject prefab = Child(typeof(T).Name);
        // Because the prefab is inactive, the host sends it no Awake or Update; only its clones
        // run, once they are active.
        prefab.SetActive(false);
        return Filled(prefab.AddComponent<T>());
    }

    [Fact]
    public void PopupsGetIdsOrderAndShadowAndAutoDismissWithTheirShadowFading()
    {
        clPopup prefab = Prefab<clPopup>();
        prefab.autoDismiss = true;
        prefab.autoDismissTime = 0.5f;
        Play();
        clPopup first = manager.mRequestPopUp(prefab, "", "", "", "");
        clPopup second = manager.mRequestPopUp(prefab, "", "", "", "");

        Assert.NotEqual(first.popupID, second.popupID);
        // Each later popup gets a lower zOrder than the one before. The pivot shows at that z, and
        // the shadow sits half a unit beyond it.
        Assert.True(second.zOrder < first.zOrder);
        Assert.Equal(first.zOrder, first.pivot.showingPosition.z);
        Assert.Equal(first.zOrder + 0.5f, first.shadowInstance.transform.position.z);
        clFadeShadow shadow = first.shadowInstance;

        Frames(16);
        // After 16 frames both auto-dismissed popups are destroyed and so compare equal to null.
        // Their shadow is still mid-fade 4 frames later and is gone 6 frames after that.
        Assert.True(first == null && second == null);
        Frames(4);
        Assert.InRange(shadow.GetComponent<SpriteRenderer>().color.a, 0.01f, 0.99f);
        Frames(6);
        Assert.True(shadow == null);
    }

    [Fact]
    public void DailyChallengePopupShowsTheCurrentMissionBoxedAndItsOkButton()
    {
        clMissionSystem.missionSlot = new clMissionSystem.clMissionSlot { missionID = 1 };
        clPopupDailyChallengeUnlocked prefab = Prefab<clPopupDailyChallengeUnlocked>();
        Play();
        clPopupDailyChallengeUnlocked popup = (clPopupDailyChallengeUnlocked)manager.mRequestPopUp(prefab, "", "", "", "NTF_DAILY_OK");
        Frames(1);

        Assert.Equal("NEW DAILY CHALLENGE!", popup.caption.text);
        Assert.Equal("Collect 100\ntokens in total", popup.message.text);
        Assert.Equal("OK", popup.buttonAText.text);
        Assert.Equal("NTF_DAILY_OK", popup.buttonA.touchUpNotification);
        // The OK button's hash is the popup's id as text, so its NTF_DAILY_OK notification names
        // this popup.
        Assert.Equal(popup.popupID.ToString(), popup.buttonA.touchNotificationHash);
    }

    [Fact]
    public void DailyChallengePopupLogsAndShowsNothingForAMissionOutOfRangeOrNotUnlocked()
    {
        clPopupDailyChallengeUnlocked prefab = Prefab<clPopupDailyChallengeUnlocked>();
        Play();
        // MISSION_COUNT is one past the last valid id, so the popup logs the bounds error and
        // leaves its texts unset.
        clMissionSystem.missionSlot = new clMissionSystem.clMissionSlot { missionID = clMissionDefs.MISSION_COUNT };
        clPopupDailyChallengeUnlocked outOfRange = (clPopupDailyChallengeUnlocked)manager.mRequestPopUp(prefab, "", "", "", "");
        Frames(1);
        Assert.Contains("out of bounds mission", log.ToString());
        Assert.Null(outOfRange.caption.text);

        clMissionSystem.missionSlot = new clMissionSystem.clMissionSlot { missionID = 0, state = clMissionSystem.cSLOT_STATE_WAITING };
        clPopupDailyChallengeUnlocked waiting = (clPopupDailyChallengeUnlocked)manager.mRequestPopUp(prefab, "", "", "", "");
        Frames(1);
        Assert.Contains("not in unlocked state", log.ToString());
        Assert.Null(waiting.message.text);
    }

    [Fact]
    public void NewItemPopupSpinsTheStoneAndShowsItsButtonsAfterASecond()
    {
        clPopupFunnyUnlock prefab = Prefab<clPopupFunnyUnlock>();
        prefab.pivotLeft.showingPosition = new Vector3(-3, 0, 0);
        // These are objects inside the prefab, so the clone's array points at its own Share and
        // button A copies.
        prefab.buttonsToActivate = new[] { Child("Share", prefab), prefab.buttonA.gameObject };
        clPopupFunnyUnlock.BallToBeUnlockedIndex = 1;
        Play();
        clPopupFunnyUnlock popup = (clPopupFunnyUnlock)manager.mRequestPopUp(prefab, "", "", "", "NTF_UNLOCK_OK");
        Assert.True(clPopupFunnyUnlock.isActive);
        Frames(1);

        // The stone pivot holds exactly one child, a clone of the regular stone placed on the
        // MenuCamera layer.
        Transform stone = popup.stonePivot.Cast<Transform>().Single();
        Assert.Equal("StoneRegular(Clone)", stone.gameObject.name);
        Assert.Equal(LayerMask.NameToLayer("MenuCamera"), stone.gameObject.layer);
        Assert.Equal("NEW ITEM UNLOCKED!", popup.txtCaption.text);
        Assert.Equal(new[] { "sound 5" }, Played());
        Assert.All(popup.buttonsToActivate, b => Assert.False(b.activeSelf));
        float yaw = stone.localRotation.eulerAngles.y;
        Frames(1);
        // Each frame turns the stone 6 degrees about y.
        Assert.Equal(yaw + 6f, stone.localRotation.eulerAngles.y, 3);

        // After 40 more frames, every listed button is active and the left pivot sits at the
        // showing position set on the prefab.
        Frames(40);
        Assert.All(popup.buttonsToActivate, b => Assert.True(b.activeSelf));
        Assert.Equal(new Vector3(-3, 0, 0), popup.pivotLeft.transform.localPosition);
        Assert.True(clPopupFunnyUnlock.isActive);
        manager.RequestDismissPopUp(popup.popupID);
        // isActive is static and stays set from the request until the popup is dismissed.
        Assert.False(clPopupFunnyUnlock.isActive);
    }

    [Fact]
    public void LevelUpPopupShowsOldAndNewStatsOneBased()
    {
        clPopupLevelUpIap prefab = Prefab<clPopupLevelUpIap>();
        clPopupLevelUpIap.oldStrength = 0;
        clPopupLevelUpIap.oldSpeed = 1;
        clPopupLevelUpIap.oldSkipping = 2;
        clPopupLevelUpIap.oldOffline = 3;
        clIdleManager idle = clIdleManager.GetInstance();
        idle.strengthLevel = 1;
        idle.speedLevel = 2;
        idle.skippingLevel = 3;
        idle.offlineLevel = 9;
        Play();
        clPopupLevelUpIap popup = (clPopupLevelUpIap)manager.mRequestPopUp(prefab, "", "", "GREAT", "NTF_LEVEL_OK");
        Frames(1);

        // Old stats 0 to 3 show as 1 to 4, and new levels 1, 2, 3 and 9 show as 2, 3, 4 and 10.
        // The fourth request argument, GREAT, becomes button A's text.
        Assert.Equal(new[] { "1", "2", "3", "4", "2", "3", "4", "10", "GREAT" }, new[] {
            popup.txtOldStrength, popup.txtOldSpeed, popup.txtOldSkipping, popup.txtOldOffline,
            popup.txtNewStrength, popup.txtNewSpeed, popup.txtNewSkipping, popup.txtNewOffline, popup.buttonAText }.Select(t => t.text));
    }
}
