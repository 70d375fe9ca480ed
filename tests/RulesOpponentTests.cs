using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>
/// Challenge stages played against an opponent (race, tag, chicken race, custom eraser battle, world
/// spin) and the rules built round a gimmick (cars, the ? box, fires, the home-run eraser, the 2D
/// jump). Each test lays out the objects the rule reads on its own stage row and does the physics
/// engine's part.
/// </summary>
public class RulesOpponentTests : StageTestBase
{
	/// <summary>A collider on a child of the eraser, as the racers' bodies are.</summary>
	static Collider Body(Component racer)
	{
		GameObject body = new GameObject("Body");
		body.transform.parent = racer.transform;
		return body.AddComponent<BoxCollider>();
	}

	static void Rest(Component obj)
	{
		obj.GetComponent<Rigidbody>().velocity = obj.GetComponent<Rigidbody>().angularVelocity = Vector3.zero;
	}

	/// <summary>Row 59: the AI flicks its eraser at the anchor after the one it stands on; whoever passes the middle and then the goal wins, the goal alone counts for nothing.</summary>
	[Theory]
	[InlineData(false)]
	[InlineData(true)]
	public void EraserRaceIsWonByWhoeverPassesTheMiddleThenTheGoal(bool enemyWins)
	{
		Play(59);
		Challenge_Enemy enemy = Add<Challenge_Enemy>();
		enemy.tag = "EnemyObj";
		Challenge_EraserRaceAI ai = enemy.GetComponent<Challenge_EraserRaceAI>();
		Challenge_EraserRaceAnchor[] route = { Add<Challenge_EraserRaceAnchor>(), Add<Challenge_EraserRaceAnchor>() };
		route[1].transform.position = new Vector3(0, 0, 5);
		Set(ai, "mEnemy", enemy);
		ai.mRouteAnchor = route;
		Challenge_EraserRace goal = Add<Challenge_EraserRace>("CLEAR_AREA", true);
		Challenge_EraserRace middle = Add<Challenge_EraserRace>("MIDDLE_AREA", true, "mMiddleAreaTop", true, "mClearArea", goal);
		Eraser.tag = "MyPack";
		Collider racer = Body(enemyWins ? enemy : Eraser), enemyBody = enemyWins ? racer : Body(enemy);

		route[0].SendMessage("OnTriggerStay", enemyBody);
		EngineHost.Step(FRAME);
		Assert.InRange(enemy.rigidbody.velocity.z, 8.7f, 8.9f);
		Shoot();
		goal.SendMessage("OnTriggerEnter", racer);
		Assert.False(Stage.IsGameClear() || Stage.IsGameFailed());
		middle.SendMessage("OnTriggerEnter", racer);
		goal.SendMessage("OnTriggerEnter", racer);
		Assert.Equal(!enemyWins, Stage.IsGameClear());
		Assert.Equal(enemyWins, Stage.IsGameFailed());
	}

	/// <summary>Row 46: after each stop the enemy is flicked at the player; it clears when the enemy rests after the last flick, and fails if it touches the player.</summary>
	[Theory]
	[InlineData(false)]
	[InlineData(true)]
	public void GameOfTagClearsWhenTheStockIsOutUntouchedAndFailsOnATouch(bool touched)
	{
		Play(46, s => Set(s, "ENEMY_FLG", true));
		Challenge_Enemy enemy = Add<Challenge_Enemy>();
		enemy.transform.position = new Vector3(0, 0, 5);
		Challenge_GameOfTag tag = enemy.GetComponent<Challenge_GameOfTag>();
		Set(tag, "mEnemy", enemy);
		Collider player = Col(Eraser, "MyPack");
		for (int turn = 0; turn < 6 && !Stage.IsGameFailed(); turn++)
		{
			Shoot();
			Stop();
			Assert.InRange(enemy.rigidbody.velocity.z, -8.9f, -8.7f);
			Assert.False(Stage.IsGameClear());
			if (touched) tag.SendMessage("OnCollisionEnter", new Collision(player));
			Rest(enemy);
			EngineHost.Run(0.5f);
		}
		Assert.Equal(!touched, Stage.IsGameClear());
		Assert.Equal(touched, Stage.IsGameFailed());
	}

	/// <summary>Row 144: both cars race toward the edge; the one that stops nearer it wins, a car off the desk loses, and so does a player too far back to be measured.</summary>
	[Theory]
	[InlineData(3f, 5f, true)]
	[InlineData(5f, 3f, false)]
	[InlineData(12f, 3f, false)]
	[InlineData(5f, -1f, true)]
	public void ChickenRaceIsWonByTheCarThatStopsNearerTheEdge(float player, float car, bool clear)
	{
		Play(144);
		Challenge_Object enemyCar = Obj("EnemyObj");
		Add<Challenge_ChickenRace>("enemyCar", enemyCar, "playerLayerMask", (LayerMask)(1 << 8), "enemyLayerMask", (LayerMask)(1 << 9)).transform.position = new Vector3(0, 0, 20);
		Col(Eraser, "MyPack").gameObject.layer = 8;
		Col(enemyCar, "EnemyObj").gameObject.layer = 9;
		Shoot();
		Assert.Equal(8.5f, enemyCar.rigidbody.velocity.z);
		Eraser.transform.position = new Vector3(0, 0, 20 - player);
		enemyCar.transform.position = new Vector3(3, 0, 20 - car);
		Rest(enemyCar);
		if (car < 0) Drop(enemyCar);
		Stop();
		Assert.Equal(clear, Stage.IsGameClear());
		Assert.Equal(!clear, Stage.IsGameFailed());
	}

