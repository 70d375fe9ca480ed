/*
 * Drives the eraser select scene through the host engine, from entering it to checking what its
 * frames show, buy and choose. Enter boots and taps Customize, and Page then builds one scroll
 * page of Frame-made frames on the loaded scene. Drag, Hittable and Click feed touches and taps,
 * so tests can read which eraser numbers the frames show, their locks and prices, what is bought
 * or chosen and how the preview turns. Page needs Enter first, because it hangs the page on the
 * scene's scroll object and replaces the scene's page list. Other tests build a frame, the custom
 * check, a colour button or the status bars on their own, or read saves and the stats table
 * directly.
 */
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>
/// The eraser select, entered by the title's Customize button as the host does: the list and its
/// frames, stats and choices, the preview and the customize parts. The scene's prefabs are not in
/// the project, so each test lays out the page and frames the rule reads.
/// </summary>
public class PuckSelectTests : GameTestBase
{
	/// <summary>
	/// Short names for the two colour types that the frame test unlocks for one eraser.
	/// </summary>
	const GameSaveData.ERASER_COLOR_TYPE NORMAL = GameSaveData.ERASER_COLOR_TYPE.NORMAL, COLOR1 = GameSaveData.ERASER_COLOR_TYPE.COLOR1;

	/// <summary>Boots, taps Customize and stops as the PuckSelect root has loaded, before its Start.</summary>
	static Scene_PuckSelect Enter()
	{
		Boot();
		Tap("ClickCustomizeButton");
		// Steps at most 300 frames until the host's root is named Scene_PuckSelect; if it never
		// is, the loop just ends and the current root is asked for the component.
		for (int i = 0; i < 300 && EngineHost.SceneRoot.name != "Scene_PuckSelect"; i++) EngineHost.Step(FRAME);
		return EngineHost.SceneRoot.GetComponent<Scene_PuckSelect>();
	}

	/// <summary>A frame as the page prefab holds it: a lock and a price lock, column i/2 from -1, row i%2.</summary>
	static PuckFrameButton Frame(Transform parent, int i)
	{
		PuckFrameButton frame = EngineHost.CreateBlank(typeof(PuckFrameButton), "Frame" + i).GetComponent<PuckFrameButton>();
		// Index 0 is the plain lock and index 1 the price lock, the order the frame tests read
		// them in.
		Set(frame, "lockObj", new[] { new GameObject("Lock"), new GameObject("PriceLock") });
		frame.transform.parent = parent;
		// Integer division pairs frames into columns 220 apart, starting one column left of the
		// page origin, and puts odd frames a row lower: frame 0 sits at (-220, 0), frame 1 at
		// (-220, -220) and frame 5 at (220, -220).
		frame.transform.localPosition = new Vector3(220f * (i / 2 - 1), i % 2 * -220f, 0f);
		return frame;
	}

	/// <summary>A page of the scene's list, on its scroll object, with its frames and hidden Coming soon frames.</summary>
	static ScrollObjAnchor Page(Scene_PuckSelect scene, ScrollObjAnchor.PageType type, int frames)
	{
		GameObject go = new GameObject("Page");
		// The page stays inactive while it is built, so Unity wakes the ScrollObjAnchor only once
		// its frames, Coming soon objects and text are set and the last step activates it.
		go.SetActive(false);
		// Hung under the scroll manager's scroll object so a drag moves the page with the list.
		go.transform.parent = Get<ScrollManager>(scene, "mScrollManager").GetScrollObj();
		ScrollObjAnchor page = go.AddComponent<ScrollObjAnchor>();
		Set(page, "pageType", type);
		page.mPuckButton = Enumerable.Range(0, frames).Select(i => Frame(go.transform, i)).ToArray();
		GameObject[] soon = { new GameObject("Soon0"), new GameObject("Soon1") };
		// Both Coming soon frames start hidden; the list test expects the page to show them and
		// place them past the last column.
		foreach (GameObject s in soon) { s.transform.parent = go.transform; s.SetActive(false); }
		Set(page, "commingSoon", soon);
		page.customUncreatedText = new GameObject("Uncreated");
		page.customUncreatedText.transform.parent = go.transform;
		// The scene's page list becomes this one page.
		Set(scene, "mPageList", new[] { page });
		go.SetActive(true);
		return page;
	}

