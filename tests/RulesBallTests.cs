using UnityEngine;
using Xunit;

/// <summary>
/// Ball and basket rules: the baseball count, the sushi turntable and the basket shots, the basket
/// gather and the curling points. The test lays out the rule's objects after play starts and does
/// the physics engine's part.
/// </summary>
public class RulesBallTests : StageTestBase
{
	static GameObject[] Lamps(int n)
	{
		GameObject[] lamps = new GameObject[n];
		for (int i = 0; i < n; i++) lamps[i] = new GameObject("Lamp" + i);
		return lamps;
	}

	static BaseBall_BaseBallCheck Zone(BaseBall_BaseBallCheck.CHECK_TYPE type, BaseBall_Bat bat)
	{
		BaseBall_BaseBallCheck zone = new GameObject(type.ToString()).AddComponent<BaseBall_BaseBallCheck>();
		Set(zone, "mCheckType", type);
		Set(zone, "mBat", bat);
		return zone;
	}

	/// <summary>
	/// Row 102, with one out to take. Each pitch is what the eraser meets before it leaves past the
	/// count zone: the swinging bat (b), the strike (S), foul (F) and hit (H) zones; nothing is a
	/// ball. Three strikes take the out and three more clear; a foul never makes the third strike;
	/// four balls or a hit fail.
	/// </summary>
	[Theory]
	[InlineData("SF,bF,bF,SF,SF,SF,SF", true)]
	[InlineData(",,,", false)]
	[InlineData("SF,bH", false)]
	public void BaseballCountsStrikesFoulsBallsAndOutsAndAHitOrFourBallsFail(string pitches, bool clear)
	{
		Play(102);
		BaseBall_Bat bat = new GameObject("Bat").AddComponent<BaseBall_Bat>();
		bat.gameObject.AddComponent<Rigidbody>();
		Set(bat, "mStopAnchor", new GameObject("BatStop"));
		Set(bat, "mBaseBall_BallCheck", new BaseBall_BallCheck[0]);
		Set(bat, "NON_INTERVAL_PER", -1.0f);
		BaseBall_BaseBallCheck main = Zone(BaseBall_BaseBallCheck.CHECK_TYPE.MAIN, bat);
		BaseBall_BaseBallCheck count = Zone(BaseBall_BaseBallCheck.CHECK_TYPE.COUNT, bat);
		BaseBall_BaseBallCheck strike = Zone(BaseBall_BaseBallCheck.CHECK_TYPE.STRIKE, bat);
		BaseBall_BaseBallCheck foul = Zone(BaseBall_BaseBallCheck.CHECK_TYPE.FOUL, bat);
		BaseBall_BaseBallCheck hit = Zone(BaseBall_BaseBallCheck.CHECK_TYPE.HIT, bat);
		Set(main, "mCountCheck", count);
		Set(main, "mStrikeCheck", strike);
		Set(main, "mFoulCheck", foul);
		Set(main, "mHitCheck", hit);
		Challebge_BaseBall rule = new GameObject("BaseBall").AddComponent<Challebge_BaseBall>();
		Set(rule, "mBallCheck", main);
		Set(rule, "mStrikeCount", Lamps(3));
		Set(rule, "mBallCount", Lamps(4));
		GameObject[] outs = Lamps(1);
		outs[0].SetActive(false);
		Set(rule, "mOutCount", outs);
		Collider ball = Part(Eraser, "MyPack");
		EngineHost.Run(0.1f);
		Assert.True(bat.IsSwingFlg());

		foreach (string pitch in pitches.Split(','))
		{
			Assert.False(Stage.IsGameClear() || Stage.IsGameFailed());
			Shoot();
			foreach (char c in pitch + "C")
			{
				if (c == 'b') bat.SendMessage("OnCollisionEnter", new Collision(ball));
				else (c == 'S' ? strike : c == 'F' ? foul : c == 'H' ? hit : count).SendMessage("OnTriggerEnter", ball);
			}
			Stop();
		}
		Assert.Equal(clear, outs[0].activeSelf);
		Assert.Equal(clear, Stage.IsGameClear());
		Assert.Equal(!clear, Stage.IsGameFailed());
	}

	[Fact]
	public void TheBatHoldsItsSwingWhileABallCheckJudgesTheEraserABall()
	{
		Play(102);
		BaseBall_Bat bat = new GameObject("Bat").AddComponent<BaseBall_Bat>();
		bat.gameObject.AddComponent<Rigidbody>();
		BaseBall_BallCheck check = new GameObject("BallCheck").AddComponent<BaseBall_BallCheck>();
		Set(check, "BALL_CHECK_PER", 100.0f);
		Set(bat, "mBaseBall_BallCheck", new[] { check });
		Set(bat, "SWING_INTERVAL", new Vector2(0.5f, 0.5f));
		Set(bat, "mStopAnchor", new GameObject("BatStop"));
		Shoot();
		check.SendMessage("OnTriggerEnter", Col(Eraser, "MyPack"));
		EngineHost.Run(0.6f);
		Assert.True(check.IsBallBall());
		Assert.False(bat.IsSwingFlg());
		Stop();
		EngineHost.Run(0.4f);
		Assert.False(check.IsBallBall());
		Assert.True(bat.IsSwingFlg());
	}