	/// <summary>Row 88: two cars drive one after another from the anchor; the stage clears once both have run off the desk.</summary>
	[Fact]
	public void AvoidCarClearsOnceEveryCarHasDrivenOffTheDesk()
	{
		Play(88);
		Challenge_Object car = Obj("NormalObj");
		Challenge_AvoidCar road = Add<Challenge_AvoidCar>("mCar", new[] { car }, "DRIVE_CAR_NUN", 2, "DRIVE_SPEED", 3f, "CAR_START_INTERVAL_RANGE", new Vector2(0.5f, 0.5f));
		Get<Transform>(road, "mCarStartAnchor").localPosition = new Vector3(1, 0, -5);
		for (int i = 0; i < 2; i++)
		{
			EngineHost.Run(0.6f);
			Assert.Equal(new Vector3(0, 0, 3), car.rigidbody.velocity);
			Assert.Equal(-5f, car.transform.position.z);
			Assert.False(Stage.IsGameClear());
			car.transform.position = Vector3.down * 3;
		}
		EngineHost.Run(0.1f);
		Assert.True(Stage.IsGameClear());
	}

	/// <summary>
	/// Row 133: a saved custom eraser (its part placed, turned and coloured as saved), or else the
	/// preset enemy, takes the enemy turn after each stop; dropping it clears, and the player falling
	/// during its own turn fails.
	/// </summary>
	[Theory]
	[InlineData(true, false)]
	[InlineData(false, false)]
	[InlineData(true, true)]
	public void CustomizeBattleIsFoughtByTheSavedCustomEraser(bool saved, bool playerFalls)
	{
		if (saved) PlayerPrefs.SetString("PREF_CUSTOM_ERASER_DATA_" + CustomDataManager.ERASER_FIRST_NO, "2,3,0.5,0.25/0,1,0,0,1,0,0,0");
		Play(133, s => Set(s, "ENEMY_FLG", true));
		CustomObject part = (Resources.Load("Part") as GameObject).GetComponent<CustomObject>();
		Set(part, "mColorRenderer", new[] { part.GetComponent<Renderer>() });
		Set(part, "COLOR_TABLE", new[] { Color.white, Color.red, Color.blue });
		Challenge_CustomizeBattle battle = Add<Challenge_CustomizeBattle>("customEraserObject", new[] { part }, "mPreCustomize", new[] { Add<Challenge_Enemy>() });
		Challenge_Enemy enemy = Get<Challenge_Enemy[]>(battle, "mEnemy").Single();
		Assert.Equal(saved, enemy != Get<Challenge_Enemy[]>(battle, "mPreCustomize")[0]);
		if (saved)
		{
			CustomObject placed = enemy.GetComponentInChildren<CustomObject>();
			Assert.Equal(new Vector3(1.5f, 0, 0.25f), placed.transform.localPosition);
			Assert.Equal(90, placed.transform.localEulerAngles.y, 3);
			Assert.Equal(Color.blue, placed.GetComponent<Renderer>().material.color);
		}
		Eraser.transform.position = Vector3.back * 3;

		Shoot();
		if (playerFalls) Drop(Eraser);
		Stop();
		Assert.Equal(playerFalls, Stage.IsGameOnceFaile());
		if (playerFalls) return;
		Assert.True(enemy.rigidbody.velocity.z < -8);
		Rest(enemy);
		EngineHost.Run(0.5f);
		Assert.True(Eraser.IsStandby());
		Drop(enemy);
		EngineHost.Run(0.1f);
		Assert.True(Stage.IsGameClear());
	}

	/// <summary>Row 118: the spinning eraser takes its turn at the player; pressing the switch clears, its falling off fails.</summary>
	[Theory]
	[InlineData(false)]
	[InlineData(true)]
	public void WorldSpinClearsAtTheSwitchAndFailsWhenTheSpinningEraserFalls(bool falls)
	{
		Play(118, s => Set(s, "ENEMY_FLG", true));
		Challenge_WorldSpin spin = Add<Challenge_WorldSpin>();
		Challenge_Enemy body = Get<Challenge_Enemy>(spin, "mStage");
		body.transform.position = Vector3.forward * 3;
		Challenge_WorldSpin_Switch button = Add<Challenge_WorldSpin_Switch>();
		Shoot();
		Stop();
		Assert.True(body.rigidbody.velocity.z < -8);
		if (falls) Drop(body);
		else button.SendMessage("OnTriggerEnter", Col(Eraser, "MyPack"));
		EngineHost.Step(FRAME);
		Assert.Equal(!falls, Stage.IsGameClear());
		Assert.Equal(falls, Stage.IsGameOnceFaile());
		Assert.Equal(!falls, TakeOutput().Contains("[se] SWITCH_PUSH"));
	}