	/// <summary>The finger goes down at (400, 600) and moves by dx, 200 a frame, and lifts after a few still frames unless told to stay.</summary>
	static void Drag(float dx, bool lift = true)
	{
		Vector3 pos = new Vector3(400f, 600f, 0f);
		EngineHost.Touch(pos, true);
		EngineHost.Step(FRAME);
		// Splits the move into equal steps of at most 200, rounded up: -700 gives four steps of
		// -175, 30 gives one step, and 0 gives none, leaving only a press.
		int steps = (int)System.Math.Ceiling(Mathf.Abs(dx) / 200f);
		for (int i = 0; i < steps; i++)
		{
			pos.x += dx / steps;
			EngineHost.Touch(pos, true);
			EngineHost.Step(FRAME);
		}
		// Holds the finger still for a tenth of a second; with lift false the touch stays down for
		// the caller to end.
		EngineHost.Run(0.1f);
		if (lift)
		{
			EngineHost.Touch(pos, false);
			EngineHost.Step(FRAME);
		}
	}

	/// <summary>A box that the touch at (400, 600) hits.</summary>
	static void Hittable(GameObject obj)
	{
		obj.transform.position = new Vector3(400f, 600f, 0f);
		// The object must already have a BoxCollider; 100 on each side covers 50 either way of the
		// touch, so a Drag of 30 stays on it.
		obj.GetComponent<BoxCollider>().size = new Vector3(100f, 100f, 100f);
	}

	static void Click(PuckFrameButton frame)
	{
		// Calls the button's click handler directly, without a touch, then gives the scene one
		// frame to react.
		frame.GetComponent<tk2dButton>().OnClick();
		EngineHost.Step(FRAME);
	}

	static int[] Shown(ScrollObjAnchor page)
	{
		// Visible frames' eraser numbers in ascending order, so a test can compare them to a range
		// whichever frame holds which number.
		return page.mPuckButton.Where(f => f.gameObject.activeSelf).Select(f => f.GetEraserNo()).OrderBy(n => n).ToArray();
	}

	[Fact]
	public void TheListShowsEveryEraserInTwoRowsThatWrapAsItScrollsWithComingSoonPastTheEnd()
	{
		Scene_PuckSelect scene = Enter();
		ScrollObjAnchor page = Page(scene, ScrollObjAnchor.PageType.NORMAL, 14);
		EngineHost.Step(FRAME);
		Assert.Equal(Enumerable.Range(0, 14), Shown(page));
		// 180 erasers fill 90 columns, so both Coming soon frames take the next one.
		Assert.All(Get<GameObject[]>(page, "commingSoon"), s => Assert.Equal(new Vector3(220f * 89, 0f, 0f), new Vector3(s.transform.localPosition.x, 0f, s.activeSelf ? 0f : 1f)));

		// Four steps of -175 move the list by one column of two erasers, so numbers 2 to 15 show.
		Drag(-700f);
		Assert.Equal(Enumerable.Range(2, 14), Shown(page));
		Drag(700f);
		// Dragging back past the start is expected to leave ten numbers, 0 to 9, with no frame
		// showing a number below 0.
		Assert.Equal(Enumerable.Range(0, 10), Shown(page));
		Drag(-20000f);
		// A long swipe reaches the end, where only the last eight numbers, 172 to 179, stay in the
		// frames.
		Assert.Equal(Enumerable.Range(172, 8), Shown(page));
	}

