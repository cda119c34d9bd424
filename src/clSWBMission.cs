/*
 * Shows one mission row of a swipe list in one of five looks (final, unlocked, collect, next,
 * locked), picked by comparing this row's missionID with the mission system's current mission and
 * slot state. SetParameters stores the row data and builds the look, and RefreshState rebuilds it
 * later. In the next state the row keeps the unlock time, and Update counts it down each frame.
 * Once that time passes, the row is rebuilt so the mission system unlocks the mission.
 */
using System;
using TMPro;
using UnityEngine;

public class clSWBMission : clSwipeControlBlock
{
	private void Start()
	{
	}

	public void SetParameters(int swipeBlockIndex, int missionID, int missionSlotID, bool isLastBlock)
	{
		this.swipeBlockIndex = swipeBlockIndex;
		this.missionID = missionID;
		this.missionSlotID = missionSlotID;
		this.isLastBlock = isLastBlock;
		this.SetupInterfaceForMissionsystemCurrentState();
	}

	public void SetupInterfaceForMissionsystemCurrentState()
	{
		// Every state pivot is hidden and the collect button disabled first. This way only the
		// pivot chosen below ends up visible, and the button takes input only in the collect
		// state.
		this.stateFinal.SetActive(false);
		this.stateCollect.SetActive(false);
		this.stateLocked.SetActive(false);
		this.stateUnlocked.SetActive(false);
		this.stateNext.SetActive(false);
		this.tcBtnCollect.SetInputEnabled(false);
		clMissionSystem instance = clMissionSystem.GetInstance();
		int currentMissionID = instance.GetCurrentMissionID();
		int missionSystemSlotState = instance.GetMissionSystemSlotState();
		// Missions before the current one count as final, and so do all missions when the current
		// ID is -1. For example, with current mission 3, rows 0 to 2 are final, row 3 follows the
		// slot state and rows 4 and up are locked.
		if (this.missionID < currentMissionID || currentMissionID == -1)
		{
			this.currentState = STATE_FINAL;
		}
		else if (this.missionID == currentMissionID)
		{
			// A slot state other than these three leaves currentState at its previous value.
			switch (missionSystemSlotState)
			{
			case clMissionSystem.cSLOT_STATE_UNLOCKED:
				this.currentState = STATE_UNLOCKED;
				break;
			case clMissionSystem.cSLOT_STATE_WAITING:
				this.currentState = STATE_NEXT;
				break;
			case clMissionSystem.cSLOT_STATE_COLLECT:
				this.currentState = STATE_COLLECT;
				break;
			}
		}
		else
		{
			this.currentState = STATE_LOCKED;
		}
		bool showDescription = false;
		bool clearDescription = false;
		bool showLocked = false;
		bool showProgress = false;
		// Cleared here so that only the next state, while its unlock time is still ahead, turns
		// the countdown on.
		this.doProcessLockedMissionTimer = false;
		switch (this.currentState)
		{
		case STATE_FINAL:
			this.stateFinal.SetActive(true);
			this.srBullet.color = this.colorGreen;
			showDescription = true;
			break;
		case STATE_UNLOCKED:
			this.stateUnlocked.SetActive(true);
			this.srBullet.color = this.colorOrange;
			showDescription = true;
			showProgress = true;
			break;
		case STATE_COLLECT:
			this.stateCollect.SetActive(true);
			this.srBullet.color = this.colorBlue;
			showDescription = true;
			this.tcBtnCollect.SetInputEnabled(true);
			break;
		case STATE_NEXT:
		{
			this.stateNext.SetActive(true);
			this.srBullet.color = this.colorRed;
			clearDescription = true;
			this.lockedMissionTimer = clMissionSystem.GetCurrentMissionUnlockTime();
			bool unlockTimeReached = false;
			if (DateTime.Now.Ticks >= this.lockedMissionTimer.Ticks)
			{
				unlockTimeReached = true;
			}
			// Once the unlock time has passed, the mission is unlocked and the whole setup is
			// rerun, so the row takes whatever state the mission system reports afterwards. When
			// that call returns, this one goes on and writes the description.
			if (unlockTimeReached)
			{
				this.doProcessLockedMissionTimer = false;
				clMissionSystem.UnlockCurrentMission();
				showDescription = true;
				clearDescription = false;
				this.SetupInterfaceForMissionsystemCurrentState();
			}
			else
			{
				this.doProcessLockedMissionTimer = true;
			}
			break;
		}
		case STATE_LOCKED:
			this.stateLocked.SetActive(true);
			this.srBullet.color = this.colorRed;
			showLocked = true;
			break;
		}
		// missionID is zero-based, so mission 0 is titled with the number 1, placed between the
		// localized prefix and suffix.
		string text = clMissionLocStrings.cMSTR_MISSION_DAY[clGameData.pLocalization.pLanguageIdx] + " " + (this.missionID + 1).ToString();
		this.txtMissionTitle.text = text + clMissionLocStrings.cMSTR_MISSION_DAY_SUFFIX[clGameData.pLocalization.pLanguageIdx];
		if (showDescription)
		{
			string description = clMissionDefs.missionDefinitions[this.missionID].missionDesc[clGameData.pLocalization.pLanguageIdx];
			// Descriptions over 30 characters go through the box helper with a count of 28, and
			// shorter ones are shown as is. A 31-character text is passed to the helper, while a
			// 30-character one is not.
			if (description.Length > 30)
			{
				this.txtMissionDesc.text = clAuxFunctions.mBoxStringAtCharCountNoReturnAtTheEnd(28, description);
			}
			else
			{
				this.txtMissionDesc.text = description;
			}
		}
		// Later assignments win: clearing empties the text, and for locked rows the locked string
		// replaces it.
		if (clearDescription)
		{
			this.txtMissionDesc.text = string.Empty;
		}
		if (showLocked)
		{
			this.txtMissionDesc.text = clMissionLocStrings.cMSTR_LOCKED[clGameData.pLocalization.pLanguageIdx];
		}
		if (showProgress)
		{
			// Missions marked overTime show the profile's executed amount, and others show the
			// slot's buffer value. Either one is shown over the target, e.g. 3/10.
			if (clMissionDefs.missionDefinitions[this.missionID].overTime)
			{
				this.txtPercentage.text = clMissionSystem.GetCurrentMissionProfileExecutedAmount() + "/" + clMissionDefs.missionDefinitions[this.missionID].targetAmount;
			}
			else
			{
				this.txtPercentage.text = clMissionSystem.missionSlot.bufferValue + "/" + clMissionDefs.missionDefinitions[this.missionID].targetAmount;
			}
		}
		// The splitter is only switched off here; this code does not switch it back on.
		if (this.isLastBlock)
		{
			this.srSplitter.gameObject.SetActive(false);
		}
	}