	/// <summary>Row 263: each hit on the ? box, at most one each half second, sends out the next item; the box falling before all are out fails.</summary>
	[Theory]
	[InlineData(1, true)]
	[InlineData(2, false)]
	public void HatenaBoxFailsWhenTheBoxFallsBeforeEveryItemIsOut(int hits, bool failed)
	{
		Play(263);
		Challenge_Object box = Obj("NormalObj");
		GameObject[] items = { new GameObject("Item0"), new GameObject("Item1") };
		foreach (GameObject item in items) item.AddComponent<Rigidbody>().useGravity = false;
		Challenge_HatenaBox hatena = Add<Challenge_HatenaBox>("mObject", items, "mItemBox", box);
		EngineHost.Step(FRAME);
		Collision hit = new Collision(Col(Eraser, "MyPack"));
		for (int i = 0; i < hits; i++)
		{
			hatena.SendMessage("OnCollisionEnter", hit);
			hatena.SendMessage("OnCollisionEnter", hit);
			EngineHost.Run(0.6f);
		}
		Assert.Equal(hits, items.Count(o => o.rigidbody.useGravity));
		Assert.Equal(4f, items[0].rigidbody.velocity.y);
		Drop(box);
		EngineHost.Step(FRAME);
		Assert.Equal(failed, Stage.IsGameOnceFaile());
	}

	/// <summary>Row 132: a fire goes out when the player hits it; the stage clears when the player stops with none left burning.</summary>
	[Fact]
	public void FirefighterClearsWhenThePlayerStopsWithEveryFireOut()
	{
		Play(132);
		Firefighter_Eraser[] fires = { Add<Firefighter_Eraser>(), Add<Firefighter_Eraser>() };
		Add<Challenge_Firefighter>("burnningObj", fires);
		Collision hit = new Collision(Col(Eraser, "MyPack"));
		foreach (Firefighter_Eraser fire in fires)
		{
			Assert.False(Stage.IsGameClear());
			Shoot();
			fire.SendMessage("OnCollisionEnter", hit);
			Stop();
		}
		Assert.True(Stage.IsGameClear());
	}

	/// <summary>Row 126: the eraser must come to rest on its 6 face; falling off fails at once.</summary>
	[Theory]
	[InlineData(6, true, false)]
	[InlineData(1, false, false)]
	[InlineData(0, false, true)]
	public void HomerunClearsWhenTheEraserRestsOnItsSixFaceAndFailsWhenItFalls(int face, bool clear, bool failed)
	{
		Play(126);
		Challenge_HomerunEraserPoint[] faces = { Add<Challenge_HomerunEraserPoint>("POINT_NUM", 6), Add<Challenge_HomerunEraserPoint>("POINT_NUM", 1) };
		Set(Eraser.GetComponent<Challenge_HomerunEraser>(), "mPoint", faces);
		Add<Challenge_HomerunCheck>();
		Collider desk = Col(new GameObject("Desk").transform, "Field");
		Shoot();
		faces[0].SendMessage("OnTriggerEnter", desk);
		faces[0].SendMessage("OnTriggerExit", desk);
		if (face == 0) Drop(Eraser);
		else faces[face == 6 ? 0 : 1].SendMessage("OnTriggerEnter", desk);
		Stop();
		Assert.Equal(clear, Stage.IsGameClear());
		Assert.Equal(failed, Stage.IsGameOnceFaile());
	}

	/// <summary>Row 213: three waves of one car each cross the screen and the last one clears; a pause clears the screen of cars, which come again after it.</summary>
	[Theory]
	[InlineData(false)]
	[InlineData(true)]
	public void Game2DJumpClearsWhenTheThirdWaveHasCrossedEvenAfterAPause(bool pause)
	{
		Play(213);
		GameObject car = Resources.Load("JumpEnemy") as GameObject;
		Set(car.GetComponent<Jump_Enemy>(), "ENEMY_SPEED", 10f);
		Set(car.GetComponent<Jump_Enemy>(), "ENEMY_MOVE_LIMIT", 3f);
		Add<Game2D_Jump>("gameObj", new[] { car, car, car }, "CREATE_INTERVAL", 1, "FINAL_CREATE_INTERVAL", 1, "ENMEY_NUM_MAX", new[] { 1, 1, 1 });
		EngineHost.Run(1.1f);
		Assert.NotNull(Live<Jump_Enemy>());
		if (pause)
		{
			Tap("ClickPauseButton");
			Assert.Null(Live<Jump_Enemy>());
			Tap("Challenge_Pause.ClickResumeButton");
			EngineHost.Run(1.0f);
		}
		EngineHost.Run(1.0f);
		Assert.Equal(1, Game2D_Jump.nCreateState);
		EngineHost.Run(1.6f);
		Assert.False(Stage.IsGameClear());
		EngineHost.Run(1.0f);
		Assert.True(Stage.IsGameClear());
	}
}
