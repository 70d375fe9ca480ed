/*
 * Exercises the online scene's parts one at a time, either as blank components or after entering
 * the scene from the title. Each part is driven by taps and time, and the tests check time scale,
 * panel activity, the saved profile entry time, logged output, sprite names and field text.
 * EditableDialog gives the profile dialog six panel objects indexed by DIALOG_TYPE, and Shown
 * reads the panel for one type.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>The online scene's dialogs, list cell, connection animation and word filter.</summary>
public class OnlineTests : GameTestBase
{
	/// <summary>
	/// The object is named after the component type unless a name is given.
	/// </summary>
	static T Make<T>(string name = null) where T : Component { return new GameObject(name ?? typeof(T).Name).AddComponent<T>(); }

	/// <summary>
	/// Month and day are not zero-padded, because int concatenation is used rather than a format
	/// string.
	/// </summary>
	static string Day(DateTime d) { return d.Month + "月" + d.Day + "日"; }

	/// <summary>The profile dialog with its six panels in DIALOG_TYPE order, started.</summary>
	static OnlineEditableDialog EditableDialog()
	{
		OnlineEditableDialog dialog = EngineHost.CreateBlank(typeof(OnlineEditableDialog), "OnlineEditableDialog").GetComponent<OnlineEditableDialog>();
		GameObject[] panels = new GameObject[6];
		for (int i = 0; i < panels.Length; i++) panels[i] = new GameObject("panel" + i);
		Set(dialog, "dialog", panels);
		// One frame is stepped so the dialog's start runs with the panels already set.
		EngineHost.Step(FRAME);
		return dialog;
	}

	static bool Shown(OnlineEditableDialog dialog, OnlineEditableDialog.DIALOG_TYPE type)
	{
		return Get<GameObject[]>(dialog, "dialog")[(int)type].activeSelf;
	}

	[Theory]
	[InlineData(OnlineAccessFailedDialog.FAILED_TYPE.DISCONNECT, true, true)]
	[InlineData(OnlineAccessFailedDialog.FAILED_TYPE.TITLE, false, true)]
	[InlineData(OnlineAccessFailedDialog.FAILED_TYPE.NONE, false, false)]
	public void TheFailureDialogStopsTimeWhenDisconnectedAndOkGoesBackToTheTitleThroughTheScene(OnlineAccessFailedDialog.FAILED_TYPE type, bool stops, bool toTitle)
	{
		Boot();
		Tap("ClickOnlineButton");
		EngineHost.Run(1.1f);
		OnlineAccessFailedDialog dialog = EngineHost.CreateBlank(typeof(OnlineAccessFailedDialog), "Failed").GetComponent<OnlineAccessFailedDialog>();
		// The scene root's Scene_Online is handed to the dialog, which is how its OK reaches the
		// title.
		Set(dialog, "sceneOnline", EngineHost.SceneRoot.GetComponent<Scene_Online>());
		dialog.Show(type);
		// Time still runs at 0.1 s. By 0.25 s, a DISCONNECT dialog has set timeScale to 0, while
		// the other types leave it at 1.
		EngineHost.Run(0.1f);
		Assert.Equal(1f, Time.timeScale);
		EngineHost.Run(0.15f);
		Assert.Equal(stops ? 0f : 1f, Time.timeScale);

		TakeOutput();
		Tap("OnlineAccessFailedDialog.ClickHide");
		// Hiding restores timeScale to 1 at once, before the close has finished.
		Assert.Equal(1f, Time.timeScale);
		EngineHost.Run(0.35f);
		Assert.False(Get<GameObject>(dialog, "dialog").activeSelf);
		EngineHost.Run(1.1f);
		string output = TakeOutput();
		Assert.Contains("[se] BUTTON_OK01", output);
		// TITLE and DISCONNECT go on to the title; NONE only plays the OK sound.
		Assert.Equal(toTitle, output.Contains("[scene] Title"));
	}

	/// <summary>Closed before the open tween ends, the disconnect dialog no longer stops time, so it hides and goes to the title.</summary>
	[Fact]
	public void AFailureDialogClosedWhileOpeningLeavesTimeRunning()
	{
		Boot();
		Tap("ClickOnlineButton");
		EngineHost.Run(1.1f);
		OnlineAccessFailedDialog dialog = EngineHost.CreateBlank(typeof(OnlineAccessFailedDialog), "Failed").GetComponent<OnlineAccessFailedDialog>();
		Set(dialog, "sceneOnline", EngineHost.SceneRoot.GetComponent<Scene_Online>());
		dialog.Show(OnlineAccessFailedDialog.FAILED_TYPE.DISCONNECT);
		EngineHost.Run(0.1f);
		// Tapped at 0.1 s, before the 0.25 s point where time would stop.
		Tap("OnlineAccessFailedDialog.ClickHide");
		EngineHost.Run(0.5f);
		Assert.Equal(1f, Time.timeScale);
		Assert.False(Get<GameObject>(dialog, "dialog").activeSelf);
	}

	[Fact]
	public void TheEditCheckShowsAWeekFromTheServersTimeAndAfterTheEntryEditingWaitsForThatDay()
	{
		OnlineEditableDialog dialog = EditableDialog();
		// The expected date is NiftyNetwork's current time plus seven days. Before any entry,
		// EDIT_NO shows the local current day.
		string week = Day(SingletonCustom<NiftyNetwork>.Instance.GetNowTime().AddDays(7));
		dialog.Show(OnlineEditableDialog.DIALOG_TYPE.EDITABLE_EDIT_NO);
		Assert.Contains(Day(DateTime.Now), Get<Text>(dialog, "no_text").text);

		dialog.Show(OnlineEditableDialog.DIALOG_TYPE.EDITABLE_EDIT_CHECK);
		EngineHost.Run(0.2f);
		Assert.True(Shown(dialog, OnlineEditableDialog.DIALOG_TYPE.EDITABLE_EDIT_CHECK));
		Assert.Equal("<color=#ff0000ff>" + week + "</color>に再度変更できます。", Get<Text>(dialog, "check_text").text);

		// OK enters the profile. After that, EDIT_NO shows the week-later date instead of today.
		Tap("OnlineEditableDialog.ClickOk");
		Assert.Contains("[online] profile entry", TakeOutput());
		EngineHost.Run(0.4f);
		Assert.False(Get<GameObject>(dialog, "Frame").activeSelf);
		dialog.Show(OnlineEditableDialog.DIALOG_TYPE.EDITABLE_EDIT_NO);
		Assert.Contains(week, Get<Text>(dialog, "no_text").text);
	}

	[Fact]
	public void DeleteAsksTwiceAndOnlyTheSecondOkDeletesTheProfile()
	{
		OnlineEditableDialog dialog = EditableDialog();
		// Entering first makes the saved entry time non-empty, so the deletion shows as it going
		// back to empty.
		Get<OnlineProfile>(dialog, "onlineProfile").Entry();
		dialog.Show(OnlineEditableDialog.DIALOG_TYPE.EDITABLE_DELETE);
		EngineHost.Run(0.2f);
		// The first OK only moves to the second question, keeping the frame up and the entry time
		// saved.
		Tap("OnlineEditableDialog.ClickDeleteOk");
		EngineHost.Run(0.5f);
		Assert.True(Shown(dialog, OnlineEditableDialog.DIALOG_TYPE.EDITABLE_DELETE_CHECK));
		Assert.False(Shown(dialog, OnlineEditableDialog.DIALOG_TYPE.EDITABLE_DELETE));
		Assert.True(Get<GameObject>(dialog, "Frame").activeSelf);
		Assert.NotEqual(string.Empty, PlayerPrefs.GetString("NIFTY_PROFILE_ENTRY_TIME"));

		Tap("OnlineEditableDialog.ClickDeleteCheckOk");
		EngineHost.Run(0.4f);
		Assert.Contains("[online] profile deleted", TakeOutput());
		Assert.Equal(string.Empty, PlayerPrefs.GetString("NIFTY_PROFILE_ENTRY_TIME"));
		Assert.False(Shown(dialog, OnlineEditableDialog.DIALOG_TYPE.EDITABLE_DELETE_CHECK));
		Assert.False(Get<GameObject>(dialog, "Frame").activeSelf);
	}

	[Theory]
	[InlineData(5, false, "thumbnailSpriteCollection_0")]
	[InlineData(170, true, "thumbnailSpriteCollection_1")]
	[InlineData(182, true, null)]
	public void TheListCellShowsTheErasersThumbnailFromItsCollectionAndTheColourIconWhenUnlocked(int no, bool color, string collection)
	{
		// COLOR1 is unlocked before SetImage. The icon is set to the opposite of the expected
		// state, so the assertion shows SetImage changed it.
		if (color) GameSaveData.OpenEraser(no, GameSaveData.ERASER_COLOR_TYPE.COLOR1);
		OnlineSelectList cell = EngineHost.CreateBlank(typeof(OnlineSelectList), "Cell").GetComponent<OnlineSelectList>();
		GameObject icon = Get<GameObject>(cell, "colorIcon");
		icon.SetActive(!color);
		cell.SetImage(no);
		tk2dSprite sprite = Get<tk2dSprite>(cell, "sprite");
		Assert.Equal(no, cell.GetIndex());
		// For 182, SetImage leaves the sprite name empty and does not touch the icon.
		if (collection == null)
		{
			Assert.Equal(string.Empty, sprite.CurrentSpriteName);
			Assert.Equal(!color, icon.activeSelf);
			return;
		}
		Assert.Equal(OnlineEraserSetting.EraserTable[no].image_name[0], sprite.CurrentSpriteName);
		Assert.Same(Get<tk2dSpriteCollectionData>(cell, collection), sprite.Collection);
		Assert.Equal(color, icon.activeSelf);
	}

	[Fact]
	public void TheTwoConnectionErasersChaseEachOtherAcrossTheScreen()
	{
		OnlineAccessEraser a = Make<OnlineAccessEraser>("A"), b = Make<OnlineAccessEraser>("B");
		// Each eraser is the other's opponent. B starts with num 1 and state RIGHT, and A starts
		// at x 0.
		Set(a, "oppornent", b);
		Set(b, "oppornent", a);
		Set(b, "num", 1f);
		EngineHost.Step(FRAME);
		Assert.Equal(0f, a.transform.localPosition.x);
		Assert.Equal(OnlineAccessEraser.STATE_TYPE.RIGHT, b.StateType);

		// B comes in from the right; once it is near, A runs off to the left and B stops at the centre.
		EngineHost.Run(2.5f);
		Assert.Equal((OnlineAccessEraser.STATE_TYPE.CENTER, 0f), (b.StateType, b.transform.localPosition.x));
		Assert.Equal(OnlineAccessEraser.STATE_TYPE.LEFT, a.StateType);
		Assert.True(a.transform.localPosition.x < 0);

		// A wraps round to the right and comes in, and B runs off in turn.
		EngineHost.Run(3f);
		Assert.Equal(OnlineAccessEraser.STATE_TYPE.RIGHT, a.StateType);
		Assert.True(a.transform.localPosition.x < 230);
		Assert.Equal(OnlineAccessEraser.STATE_TYPE.LEFT, b.StateType);
	}

	[Theory]
	[InlineData("ばーか と\tいう\n", "という")]
	[InlineData("SEXsex", "sex")]
	[InlineData("けしごむ太郎", "けしごむ太郎")]
	public void TheWordFilterTakesListedWordsOutOfTheFieldAndLeavesCleanTextAsItIs(string input, string expected)
	{
		// The filter takes the field through its text field and edits it in place. The first row
		// loses its whitespace as well as the listed word, and the second row keeps one of its two
		// letter-case spellings.
		InputCheck check = Make<InputCheck>();
		InputField field = Make<InputField>();
		field.text = input;
		Set(check, "text", field);
		EngineHost.Step(FRAME);
		check.Check();
		Assert.Equal(expected, field.text);
	}
}