	[Fact]
	public void TheCustomPageShowsEachSavedCustomEraserAndRemakesOneWhoseDataChanged()
	{
		// Saved before entering so the scene has it when the page builds its models; only this one
		// entry is written.
		PlayerPrefs.SetString("PREF_CUSTOM_ERASER_DATA_1000", "2,3,0.5,0.25/1,0,0,0,1,0,0,0");
		Scene_PuckSelect scene = Enter();
		ScrollObjAnchor page = Page(scene, ScrollObjAnchor.PageType.CUSTOM, 2);
		EngineHost.Step(FRAME);
		// Instantiated prefabs carry the (Clone) suffix; these helpers find a direct child by
		// prefab name and give null when it is absent.
		Transform Child(Transform parent, string name) { return parent.Cast<Transform>().SingleOrDefault(t => t.name == name + "(Clone)"); }
		Transform Model(int slot) { return Child(page.mPuckButton[slot].transform, "CustomEraser"); }

		Assert.False(page.customUncreatedText.activeSelf);
		Transform part = Child(Model(0), "CustomObject1");
		Assert.Equal(new Vector3(0.5f, 0f, 0.25f), part.localPosition);
		Assert.Equal(90f, part.localEulerAngles.y, 2);
		// The saved model is drawn at 165 and the other slot's at 330, and the assertion after
		// expects the lock on that second frame only.
		Assert.Equal(new Vector3(165f, 165f, 165f), Model(0).localScale);
		Assert.Empty(Model(0).gameObject.GetComponents<MainObjectEraser>());
		Assert.Equal(330f, Model(1).localScale.x);
		Assert.Equal(new[] { false, true }, page.mPuckButton.Select(f => Get<GameObject[]>(f, "lockObj")[0].activeSelf));

		PlayerPrefs.SetString("PREF_CUSTOM_ERASER_DATA_1000", "0,1,0,0/2,1,0,0,0,0,0,0");
		page.gameObject.SetActive(false);
		// Toggling the page reruns its enable work, which must rebuild the first model from the
		// new string: CustomObject2 appears and CustomObject1 is gone.
		page.gameObject.SetActive(true);
		EngineHost.Step(FRAME);
		Assert.NotNull(Child(Model(0), "CustomObject2"));
		Assert.Null(Child(Model(0), "CustomObject1"));
	}

	[Fact]
	public void AFrameShowsItsLockPriceGoldLockColourMarkAndThePlayerMarksOfItsEraser()
	{
		// This frame has no parent and no scene.
		PuckFrameButton frame = Frame(null, 0);
		GameObject[] locks = Get<GameObject[]>(frame, "lockObj");
		tk2dSpriteController lockTex = Get<tk2dSpriteController>(frame, "loclTex");
		GameObject colorMark = Get<tk2dSpriteController>(frame, "differentColorMark").gameObject, mark = new GameObject("Player1");
		string Price() { return Get<TextMesh>(frame, "price").text; }

		frame.SetButtonInit(0, null, 20, ScrollObjAnchor.PageType.NORMAL, null);
		Assert.Equal((true, false, 255f, "0P"), (locks[0].activeSelf, locks[1].activeSelf, lockTex.ColorG, Price()));
		frame.UpdateButtonData(21);
		// Eraser 21 costs 500 in the stats table, so the price lock replaces the plain lock.
		Assert.Equal((false, true, "500P"), (locks[0].activeSelf, locks[1].activeSelf, Price()));
		// Adds an entry for eraser 30 to a shared static table, and the finally removes it so
		// later tests see the table unchanged.
		Scene_PuckSelect.ERASER_UNLOCK_NEED_NUM[30] = 10;
		try
		{
			frame.UpdateButtonData(30);
			Assert.Equal((true, 237f, 0f), (locks[0].activeSelf, lockTex.ColorG, lockTex.ColorB));
		}
		finally { Scene_PuckSelect.ERASER_UNLOCK_NEED_NUM.Remove(30); }

		// Both colours of eraser 3 are opened, the case the colour mark is expected to appear for.
		GameSaveData.OpenEraser(3, NORMAL);
		GameSaveData.OpenEraser(3, COLOR1);
		frame.UpdateButtonData(3);
		// Marks the frame as player 0's pick; moving the frame to eraser 4 hides the mark and
		// returning to 3 shows it again, so the mark follows the eraser number, not the frame.
		frame.PlayerSelect(0, mark);
		frame.UpdateButtonData(4);
		Assert.Equal((false, false), (mark.activeSelf, colorMark.activeSelf));
		frame.UpdateButtonData(3);
		Assert.Equal((false, true, true), (locks[0].activeSelf, mark.activeSelf, colorMark.activeSelf));
	}