	private void Update()
	{
		if (this.doProcessLockedMissionTimer)
		{
			this.ProcessMissionUnlockTimer();
		}
	}

	public void DisableCollectButton()
	{
		this.tcBtnCollect.SetInputEnabled(false);
	}

	public void RefreshState()
	{
		this.SetupInterfaceForMissionsystemCurrentState();
	}

	/// <summary>
	/// Runs every frame while the countdown flag is set.
	/// </summary>
	public void ProcessMissionUnlockTimer()
	{
		TimeSpan timeSpan = this.lockedMissionTimer.Subtract(DateTime.Now);
		// Once the time is past, rerunning the setup reaches the next state again and performs the
		// unlock.
		if (timeSpan.TotalSeconds < 0.0)
		{
			this.SetupInterfaceForMissionsystemCurrentState();
		}
		else
		{
			// Hours is the hour part of the span (0 to 23), so days are not shown: 1 day, 2 h, 3
			// min and 4 s reads 02:03:04.
			this.txtMissionDesc.text = clMissionLocStrings.cMSTR_UNLOCKS_IN[clGameData.pLocalization.pLanguageIdx] + " " +
				timeSpan.Hours.ToString("00") + ":" + timeSpan.Minutes.ToString("00") + ":" + timeSpan.Seconds.ToString("00") +
				clMissionLocStrings.cMSTR_UNLOCKS_IN_SUFFIX[clGameData.pLocalization.pLanguageIdx];
		}
	}

	public const int STATE_FINAL = 0;

	public const int STATE_UNLOCKED = 1;

	public const int STATE_COLLECT = 2;

	public const int STATE_NEXT = 3;

	public const int STATE_LOCKED = 4;

	public int swipeBlockIndex;

	public int missionID;

	public int missionSlotID;

	public bool isLastBlock;

	[Header("State Pivots")]
	public GameObject stateFinal;

	public GameObject stateUnlocked;

	public GameObject stateLocked;

	public GameObject stateCollect;

	public GameObject stateNext;

	[Header("Text")]
	public TextMeshPro txtMissionTitle;

	public TextMeshPro txtMissionDesc;

	public TextMeshPro txtPercentage;

	[Header("Sprites renderers")]
	public SpriteRenderer srBullet;

	public SpriteRenderer srSplitter;

	[Header("Color")]
	public Color32 colorGreen;

	public Color32 colorOrange;

	public Color32 colorBlue;

	public Color32 colorRed;

	[Header("Touch Components")]
	public clMenuTouchComponent tcBtnCollect;

	[Header("State")]
	public int currentState;

	/// <summary>
	/// True only while the row is in the next state with its unlock time still ahead; it gates the
	/// countdown in Update.
	/// </summary>
	private bool doProcessLockedMissionTimer;

	/// <summary>
	/// The unlock moment, read from the mission system when the row enters the next state.
	/// </summary>
	private DateTime lockedMissionTimer;
}