	/// <summary>
	/// Rows 40 (the sushi turntable, which turns) and 38 (the basket), three to land with four shots:
	/// three shots resting on it clear, two misses fail. A stage object lying on it rides along
	/// without its own rigidbody, and the area keeps its own.
	/// </summary>
	[Theory]
	[InlineData(40, true)]
	[InlineData(40, false)]
	[InlineData(38, true)]
	[InlineData(38, false)]
	public void ThreeShotsRestingOnTheTurntableOrInTheBasketClearAndTooFewShotsLeftFail(int no, bool land)
	{
		Play(no);
		GameObject area = new GameObject("Area");
		area.AddComponent<Rigidbody>().isKinematic = true;
		area.AddComponent<Challenge_Rot>().ROT_SPEED = Vector3.up;
		Collider eraser;
		if (no == 40)
		{
			area.AddComponent<Challebge_RotationSushi>();
			eraser = Part(Eraser, "MyPack");
		}
		else
		{
			Set(area.AddComponent<Challenge_BasketShoot>(), "CLEAR_NUM", 3);
			eraser = Col(Eraser, "MyPack");
		}
		Challenge_Object sushi = Obj("NormalObj");
		Collider plate = Part(sushi, "NormalObj");
		area.SendMessage("OnTriggerEnter", plate);
		EngineHost.Run(0.6f);
		Assert.Equal(area.transform, plate.transform.parent);
		Assert.Null(sushi.rigidbody);
		Assert.NotNull(area.rigidbody);

		for (int i = 0; i < (land ? 3 : 2); i++)
		{
			Assert.False(Stage.IsGameClear() || Stage.IsGameFailed());
			Shoot();
			if (land) StopIn(area.transform, eraser);
			else Stop();
		}
		Assert.Equal(land, Stage.IsGameClear());
		Assert.Equal(!land, Stage.IsGameFailed());
		if (land) Assert.Equal(area.transform, Eraser.transform.parent);
	}

	/// <summary>
	/// Rows 40 and 38: a stage object lying on the turntable (half a second) or in the basket (a
	/// tenth) keeps its parent and rigidbody till its time is up, then rides along without it.
	/// </summary>
	[Theory]
	[InlineData(40, 0.5f)]
	[InlineData(38, 0.1f)]
	public void AStageObjectIsFixedToTheTurntableOrBasketOnlyOnceItsTimeIsUp(int no, float time)
	{
		Play(no);
		GameObject area = new GameObject("Area");
		area.AddComponent<Rigidbody>().isKinematic = true;
		if (no == 40) area.AddComponent<Challebge_RotationSushi>();
		else area.AddComponent<Challenge_BasketShoot>();
		Challenge_Object sushi = Obj("NormalObj");
		Collider plate = Part(sushi, "NormalObj");
		area.SendMessage("OnTriggerEnter", plate);
		EngineHost.Run(time - 0.05f);
		Assert.Equal(sushi.transform, plate.transform.parent);
		Assert.NotNull(sushi.rigidbody);
		EngineHost.Run(0.1f);
		Assert.Equal(area.transform, plate.transform.parent);
		Assert.Null(sushi.rigidbody);
		Assert.NotNull(area.rigidbody);
	}

	[Fact]
	public void AGatheredLemonThatLeavesTheBasketWaitsHalfASecondAgain()
	{
		Challenge_Object lemon = null;
		Play(36, s => Set(s, "mTarget", new[] { lemon = Obj() }));
		Collider col = Col(lemon, "TargetObj");
		Challenge_BasketGather basket = SingletonCustom<Challenge_BasketGather>.Instance;
		basket.SendMessage("OnTriggerStay", col);
		EngineHost.Run(0.4f);
		basket.SendMessage("OnTriggerExit", col);
		basket.SendMessage("OnTriggerStay", col);
		EngineHost.Run(0.4f);
		Assert.False(Stage.IsGameClear());
		EngineHost.Run(0.2f);
		Assert.True(Stage.IsGameClear());
	}

	/// <summary>
	/// Row 44, 60 points to take with four shots. The house (the main ring) holds two stones lying in
	/// the inner ring (50) and the outer ring (10); the points count once everything has stopped
	/// after the last shot. One stone leaving the inner ring leaves 60, both 20.
	/// </summary>
	[Theory]
	[InlineData(1, true)]
	[InlineData(2, false)]
	public void CurlingCountsEachStoneInItsBestRingAfterTheLastShot(int leaving, bool clear)
	{
		Play(44);
		Challenge_Curling house = new GameObject("House").AddComponent<Challenge_Curling>();
		Challenge_Curling inner = new GameObject("Inner").AddComponent<Challenge_Curling>();
		Challenge_Curling outer = new GameObject("Outer").AddComponent<Challenge_Curling>();
		Set(house, "MAIN_PROCESSING", true);
		Set(house, "CLEAR_POINT", 60);
		house.GET_POINT = new[] { 50, 10 };
		house.mCurlingCircle = new[] { inner, outer };
		Collider[] stones = { Part(Obj("NormalObj"), "NormalObj"), Part(Obj("NormalObj"), "NormalObj") };
		foreach (Collider stone in stones)
		{
			foreach (Challenge_Curling ring in new[] { house, inner, outer }) ring.SendMessage("OnTriggerStay", stone);
		}
		for (int i = 0; i < leaving; i++) inner.SendMessage("OnTriggerExit", stones[i]);
		for (int i = 0; i < 4; i++)
		{
			Assert.False(Stage.IsGameClear());
			Shoot();
			Stop();
		}
		Assert.Equal(clear, Stage.IsGameClear());
		Assert.Equal(!clear, Stage.IsGameFailed());
	}
}