	[Fact]
	public void TappingAnOpenFrameChoosesItAndAPricedOneIsBoughtOnlyWithEnoughPointsAndNotOnASwipe()
	{
		Scene_PuckSelect scene = Enter();
		ScrollObjAnchor page = Page(scene, ScrollObjAnchor.PageType.NORMAL, 14);
		EngineHost.Step(FRAME);
		GameSaveData.OpenEraser(1, NORMAL);
		PuckFrameButton frame = page.mPuckButton[1];
		// A tap right after entering leaves the chosen eraser at 0, but after a second of running
		// the same tap chooses eraser 1.
		Click(frame);
		Assert.Equal(0, PuckStatusManager.GetUsePuckNo());
		EngineHost.Run(1f);
		// Clears buffered output so the sound check below sees only the second tap's.
		TakeOutput();
		Click(frame);
		Assert.Equal(1, PuckStatusManager.GetUsePuckNo());
		// The same scale that SetEraserScale gives eraser 1 in the preview test.
		Assert.Equal(1200f, scene.GetSelectEraserObject().transform.localScale.x);
		Assert.Contains("[se] BUTTON_OK01", TakeOutput());

		frame.UpdateButtonData(21);
		// Leaves exactly 499 points, one short of the 500 price.
		GameSaveData.ReduceEraserPoint(GameSaveData.GetEraserPoint() - 499);
		Click(frame);
		Assert.Equal((499, false, 1), (GameSaveData.GetEraserPoint(), GameSaveData.IsEraserUnlock(21, NORMAL), PuckStatusManager.GetUsePuckNo()));

		GameSaveData.AddEraserPoint(1);
		// The finger stays down after one step of -100, so a tap mid-swipe must not buy even with
		// 500 points.
		Drag(-100f, false);
		Click(frame);
		Assert.Equal(500, GameSaveData.GetEraserPoint());
		// Lifts wherever the mouse now is, then lets a tenth of a second pass before the real tap.
		EngineHost.Touch(Input.mousePosition, false);
		EngineHost.Run(0.1f);

		Click(frame);
		GameObject[] locks = Get<GameObject[]>(frame, "lockObj");
		// Buying spends all 500 points, unlocks the eraser and hides the price lock but does not
		// choose it; only the next tap does.
		Assert.Equal((0, true, false, 1), (GameSaveData.GetEraserPoint(), GameSaveData.IsEraserUnlock(21, NORMAL), locks[1].activeSelf, PuckStatusManager.GetUsePuckNo()));
		Click(frame);
		Assert.Equal(21, PuckStatusManager.GetUsePuckNo());
	}

	[Fact]
	public void StatsComeFromTheTableByNumberAndEachPlayersEraserAndColourAreSaved()
	{
		Assert.Equal(500, PuckStatusManager.GetPuckStatus(21).mPrice);
		Assert.Equal(0.36f, PuckStatusManager.GetPuckStatus(17).mMass);
		Assert.Equal(0.18f, PuckStatusManager.GetPuckStatus(SingletonCustom<GlobalEraserManager>.Instance.GetEraserMaxNum() - 1).mMass);
		Assert.Equal(0.19f, PuckStatusManager.GetPuckStatus(CustomDataManager.ERASER_FIRST_NO + 2).mMass);
		PuckStatusManager.SetUsePuckNo(17);
		// Without an argument GetPuckStatus returns the very entry of the chosen number.
		Assert.Same(PuckStatusManager.GetPuckStatus(17), PuckStatusManager.GetPuckStatus());

		for (int p = 0; p < 4; p++) PuckStatusManager.SetMultiUseEraserNo(p, 10 + p);
		Assert.Equal(new[] { 10, 11, 12, 13 }, Enumerable.Range(0, 4).Select(PuckStatusManager.GetMultiUseEraserNo));
		PuckStatusManager.SetUseEraserColor(1);
		// Online colour is kept per flag: setting it for true leaves false at 0.
		PuckStatusManager.SetOnlineUseEraserColor(1, true);
		Assert.Equal((1, 1, 0), (PuckStatusManager.GetUseEraserColor(), PuckStatusManager.GetOnlineUseEraserColor(true), PuckStatusManager.GetOnlineUseEraserColor(false)));
	}

	[Fact]
	public void ThePreviewSpinsWhileIdleTurnsWithADragOnItAndTakesEachErasersScaleAndAngle()
	{
		Scene_PuckSelect scene = Enter();
		SelectPuckManager preview = Get<SelectPuckManager>(scene, "mSelectPuckManager");
		preview.mSceneEraserSelect = scene;
		Hittable(preview.mHitCheck);
		Transform eraser = scene.GetSelectEraserObject().transform;
		EngineHost.Run(1f);
		// After one idle second the yaw is expected at 4π degrees, about 12.57.
		Assert.Equal(Mathf.PI * 4, eraser.eulerAngles.y, 1);

		Drag(30f);
		Quaternion turned = eraser.rotation;
		// A 30 drag to the right turns the eraser back by 30, wrapped: 360 + 12.57 − 30 ≈ 342.57,
		// with no spin added during the drag's frames.
		Assert.Equal(360f + Mathf.PI * 4 - 30f, eraser.eulerAngles.y, 1);
		EngineHost.Run(0.5f);
		Assert.Equal(turned, eraser.rotation);

		preview.SetEraserScale(eraser, 60);
		// Eraser 60 gets 300 about x and a yaw reset to 0, and after that the idle spin runs
		// again.
		Assert.Equal((300f, 0f), (eraser.localEulerAngles.x, eraser.localEulerAngles.y));
		EngineHost.Run(0.5f);
		Assert.NotEqual(0f, eraser.eulerAngles.y, 1);
		preview.SetEraserScale(eraser, 1);
		// Scale goes by number: 1 gets 1200, while 182 and the first custom number both get 30.
		Assert.Equal(1200f, eraser.localScale.x);
		preview.SetEraserScale(eraser, 182);
		Assert.Equal(30f, eraser.localScale.x);
		preview.SetEraserScale(eraser, CustomDataManager.ERASER_FIRST_NO);
		Assert.Equal(30f, eraser.localScale.x);
	}

	[Fact]
	public void TheCustomCheckTurnsItsModelOnlyWithADragStartedOnItAndResets()
	{
		CustomCheckEraserManager check = EngineHost.CreateBlank(typeof(CustomCheckEraserManager), "Check").GetComponent<CustomCheckEraserManager>();
		Hittable(Get<GameObject>(check, "hitCheckObj"));
		Transform model = Get<GameObject>(check, "rotObj").transform;
		// The press at the origin is off the hit box, so moving 30 from there must leave the model
		// unturned.
		EngineHost.Touch(new Vector3(0f, 0f, 0f), true);
		EngineHost.Step(FRAME);
		EngineHost.Touch(new Vector3(30f, 0f, 0f), true);
		EngineHost.Step(FRAME);
		EngineHost.Touch(Input.mousePosition, false);
		EngineHost.Step(FRAME);
		Assert.Equal(Quaternion.identity, model.localRotation);

		Drag(30f);
		// A 30 drag started on the box turns the model back by 30, to 330.
		Assert.Equal(330f, model.localEulerAngles.y, 1);
		check.InitRotation();
		Assert.Equal(Quaternion.identity, model.localRotation);
	}

	class ColorTarget : MonoBehaviour
	{
		/// <summary>
		/// -1 means no number has arrived yet; the handler is private, so the button can only reach
		/// it by name through the target object.
		/// </summary>
		public int mColorNo = -1;
		void ClickChangeColorButton(int _no) { mColorNo = _no; }
	}

	[Fact]
	public void AColourButtonSendsItsNumberAndTheStatusBarsShowTheFirstNFadingInOneByOne()
	{
		ColorTarget target = new GameObject("Target").AddComponent<ColorTarget>();
		CustomChangeColorButton button = new GameObject("Color").AddComponent<CustomChangeColorButton>();
		button.SetColorNo(3);
		button.SetSendTarget(target.gameObject);
		button.ClickChangeColorButton();
		Assert.Equal(3, target.mColorNo);

		StatusBarManager bars = new GameObject("Bars").AddComponent<StatusBarManager>();
		bars.mStatusBar = Enumerable.Range(0, 5).Select(i => EngineHost.CreateBlank(typeof(tk2dSpriteController), "Bar" + i).GetComponent<tk2dSpriteController>()).ToArray();
		// Each bar fades in over 0.1 s.
		bars.ANIMATION_TIME = 0.1f;
		bars.SetStatusBar(3);
		Assert.Equal(new[] { true, true, true, false, false }, bars.mStatusBar.Select(b => b.gameObject.activeSelf));
		Assert.All(bars.mStatusBar, b => Assert.Equal(0f, b.ColorA));
		EngineHost.Run(0.15f);
		// At 0.15 s the first bar is done, the second is halfway (rounded, since frames do not
		// land exactly on it) and the third has not started, so the bars fade in one after
		// another.
		Assert.Equal((1f, 0.5f, 0f), (bars.mStatusBar[0].ColorA, (float)System.Math.Round(bars.mStatusBar[1].ColorA, 1), bars.mStatusBar[2].ColorA));
		EngineHost.Run(1f);
		// A second later every bar reads full alpha, including the two that SetStatusBar left off.
		Assert.All(bars.mStatusBar, b => Assert.Equal(1f, b.ColorA));
	}
}
