/*
 * Holds the static data and saved progress for challenge stages. It covers tag strings with
 * null-checked tag tests, the stage table mChallengeData, camera heights, clear-condition and
 * eraser enums, and a table of puck settings read by index. Progress lives in PlayerPrefs under
 * string keys made of a prefix plus an area or stage slot number; a stored 1 means set, and a
 * missing key reads as 0. The selected area number and the current ChallengeType are process-wide
 * statics instead, and the clear-count and all-clear helpers read that current type rather than
 * taking it, so SetChallengeType has to be called first for them to see party-mode keys. C# runs
 * static field initializers in declaration order, so the camera table and STOCK_MAX_NUM must stay
 * above mChallengeData.
 */
using UnityEngine;

/// <summary>
/// Every member shown is static, so callers use Challenge_Data.X without finding a component
/// instance, and attaching the class to a GameObject adds no per-instance state. Static fields keep
/// their values across scene loads until the scripting domain is reloaded or the app restarts. That
/// is why selectChallengeAreaNo and challengeType survive a scene change, while the
/// PlayerPrefs-backed values are the only ones that survive a restart.
/// </summary>
public class Challenge_Data : MonoBehaviour {
	#region TAG
	/// <summary>
	/// CheckTagTarget compares this against GameObject.tag with exact, case-sensitive string
	/// equality. The text must match a tag in the project's tag settings character for character;
	/// if the tag is renamed in the editor, the check returns false for every object instead of
	/// raising an error.
	/// </summary>
	public static readonly string	TAG_TARGET = "TargetObj";
	/// <summary>
	/// Read by CheckTagObject under the same exact-match rule, so a spelling or case difference
	/// makes every comparison false.
	/// </summary>
	public static readonly string	TAG_OBJECT = "NormalObj";
	/// <summary>
	/// Read by CheckTagPlayer. The tag text differs from the constant's name, so a project search
	/// for objects carrying this tag has to look for the string value, not the field name.
	/// </summary>
	public static readonly string	TAG_PLAYER = "MyPack";
	/// <summary>
	/// Read by CheckTagEnemy, again by exact ordinal comparison with the object's tag string.
	/// </summary>
	public static readonly string	TAG_ENEMY  = "EnemyObj";

	/// <summary>
	/// Unlike the four tags above, this one has no CheckTag helper in this class. Like them, it
	/// must match a project tag exactly, case included, for any string comparison against
	/// GameObject.tag to succeed.
	/// </summary>
	public static readonly string TAG_FIELD = "Field";
	#endregion

	/// <summary>
	/// Prefix for the per-area unlock flags. The area number is appended as plain decimal text, so
	/// area 3 is stored under "PREF_UNLOCK_CHALLENGE3" and area 12 under "PREF_UNLOCK_CHALLENGE12".
	/// The field is static but not readonly, so assigning it a new value at run time would point
	/// every later read at different keys and make previously saved unlock flags unreachable.
	/// </summary>
	private static string PREF_UNLOCK_CHALLENGE = "PREF_UNLOCK_CHALLENGE";

	/// <summary>
	/// Each member's value is a position in CAMERA_Y_POS_TABLE, so (int)member indexes the table
	/// directly. Both have seven entries and must grow together: a new member without a matching
	/// table entry would read past the end of the array and throw IndexOutOfRangeException.
	/// </summary>
	public enum CAMERA_Y_POS_TYPE{
		/// <summary>
		/// Index 0, which is -3.9 in the table and its lowest value.
		/// </summary>
		DESK_ONE = 0,
		/// <summary>
		/// Index 1, -2.4, which is 1.5 above DESK_ONE.
		/// </summary>
		DESK_TWO,
		/// <summary>
		/// Index 2, -0.9, another 1.5 step above DESK_TWO.
		/// </summary>
		DESK_THREE,
		/// <summary>
		/// Index 3, -3.3. This is only 0.6 above DESK_ONE's -3.9, not a further 1.5 step, so the
		/// PLUS members sit just above their base desk level.
		/// </summary>
		DESK_ONE_PLUS,
		/// <summary>
		/// Index 4, -1.9, which is 0.5 above DESK_TWO's -2.4. Several stage rows add 0.45 to this
		/// entry, giving about -1.45.
		/// </summary>
		DESK_TWO_PLUS,
		/// <summary>
		/// Index 5, -0.4, which is 0.5 above DESK_THREE's -0.9.
		/// </summary>
		DESK_THREE_PLUS,
		/// <summary>
		/// Index 6, -0.2, the highest value in the table. It is only 0.2 above DESK_THREE_PLUS, so
		/// the step pattern of the earlier members does not carry on here.
		/// </summary>
		DESK_FOUR
	}

	/*
	 * 
	 * Challenge関連
	 */

	// 選択中エリア番号
	public static int			selectChallengeAreaNo = 0;

	// 選択中目番号
	public static readonly string PREF_SELECT_CHALLENGE_NO = "PREF_SELECT_CHALLENGE_NO";

	/// <summary>
	/// One stage definition. mClearType holds an int taken from the CLEAR_TYPE_TABLE
	/// numbering, not from the public ClearType enum. For example, TARGET_FALL is 3 in
	/// CLEAR_TYPE_TABLE but 2 in ClearType.
	/// </summary>
	public struct ChallengeData{
		/// <summary>
		/// Stock count for the stage. Rows in mChallengeData hold values from -1 up to 10, where 10
		/// is sometimes written by name as STOCK_MAX_NUM. -1 is not a count of anything, so code
		/// that does arithmetic with this field or loops over it has to test for -1 first, or it
		/// works with a negative stock.
		/// </summary>
		public int					mStockNum;
		/// <summary>
		/// Eraser number for the stage. Rows use values from 0 to 74, the same span as the 75
		/// entries of mPuckStatusChallenge and the 75 members of EraserType. A new row with a
		/// larger number would be out of range for that puck table if the number is used as its
		/// index.
		/// </summary>
		public int					mUseEraserNo;
		/// <summary>
		/// Camera Y for the stage, copied into the struct as a float when the row is built. A row
		/// takes a CAMERA_Y_POS_TABLE entry, shifts one by an offset, or gives a literal. For
		/// example, CAMERA_Y_POS_TABLE[0] - 0.75f is -3.9 - 0.75 = -4.65, while the maze rows write
		/// -3.65f directly. Because the value is copied, changing a table element later does not
		/// move stages already built.
		/// </summary>
		public float				mCameraPos;
		/// <summary>
		/// Japanese description. Multi-line entries are joined with System.Environment.NewLine
		/// while the static array is built, so the break is "\n" on Unix-like platforms and "\r\n"
		/// on Windows. Code that splits or counts lines should split on that same string rather
		/// than on '\n' alone.
		/// </summary>
		public string 				mExplanationJPN;
		/// <summary>
		/// English description, built the same way as mExplanationJPN. The two strings of a row are
		/// set independently and often have different line counts; for example, the parking row has
		/// three Japanese lines against four English ones. Layout sized for one language does not
		/// carry over to the other.
		/// </summary>
		public string 				mExplanationEN;
		/// <summary>
		/// Compare this only against a cast CLEAR_TYPE_TABLE member. A row built with
		/// CLEAR_TYPE_TABLE.TARGET_DESTROY stores 2, which equals (int)ClearType.TARGET_FALL. A
		/// check written with the wrong enum therefore compiles and quietly matches the wrong
		/// stages.
		/// </summary>
		public int					mClearType;

		/// <summary>
		/// Parameters come in field declaration order: stock, eraser number, camera Y, Japanese
		/// text, English text, clear type. Every row of mChallengeData passes all six positionally.
		/// Swapping the two int arguments or the two string arguments still compiles and silently
		/// moves data into the wrong field.
		/// </summary>
		public ChallengeData(int _stockNum, int _useEraserNo, float _cameraPos, string _explanationJpn, string _explanationEn, int _clearType)
		{
			// Every argument is stored as given, with no range or null checking, so a value like a
			// -1 stock reaches callers exactly as written in the table.
			mStockNum 		= _stockNum;
			mUseEraserNo	= _useEraserNo;
			mCameraPos		= _cameraPos;
			mExplanationJPN = _explanationJpn;
			mExplanationEN	= _explanationEn;
			mClearType      = _clearType;
		}
	}

	/// <summary>
	/// Member names, not numbers, become part of the saved clear keys: GetChallengeClearData and
	/// SetChallengeClearData append the name of any non-SINGLE member plus "_". Renaming
	/// PARTY_MODE_BATTLE or PARTY_MODE_COOP therefore cuts off every clear flag already saved under
	/// the old name. Reordering members changes their ints but leaves the keys unchanged. The
	/// challengeType field starts as SINGLE.
	/// </summary>
	public enum ChallengeType{
		/// <summary>
		/// SINGLE adds nothing to the key, so its flags are "PREF_CHALLENGE_CLEAR_DATA" followed
		/// directly by the slot number; slot 0 reads "PREF_CHALLENGE_CLEAR_DATA0".
		/// </summary>
		SINGLE,												// 一人用
		/// <summary>
		/// Its clear keys carry "PARTY_MODE_BATTLE_" before the slot; slot 5 reads
		/// "PREF_CHALLENGE_CLEAR_DATAPARTY_MODE_BATTLE_5". Its progress is kept apart from
		/// single-player progress for the same slot.
		/// </summary>
		PARTY_MODE_BATTLE,									// パーティーモード対戦用
		/// <summary>
		/// Its keys differ from PARTY_MODE_BATTLE's because the member name differs, so the two
		/// party types keep separate flags even for the same slot number.
		/// </summary>
		PARTY_MODE_COOP,									// パーティーモード協力用
	}

	/// <summary>
	/// Read by the clear-count and all-clear helpers. A party type's clear keys include the type;
	/// the single ones do not.
	/// </summary>
	static private ChallengeType    challengeType        = ChallengeType.SINGLE;

	/// <summary>
	/// Numbered 0 to 7 by position. No row of mChallengeData is built from this enum, since rows
	/// store CLEAR_TYPE_TABLE numbers. Of the two names the enums share, OTHER has 0 in both, but
	/// TARGET_FALL is 2 here and 3 there, so casting between the two enums by number mislabels
	/// conditions.
	/// </summary>
	public enum ClearType{
		/// <summary>
		/// Value 0, the one value that means the same named condition in this enum and in
		/// CLEAR_TYPE_TABLE.
		/// </summary>
		OTHER,												// Clear条件：その他
		/// <summary>
		/// Value 1; in CLEAR_TYPE_TABLE, 1 is TARGET_IN.
		/// </summary>
		TARGET_DROP,										// Clear条件：ターゲット机から落とす
		/// <summary>
		/// Value 2; in CLEAR_TYPE_TABLE, 2 is TARGET_DESTROY, and the member named TARGET_FALL
		/// there is 3.
		/// </summary>
		TARGET_FALL,										// Clear条件：ターゲットエリアから落とす
		/// <summary>
		/// Value 3, which lines up with CLEAR_TYPE_TABLE.TARGET_FALL if a stored int from a row is
		/// cast to this enum.
		/// </summary>
		CONTACT_CHECK,										// Clear条件：追加クリア条件
		/// <summary>
		/// Value 4; the same int in CLEAR_TYPE_TABLE is TARGET_FALL_OUT.
		/// </summary>
		ENEMY_DROP,											// Clear条件：相手を机から落とす
		/// <summary>
		/// Value 5; the same int in CLEAR_TYPE_TABLE is GET_POINT.
		/// </summary>
		BATTLE_ROYAL,										// Clear条件：バトルロワイヤル
		/// <summary>
		/// Value 6; the same int in CLEAR_TYPE_TABLE is TARGET_ROT.
		/// </summary>
		TARGET_DROP_PB,										// Clear条件：ターゲット机から落とす
		/// <summary>
		/// Value 7, the last member. Ints 8 to 11 stored in rows have no named member here, though
		/// C# still allows the cast.
		/// </summary>
		TARGET_FALL_PB,										// Clear条件：ターゲットエリアから落とす
	}

	/// <summary>
	/// Members are numbered implicitly from NORMAL = 0 to BASKET_PLAYER = 74, 75 in all. Inserting
	/// or reordering a member renumbers every member after it, so any saved or tabled integer meant
	/// as one of these values would then name a different eraser. Add new members at the end to
	/// keep existing numbers stable.
	/// </summary>
	public enum EraserType{
		NORMAL = 0,
		LEMON,
		DONUT,
		SOCCER_BALL,
		HAMMER,
		CAR,
		CAKE,
		GOLF_BALL,
		RUGBY_BALL,
		/// <summary>
		/// DUCK is 9; this and the later markers help check the implicit numbering against integer
		/// tables.
		/// </summary>
		DUCK,
		MACARON,
		LEMON_SKEWER,
		BASKET,
		FROG,
		MAGURO,
		CHOCOLATE,
		IKA,
		LIME,
		RABBIT,
		/// <summary>
		/// DX_CAR_RED is 19.
		/// </summary>
		DX_CAR_RED,
		BASKET_BALL,
		KNIGHT,
		SOCCER_BALL_EX,
		HEART,
		RING,
		FLOAT,
		TIRAMISU,
		WHITE_TIROL,
		SPHINX,
		/// <summary>
		/// LOVE_LETTER is 29.
		/// </summary>
		LOVE_LETTER,
		CHERRY,
		DX_CAR_BLUE,
		SAKURA_RICE_CAKE,
		BEETLE,
		BASE_BALL,
		LOBO,
		BOOK,
		LADYBUG,
		BOWLING,
		/// <summary>
		/// BASKET_VER_TWO is 39.
		/// </summary>
		BASKET_VER_TWO,
		WORLD_SPIN_BALL,
		TRICERATOPS,
		HOMERUN,
		FIRE_EXTINGUISHER,
		SNAIL,
		SCHOOL_BAG,
		/// <summary>
		/// NORMAL_CUSTOM is 46, even though it sits far from NORMAL; the number comes from
		/// position, not from the name.
		/// </summary>
		NORMAL_CUSTOM,
		CB_SWORD,
		TERU_BO,
		/// <summary>
		/// WATER_MELON is 49.
		/// </summary>
		WATER_MELON,
		HISHI_MOCHI,
		RAFT,
		F1,
		HEAVY_KNIGHT,
		PRINCESS,
		DRAGON,
		ERASER_KUN,
		CAT,
		SWORD_ERASER,
		/// <summary>
		/// BUTTERFLY is 59.
		/// </summary>
		BUTTERFLY,
		TANK,
		SHIELD,
		SNOWMAN,
		SOCCER_CHARA,
		DICE,
		TRIANGULAR_PRISM,
		AXE_ERASER,
		SHOES,
		HELMET,
		/// <summary>
		/// CICADA_PSEUDO is 69.
		/// </summary>
		CICADA_PSEUDO,
		GYOKUSHO,
		STEAK,
		ZOMBIE,
		EIGHT_CHOCOLATE,
		/// <summary>
		/// BASKET_PLAYER is 74, the last value. It matches the highest eraser number used in
		/// mChallengeData and the last index of mPuckStatusChallenge.
		/// </summary>
		BASKET_PLAYER,
	}


	#region CHALLENGEDATA
	/// <summary>
	/// This is static readonly, not const, so the C# compiler treats it as a field read at run time
	/// rather than a constant. It can only be assigned in this initializer or a static constructor.
	/// </summary>
	public static readonly bool DEBUG = false;			// 使用消しゴム制御デバック

	/// <summary>
	/// The clear-slot formula uses CHALLENGE_ONESET_NUM and CHALLENGE_SET_NUM, not this value, so
	/// changing it does not move any saved clear flag.
	/// </summary>
	public static readonly int 	SCENE_SET_NUM   = 20;		// 1ページ内でのシーン数
	/// <summary>
	/// GetChallengeClearNum multiplies this by CHALLENGE_ONESET_NUM, giving 6 * 45 = 270 counted
	/// slots. Raising it brings higher slots into the count. Lowering it leaves already saved
	/// clears of the top slots out of the total without deleting them from PlayerPrefs.
	/// </summary>
	public static readonly int 	CHALLENGE_SET_NUM   = 45;	// ページ内に存在する
	/// <summary>
	/// Stages per area. The slot is area * 6 + stage index, so area 0 covers slots 0 to 5 and area
	/// 7 covers 42 to 47, and IsAllClear checks exactly those six slots. Changing this value
	/// changes which saved slot belongs to which area, so existing saves would be read against
	/// different stages.
	/// </summary>
	public static readonly int	CHALLENGE_ONESET_NUM = 6;	// 1セットの数
	/// <summary>
	/// This value plays no part in any key formula or loop of this class, and UnlockChallenge
	/// stores the unlock flag without consulting it.
	/// </summary>
	public static readonly int 	CHALLENGE_OPEN_NEED = 4;	// チャレンジ解放条件数

	/// <summary>
	/// Several rows of mChallengeData read this by name. C# runs static field initializers in
	/// textual order, so this field and CAMERA_Y_POS_TABLE must stay above the array. Moved below
	/// it, the rows would read 0 here, and a null camera table would throw in the type initializer.
	/// Because this field is not readonly, assigning it later changes no row, since each row copied
	/// the int when it was built.
	/// </summary>
	static private int			STOCK_MAX_NUM = 10;

	// 背景にカメラを合わせるためのテーブル
	public static readonly float[] CAMERA_Y_POS_TABLE = new float[]{-3.9f, -2.4f, -0.9f, -3.3f, -1.9f, -0.4f, -0.2f};

	// クリアデータ配列
	public static ChallengeData[]		mChallengeData = new ChallengeData[]{
		#region CHALLENGE1
		new ChallengeData(
			1, 
			0, 
			Challenge_Data.CAMERA_Y_POS_TABLE[0], 
			"えんぴつを倒せ!",
			"Knock over the pencil!",
			(int)CLEAR_TYPE_TABLE.TARGET_FALL
		), 
		new ChallengeData(
			1, 
			3, 
			Challenge_Data.CAMERA_Y_POS_TABLE[0], 
			"サッカーボールを" + System.Environment.NewLine + "ゴールに入れろ!",
			"Put the soccer ball" + System.Environment.NewLine + "in the goal!",
			(int)CLEAR_TYPE_TABLE.OTHER
		), 
		new ChallengeData(
			3, 
			0, 
			Challenge_Data.CAMERA_Y_POS_TABLE[3], 
			"えんぴつを" + System.Environment.NewLine + "すべて倒せ!",
			"Knock over all" + System.Environment.NewLine + "the pencil!",
			(int)CLEAR_TYPE_TABLE.TARGET_FALL
		), 
		new ChallengeData(
			1, 
			6, 
			Challenge_Data.CAMERA_Y_POS_TABLE[0], 
			"ホールケーキを" + System.Environment.NewLine + "完成させろ!",
			"Complete a" + System.Environment.NewLine + "hall cake!",
			(int)CLEAR_TYPE_TABLE.OTHER
		), 
		new ChallengeData(
			1, 
			0, 
			Challenge_Data.CAMERA_Y_POS_TABLE[1], 
			"ストライクを" + System.Environment.NewLine + "決めろ!",
			"Achieve the strike!",
			(int)CLEAR_TYPE_TABLE.TARGET_FALL
		), 
		new ChallengeData(
			8, 
			0, 
			Challenge_Data.CAMERA_Y_POS_TABLE[0], 
			"レモンをすべて" + System.Environment.NewLine + "落とせ!",
			"Drop all the lemons!",
			(int)CLEAR_TYPE_TABLE.TARGET_DESTROY
		), 
		new ChallengeData(
			1, 
			0, 
			-3.0f, 
			"ケーキを落とせ!",
			"Drop the cake!",
			(int)CLEAR_TYPE_TABLE.TARGET_FALL
		), 
		new ChallengeData(
			1, 
			1, 
			Challenge_Data.CAMERA_Y_POS_TABLE[4], 
			"向こう側まで" + System.Environment.NewLine + "渡りきれ!",
			"Pass to the" + System.Environment.NewLine + "other side!",
			(int)CLEAR_TYPE_TABLE.OTHER
		), 
		new ChallengeData(
			1, 
			3, 
			-1.5f, 
			"向こう側まで" + System.Environment.NewLine + "渡りきれ!",
			"Pass to the" + System.Environment.NewLine + "other side!",
			(int)CLEAR_TYPE_TABLE.OTHER
		), 
		new ChallengeData(
			6, 
			0, 
			Challenge_Data.CAMERA_Y_POS_TABLE[1], 
			"赤い消しゴムまで" + System.Environment.NewLine + "渡りきれ!",
			"Pass to the red eraser!",
			(int)CLEAR_TYPE_TABLE.OTHER
		), 
		new ChallengeData(
			1, 
			5, 
			Challenge_Data.CAMERA_Y_POS_TABLE[0], 
			"縦列駐車を" + System.Environment.NewLine + "ぶつからずに" + System.Environment.NewLine + "成功させろ!",
			"Succeed without" + System.Environment.NewLine + "clashing with" + System.Environment.NewLine + "each other by" + System.Environment.NewLine + "parallel parking!",
			(int)CLEAR_TYPE_TABLE.OTHER
		), 
		new ChallengeData(
			1, 
			0, 
			Challenge_Data.CAMERA_Y_POS_TABLE[4], 
			"向こう側まで" + System.Environment.NewLine + "渡りきれ!",
			"Pass to the" + System.Environment.NewLine + "other side!",
			(int)CLEAR_TYPE_TABLE.OTHER
		), 
		new ChallengeData(
			1, 
			0, 
			Challenge_Data.CAMERA_Y_POS_TABLE[0], 
			"スティックのりを" + System.Environment.NewLine + "すべて倒せ!",
			"Defeat all" + System.Environment.NewLine + "the stick paste!",
			(int)CLEAR_TYPE_TABLE.TARGET_FALL
		), 
		new ChallengeData(
			1, 
			4, 
			Challenge_Data.CAMERA_Y_POS_TABLE[4], 
			"三角定規の上で" + System.Environment.NewLine + "止まれ!",
			"Stop on " + System.Environment.NewLine + "a triangle!",
			(int)CLEAR_TYPE_TABLE.OTHER
		), 
		new ChallengeData(
			5, 
			0, 
			Challenge_Data.CAMERA_Y_POS_TABLE[3], 
			"ふでばこを" + System.Environment.NewLine + "守りきれ!",
			"Hold the pencil case!",
			(int)CLEAR_TYPE_TABLE.TARGET_FALL_OUT
		), 
		new ChallengeData(
			7,  
			3, 
			-3.65f, 
			"迷路を脱出しろ!",
			"Escape in the maze!",
			(int)CLEAR_TYPE_TABLE.OTHER
		), 
		new ChallengeData(
			4, 
			0, 
			Challenge_Data.CAMERA_Y_POS_TABLE[0], 
			"ラグビーボールを" + System.Environment.NewLine + "すべて落とせ!",
			"Fail all " + System.Environment.NewLine + "the rugby balls!",
			(int)CLEAR_TYPE_TABLE.TARGET_DESTROY
		), 
		new ChallengeData(
			2, 
			0, 
			-0.5f, 
			"三角定規の上で" + System.Environment.NewLine + "止まれ!",
			"Stop on" + System.Environment.NewLine + "a triangle!",
			(int)CLEAR_TYPE_TABLE.OTHER
		), 
		new ChallengeData(
			1, 
			8, 
			Challenge_Data.CAMERA_Y_POS_TABLE[1], 
			"ラグビーボールを" + System.Environment.NewLine + "ゴールに入れろ!",
			"Put the rugby ball" + System.Environment.NewLine + "in the goal!",
			(int)CLEAR_TYPE_TABLE.OTHER
		), 
		new ChallengeData(
			1, 
			10, 
			Challenge_Data.CAMERA_Y_POS_TABLE[0], 
			"マカロンを" + System.Environment.NewLine + "円の中で止めろ!",
			"Stop the macaroon" + System.Environment.NewLine + "in Japanese yen!",
			(int)CLEAR_TYPE_TABLE.OTHER
		), 
		new ChallengeData(
			1, 
			0, 
			Challenge_Data.CAMERA_Y_POS_TABLE[0], 
			"イカダに乗り込め!",
			"Get in the raft!",
			(int)CLEAR_TYPE_TABLE.OTHER
		), 
		new ChallengeData(
			1, 
			0, 
			Challenge_Data.CAMERA_Y_POS_TABLE[1], 
			"サッカーボールを" + System.Environment.NewLine + "向こう側まで" + System.Environment.NewLine + "飛ばせ!",
			"Fly the soccer ball" + System.Environment.NewLine + "to the other side!",
			(int)CLEAR_TYPE_TABLE.OTHER
		), 
		new ChallengeData(
			2, 
			9, 
			Challenge_Data.CAMERA_Y_POS_TABLE[0] + 0.5f, 
			"車にぶつからずに" + System.Environment.NewLine + "仲間のもとに行け!",
			"Go to the friend" + System.Environment.NewLine + "without hitting the car!",
			(int)CLEAR_TYPE_TABLE.OTHER
		), 
		new ChallengeData(
			3, 
			2, 
			Challenge_Data.CAMERA_Y_POS_TABLE[0], 
			"すべてのえんぴつに" + System.Environment.NewLine + "入れろ!",
			"Put it in" + System.Environment.NewLine + "all pencils!",
			(int)CLEAR_TYPE_TABLE.OTHER
		), 
		new ChallengeData(
			1, 
			0, 
			Challenge_Data.CAMERA_Y_POS_TABLE[0], 
			"サイコロで６をだせ!",
			"Make 6 with the dice!",
			(int)CLEAR_TYPE_TABLE.TARGET_ROT
		), 
		new ChallengeData(
			1, 
			11, 
			Challenge_Data.CAMERA_Y_POS_TABLE[4], 
			"向こう側に行け!",
			"Go to the other side!",
			(int)CLEAR_TYPE_TABLE.OTHER
		), 
		new ChallengeData(
			5, 
			0, 
			Challenge_Data.CAMERA_Y_POS_TABLE[0], 
			"赤い消しゴムまで" + System.Environment.NewLine + "たどり着け!",
			"Arrive to" + System.Environment.NewLine + "a red eraser!",
			(int)CLEAR_TYPE_TABLE.OTHER
		), 
		new ChallengeData(
			3, 
			0, 
			Challenge_Data.CAMERA_Y_POS_TABLE[1], 
			"木馬を倒さずに" + System.Environment.NewLine + "スティックのりを" + System.Environment.NewLine + "６本倒せ!",
			"Knock over" + System.Environment.NewLine + "six stick paste" + System.Environment.NewLine + "without knocking over" + System.Environment.NewLine + "a wooden horse!",
			(int)CLEAR_TYPE_TABLE.TARGET_FALL
		), 
		new ChallengeData(
			4, 
			0, 
			Challenge_Data.CAMERA_Y_POS_TABLE[0], 
			"青→赤→緑の順に" + System.Environment.NewLine + "ゲートをくぐり" + System.Environment.NewLine + "スティックのりを倒せ!",
			"You pass through" + System.Environment.NewLine + "the gate in order" + System.Environment.NewLine + "of blue→red→green," + System.Environment.NewLine + "and knock over" + System.Environment.NewLine + "stick paste!",
			(int)CLEAR_TYPE_TABLE.OTHER
		), 
		new ChallengeData(
			2, 
			13, 
			Challenge_Data.CAMERA_Y_POS_TABLE[4], 
			"赤い消しゴムまで" + System.Environment.NewLine + "渡りきれ!",
			"Pass to the red eraser!",
			(int)CLEAR_TYPE_TABLE.OTHER
		), 
		new ChallengeData(
			1, 
			0, 
			Challenge_Data.CAMERA_Y_POS_TABLE[0], 
			"ドミノを" + System.Environment.NewLine + "成功させろ!",
			"Let domino succeed!",
			(int)CLEAR_TYPE_TABLE.TARGET_DESTROY
		), 
		new ChallengeData(
			1, 
			7, 
			Challenge_Data.CAMERA_Y_POS_TABLE[0], 
			"頂上で止まれ!",
			"Stop on top!",
			(int)CLEAR_TYPE_TABLE.OTHER
		), 
		new ChallengeData(
			1, 
			0, 
			Challenge_Data.CAMERA_Y_POS_TABLE[1], 
			"サッカーボールを" + System.Environment.NewLine + "ゴールに入れろ!",
			"Put the soccer ball" + System.Environment.NewLine + "in the goal!",
			(int)CLEAR_TYPE_TABLE.OTHER
		), 
		new ChallengeData(
			2, 
			4, 
			Challenge_Data.CAMERA_Y_POS_TABLE[4], 
			"向こう側の" + System.Environment.NewLine + "消しゴムを" + System.Environment.NewLine + "すべて倒せ!",
			"Defeat all the" + System.Environment.NewLine + "eraser of" + System.Environment.NewLine + "the other side!",
			(int)CLEAR_TYPE_TABLE.TARGET_FALL
		), 
		new ChallengeData(
			3, 
			7, 
			Challenge_Data.CAMERA_Y_POS_TABLE[3], 
			"合計１００以上をとれ!",
			"Take 100 or more" + System.Environment.NewLine + "in total!",
			(int)CLEAR_TYPE_TABLE.GET_POINT
		), 
		new ChallengeData(
			1, 
			3, 
			Challenge_Data.CAMERA_Y_POS_TABLE[4] + 0.45f, 
			"曲面の道を進んで" + System.Environment.NewLine + "かごに入れろ!",
			"Put the way of" + System.Environment.NewLine + "the curved surface" + System.Environment.NewLine + "in the progress basket!",
			(int)CLEAR_TYPE_TABLE.ALL_DELETE
		), 
		new ChallengeData(
			2, 
			12, 
			Challenge_Data.CAMERA_Y_POS_TABLE[1], 
			"レモンをすべて" + System.Environment.NewLine + "回収しろ!",
			"Collect all" + System.Environment.NewLine + "the lemons!",
			(int)CLEAR_TYPE_TABLE.BASKET_GATHER
		), 
		new ChallengeData(
			3, 
			0, 
			Challenge_Data.CAMERA_Y_POS_TABLE[0], 
			"落書きをすべて消せ!",
			"Kill all" + System.Environment.NewLine + "the graffitis!",
			(int)CLEAR_TYPE_TABLE.ALL_DELETE
		), 
		new ChallengeData(
			3, 
			0, 
			Challenge_Data.CAMERA_Y_POS_TABLE[0], 
			"かごに３つ入れろ!",
			"Pay the basket three!",
			(int)CLEAR_TYPE_TABLE.OTHER
		), 
		new ChallengeData(
			3, 
			4, 
			Challenge_Data.CAMERA_Y_POS_TABLE[0], 
			"だるま落しを" + System.Environment.NewLine + "成功させろ!",
			"Let Dharma" + System.Environment.NewLine + "shooting succeed!",
			(int)CLEAR_TYPE_TABLE.OTHER
		), 
		new ChallengeData(
			3, 
			16, 
			Challenge_Data.CAMERA_Y_POS_TABLE[0], 
			"すしをすべて" + System.Environment.NewLine + "完成させろ!",
			"Complete all sushi!",
			(int)CLEAR_TYPE_TABLE.OTHER
		), 
		new ChallengeData(
			6, 
			5, 
			Challenge_Data.CAMERA_Y_POS_TABLE[0], 
			"壁や車にぶつからずに" + System.Environment.NewLine + "駐車しろ!",
			"Park without clashing" + System.Environment.NewLine + "with wall and car!",
			(int)CLEAR_TYPE_TABLE.OTHER
		), 
		new ChallengeData(
			4, 
			0, 
			Challenge_Data.CAMERA_Y_POS_TABLE[3], 
			"すべてのかごに入れろ!",
			"Put it in all baskets!",
			(int)CLEAR_TYPE_TABLE.OTHER
		), 
		new ChallengeData(
			1, 
			0, 
			Challenge_Data.CAMERA_Y_POS_TABLE[0], 
			"消しゴムを立てろ!",
			"Put up the eraser!",
			(int)CLEAR_TYPE_TABLE.OTHER
		), 
		new ChallengeData(
			3, 
			15, 
			Challenge_Data.CAMERA_Y_POS_TABLE[0], 
			"合計１００以上をとれ!",
			"Take 100 or more" + System.Environment.NewLine + "in total!",
			(int)CLEAR_TYPE_TABLE.OTHER
		), 
		new ChallengeData(
			4, 
			4, 
			Challenge_Data.CAMERA_Y_POS_TABLE[0], 
			"侵入を防げ!",
			"Prevent the invasion!",
			(int)CLEAR_TYPE_TABLE.OTHER
		), 
		new ChallengeData(
			5, 
			0, 
			Challenge_Data.CAMERA_Y_POS_TABLE[1], 
			"５ターンの間" + System.Environment.NewLine + "敵に当てられるな!",
			"Do not be embarrassed" + System.Environment.NewLine + "at the enemy during" + System.Environment.NewLine + "5 turns!",
			(int)CLEAR_TYPE_TABLE.OTHER
		), 
		new ChallengeData(
			5, 
			0, 
			Challenge_Data.CAMERA_Y_POS_TABLE[4] + 0.45f, 
			"赤い消しゴムまで" + System.Environment.NewLine + "たどり着け!",
			"Arrive to" + System.Environment.NewLine + "a red eraser!",
			(int)CLEAR_TYPE_TABLE.OTHER
		), 
		new ChallengeData(
			1, 
			7, 
			Challenge_Data.CAMERA_Y_POS_TABLE[0], 
			"ドーナツをくぐり抜けろ!",
			"Pass through" + System.Environment.NewLine + "a doughnut!",
			(int)CLEAR_TYPE_TABLE.OTHER
		), 
		new ChallengeData(
			3, 
			18, 
			-4.5f, 
			"アヒルにふれずに" + System.Environment.NewLine + "スイーツを" + System.Environment.NewLine + "すべて落とせ!",
			"Fail all the sweets" + System.Environment.NewLine + "without touching" + System.Environment.NewLine + "the duck!",
			(int)CLEAR_TYPE_TABLE.TARGET_DESTROY
		), 
		new ChallengeData(
			1, 
			17, 
			Challenge_Data.CAMERA_Y_POS_TABLE[5], 
			"向こう側まで" + System.Environment.NewLine + "渡りきれ!" + System.Environment.NewLine + "(ロングバージョン)",
			"Pass to the" + System.Environment.NewLine + "other side!" + System.Environment.NewLine + "(long version)",
			(int)CLEAR_TYPE_TABLE.OTHER
		), 
		new ChallengeData(
			1, 
			0, 
			Challenge_Data.CAMERA_Y_POS_TABLE[0], 
			"緑のえんぴつを倒さずに" + System.Environment.NewLine + "赤のえんぴつを倒せ!",
			"Knock over a" + System.Environment.NewLine + "red pencil without" + System.Environment.NewLine + "knocking over" + System.Environment.NewLine + "a green pencil!",
			(int)CLEAR_TYPE_TABLE.TARGET_FALL
		), 
		new ChallengeData(
			1, 
			0, 
			Challenge_Data.CAMERA_Y_POS_TABLE[3], 
			"ラーメンを落とせ!",
			"Drop ramen!",
			(int)CLEAR_TYPE_TABLE.OTHER
		), 
		new ChallengeData(
			3, 
			0, 
			Challenge_Data.CAMERA_Y_POS_TABLE[1], 
			"赤いエリアを見つけ" + System.Environment.NewLine + "たどり着け!",
			"You find the red" + System.Environment.NewLine + "area, and arrive!",
			(int)CLEAR_TYPE_TABLE.OTHER
		), 
		new ChallengeData(
			1, 
			0, 
			-3.0f, 
			"ティラミスを落とせ!",
			"Drop tiramisu!",
			(int)CLEAR_TYPE_TABLE.TARGET_FALL
		), 
		new ChallengeData(
			1, 
			19, 
			Challenge_Data.CAMERA_Y_POS_TABLE[1], 
			"赤い消しゴムの上で" + System.Environment.NewLine + "止まれ!",
			"Stop on" + System.Environment.NewLine + "a red eraser!",
			(int)CLEAR_TYPE_TABLE.OTHER
		), 
		new ChallengeData(
			3, 
			20, 
			Challenge_Data.CAMERA_Y_POS_TABLE[4], 
			"シュートを３回連続で" + System.Environment.NewLine + "決めろ!",
			"Decide three times" + System.Environment.NewLine + "of shots" + System.Environment.NewLine + "consecutively!",
			(int)CLEAR_TYPE_TABLE.OTHER
		), 
		new ChallengeData(
			8, 
			0, 
			Challenge_Data.CAMERA_Y_POS_TABLE[0], 
			"スティックのりに" + System.Environment.NewLine + "ふれずにライムを" + System.Environment.NewLine + "すべて落とせ!",
			"Fail all the limes" + System.Environment.NewLine + "without touching" + System.Environment.NewLine + "the stick paste!",
			(int)CLEAR_TYPE_TABLE.TARGET_DESTROY
		), 
		new ChallengeData(
			3, 
			0, 
			Challenge_Data.CAMERA_Y_POS_TABLE[1], 
			"赤い下敷きの上で" + System.Environment.NewLine + "止まれ!",
			"Stop on the red" + System.Environment.NewLine + "sheet of plastic!",
			(int)CLEAR_TYPE_TABLE.OTHER
		), 
		new ChallengeData(
			-1, 
			5, 
			Challenge_Data.CAMERA_Y_POS_TABLE[1], 
			"レースに勝て!",
			"Win the race!",
			(int)CLEAR_TYPE_TABLE.OTHER
		), 
		new ChallengeData(
			1, 
			0, 
			Challenge_Data.CAMERA_Y_POS_TABLE[0], 
			"空き缶をすべて倒せ!",
			"Defeat all" + System.Environment.NewLine + "the empty cans!",
			(int)CLEAR_TYPE_TABLE.TARGET_FALL
		), 
		new ChallengeData(
			7, 
			3, 
			Challenge_Data.CAMERA_Y_POS_TABLE[0], 
			"相手よりも先に" + System.Environment.NewLine + "消しゴムを４つ倒せ!",
			"Knock over four" + System.Environment.NewLine + "erasers earlier than" + System.Environment.NewLine + "a partner!",
			(int)CLEAR_TYPE_TABLE.OTHER
		), 
		new ChallengeData(
			4, 
			7, 
			Challenge_Data.CAMERA_Y_POS_TABLE[1], 
			"消しゴムをすべて倒せ!",
			"Defeat all" + System.Environment.NewLine + "the erasers!",
			(int)CLEAR_TYPE_TABLE.TARGET_FALL
		), 
		new ChallengeData(
			1, 
			0, 
			Challenge_Data.CAMERA_Y_POS_TABLE[3], 
			"かごの中に入れろ!",
			"Put it in the basket!",
			(int)CLEAR_TYPE_TABLE.OTHER
		), 
		new ChallengeData(
			3, 
			0, 
			Challenge_Data.CAMERA_Y_POS_TABLE[3], 
			"消しゴムを３つ" + System.Environment.NewLine + "積み重ねろ!",
			"Pile up three erasers!",
			(int)CLEAR_TYPE_TABLE.OTHER
		), 
		new ChallengeData(
			2, 
			21, 
			Challenge_Data.CAMERA_Y_POS_TABLE[3], 
			"姫のところまで" + System.Environment.NewLine + "たどり着け!",
			"Arrive to the princess!",
			(int)CLEAR_TYPE_TABLE.OTHER
		), 
		new ChallengeData(
			1, 
			3, 
			Challenge_Data.CAMERA_Y_POS_TABLE[4], 
			"サッカーボールを" + System.Environment.NewLine + "かごに入れろ!",
			"Put the soccer" + System.Environment.NewLine + "balls in the basket!",
			(int)CLEAR_TYPE_TABLE.SHOOT_EXHAUTIVELY
		), 
		new ChallengeData(
			7, 
			0, 
			Challenge_Data.CAMERA_Y_POS_TABLE[3], 
			"スティックのりを" + System.Environment.NewLine + "倒した後に" + System.Environment.NewLine + "敵消しゴムを" + System.Environment.NewLine + "机から落とせ!",
			"After having knocked" + System.Environment.NewLine + "over stick paste," + System.Environment.NewLine + "knock over an" + System.Environment.NewLine + "enemy eraser!",
			(int)CLEAR_TYPE_TABLE.OTHER
		), 
		new ChallengeData(
			1, 
			7, 
			Challenge_Data.CAMERA_Y_POS_TABLE[1], 
			"ドーナツをくぐり抜けろ!",
			"Pass through" + System.Environment.NewLine + "a doughnut!",
			(int)CLEAR_TYPE_TABLE.OTHER
		), 
		new ChallengeData(
			-1, 
			0, 
			Challenge_Data.CAMERA_Y_POS_TABLE[3], 
			"ふでばこをくずさずに" + System.Environment.NewLine + "敵消しゴムを" + System.Environment.NewLine + "机から落とせ!",
			"Drop the enemy eraser" + System.Environment.NewLine + "from the desk without" + System.Environment.NewLine + "knocking over" + System.Environment.NewLine + "a pencil case!",
			(int)CLEAR_TYPE_TABLE.ENEMY_DESTROY
		), 
		new ChallengeData(
			STOCK_MAX_NUM, 
			23, 
			Challenge_Data.CAMERA_Y_POS_TABLE[1], 
			"姫のところまで" + System.Environment.NewLine + "たどり着け!",
			"Arrive to the princess!",
			(int)CLEAR_TYPE_TABLE.OTHER
		), 
		new ChallengeData(
			7, 
			20,
			-3.65f, 
			"迷路を脱出しろ!",
			"Escape in the maze!",
			(int)CLEAR_TYPE_TABLE.OTHER
		), 
		new ChallengeData(
			4, 
			27, 
			Challenge_Data.CAMERA_Y_POS_TABLE[0], 
			"合計１００以上をとれ!",
			"Take 100 or more" + System.Environment.NewLine + "in total!",
			(int)CLEAR_TYPE_TABLE.OTHER
		), 
		new ChallengeData(
			3, 
			0, 
			Challenge_Data.CAMERA_Y_POS_TABLE[3], 
			"倒れてくるふでばこに" + System.Environment.NewLine + "当たるな!",
			"Do not be" + System.Environment.NewLine + "the pencil case" + System.Environment.NewLine + "falling down!",
			(int)CLEAR_TYPE_TABLE.SHOOT_EXHAUTIVELY
		), 
		new ChallengeData(
			3,  
			3, 
			Challenge_Data.CAMERA_Y_POS_TABLE[0] - 0.6f, 
			"黄色いサッカーボールを" + System.Environment.NewLine + "赤いエリアに" + System.Environment.NewLine + "入れるな!",
			"Do not install" + System.Environment.NewLine + "a yellow soccer ball" + System.Environment.NewLine + "in the red area!",
			(int)CLEAR_TYPE_TABLE.TARGET_FALL_OUT
		), 
		new ChallengeData(
			-1, 
			0, 
			Challenge_Data.CAMERA_Y_POS_TABLE[0], 
			"敵定規を" + System.Environment.NewLine + "机から落とせ!",
			"Drop the enemy ruler" + System.Environment.NewLine + "from the desk without",
			(int)CLEAR_TYPE_TABLE.ENEMY_DESTROY
		), 
		new ChallengeData(
			4, 
			7, 
			Challenge_Data.CAMERA_Y_POS_TABLE[1], 
			"ゴルフボールを" + System.Environment.NewLine + "カップに入れろ!",
			"Put the golf ball" + System.Environment.NewLine + "in the cup!",
			(int)CLEAR_TYPE_TABLE.OTHER
		), 
		new ChallengeData(
			7, 
			5, 
			Challenge_Data.CAMERA_Y_POS_TABLE[0], 
			"壁や車にぶつからずに" + System.Environment.NewLine + "駐車しろ!",
			"Park without clashing" + System.Environment.NewLine + "with wall and car!",
			(int)CLEAR_TYPE_TABLE.OTHER
		), 
		new ChallengeData(
			2, 
			4, 
			Challenge_Data.CAMERA_Y_POS_TABLE[4], 
			"三角定規の上で" + System.Environment.NewLine + "止まれ!",
			"Stop on " + System.Environment.NewLine + "a triangle!",
			(int)CLEAR_TYPE_TABLE.OTHER
		), 
		new ChallengeData(
			2, 
			26, 
			Challenge_Data.CAMERA_Y_POS_TABLE[0], 
			"ホールケーキを" + System.Environment.NewLine + "完成させろ!",
			"Complete a" + System.Environment.NewLine + "hall cake!",
			(int)CLEAR_TYPE_TABLE.SHOOT_EXHAUTIVELY
		), 
		new ChallengeData(
			3, 
			0, 
			Challenge_Data.CAMERA_Y_POS_TABLE[0], 
			"落書きをすべて消せ!",
			"Kill all" + System.Environment.NewLine + "the graffitis!",
			(int)CLEAR_TYPE_TABLE.ALL_DELETE
		), 
		new ChallengeData(
			2, 
			0, 
			Challenge_Data.CAMERA_Y_POS_TABLE[4], 
			"赤いエリアまで" + System.Environment.NewLine + "たどり着け!",
			"Arrive to" + System.Environment.NewLine + "the red area!",
			(int)CLEAR_TYPE_TABLE.OTHER
		), 
		new ChallengeData(
			3, 
			25, 
			Challenge_Data.CAMERA_Y_POS_TABLE[3], 
			"えんぴつに" + System.Environment.NewLine + "すべて入れろ!",
			"Put the soccer" + System.Environment.NewLine + "balls in the basket!",
			(int)CLEAR_TYPE_TABLE.SHOOT_EXHAUTIVELY
		), 
		new ChallengeData(
			3, 
			13, 
			Challenge_Data.CAMERA_Y_POS_TABLE[0] + 0.5f, 
			"ぶつからずに" + System.Environment.NewLine + "仲間のもとに行け!",
			"Go to the friend" + System.Environment.NewLine + "without hitting the other!",
			(int)CLEAR_TYPE_TABLE.OTHER
		), 
		new ChallengeData(
			3, 
			20, 
			Challenge_Data.CAMERA_Y_POS_TABLE[0], 
			"バスケットボールを" + System.Environment.NewLine + "すべてのかごに入れろ!",
			"Put the basketball" + System.Environment.NewLine + "in all baskets!",
			(int)CLEAR_TYPE_TABLE.OTHER
		), 
		new ChallengeData(
			-1, 
			28, 
			Challenge_Data.CAMERA_Y_POS_TABLE[0], 
			"ピラミッドを守れ!",
			"Protect the pyramid!",
			(int)CLEAR_TYPE_TABLE.OTHER
		), 
		new ChallengeData(
			3, 
			0, 
			Challenge_Data.CAMERA_Y_POS_TABLE[3], 
			"白色のスティックのりを" + System.Environment.NewLine + "倒さずにオレンジ色の" + System.Environment.NewLine + "スティックのりを" + System.Environment.NewLine + "すべて倒せ!",
			"Knocking over all" + System.Environment.NewLine + "the orange stick paste" + System.Environment.NewLine + "without knocking over" + System.Environment.NewLine + "white stick paste!",
			(int)CLEAR_TYPE_TABLE.TARGET_FALL
		), 
		new ChallengeData(
			2, 
			29, 
			Challenge_Data.CAMERA_Y_POS_TABLE[4], 
			"ラブレターを投函しろ!",
			"Mail the love letter!",
			(int)CLEAR_TYPE_TABLE.OTHER
		), 
		new ChallengeData(
			-1, 
			21, 
			Challenge_Data.CAMERA_Y_POS_TABLE[3], 
			"30台の車に" + System.Environment.NewLine + "落とされないように" + System.Environment.NewLine + "耐え切れ!",
			"Endure it so that" + System.Environment.NewLine + "you are not" + System.Environment.NewLine + "dropped by 30 cars!",
			(int)CLEAR_TYPE_TABLE.OTHER
		), 
		new ChallengeData(
			7, 
			0, 
			Challenge_Data.CAMERA_Y_POS_TABLE[4], 
			"缶をすべ倒して" + System.Environment.NewLine + "ゴールにたどり着け!",
			"Knocking over all" + System.Environment.NewLine + "the can, and" + System.Environment.NewLine + "arrive at the goal!",
			(int)CLEAR_TYPE_TABLE.OTHER
		), 
		new ChallengeData(
			1, 
			30, 
			Challenge_Data.CAMERA_Y_POS_TABLE[4], 
			"ロボットの下を" + System.Environment.NewLine + "くぐり抜けろ!",
			"Come through the" + System.Environment.NewLine + "bottom of the robot!",
			(int)CLEAR_TYPE_TABLE.OTHER
		), 
		new ChallengeData(
			-1, 
			31, 
			Challenge_Data.CAMERA_Y_POS_TABLE[2], 
			"ゼロヨンレースに勝て!",
			"Win the drag race!",
			(int)CLEAR_TYPE_TABLE.OTHER
		), 
		new ChallengeData(
			1, 
			3, 
			Challenge_Data.CAMERA_Y_POS_TABLE[5], 
			"サッカーボールを" + System.Environment.NewLine + "ゴールに入れろ!",
			"Put the soccer ball" + System.Environment.NewLine + "in the goal!",
			(int)CLEAR_TYPE_TABLE.OTHER
		), 
		new ChallengeData(
			5, 
			0, 
			Challenge_Data.CAMERA_Y_POS_TABLE[0], 
			"勉強にいらないものを" + System.Environment.NewLine + "すべて落とせ!",
			"Drop all the" + System.Environment.NewLine + "things which for" + System.Environment.NewLine + "study does not need!",
			(int)CLEAR_TYPE_TABLE.TARGET_DESTROY
		), 
		new ChallengeData(
			2, 
			0, 
			Challenge_Data.CAMERA_Y_POS_TABLE[3], 
			"向こう側まで" + System.Environment.NewLine + "渡りきれ!",
			"Pass to the" + System.Environment.NewLine + "other side!",
			(int)CLEAR_TYPE_TABLE.OTHER
		), 
		new ChallengeData(
			6, 
			0, 
			Challenge_Data.CAMERA_Y_POS_TABLE[2], 
			"赤いエリアを見つけ" + System.Environment.NewLine + "たどり着け!",
			"You find the red" + System.Environment.NewLine + "area, and arrive!",
			(int)CLEAR_TYPE_TABLE.OTHER
		), 
		new ChallengeData(
			6, 
			0, 
			Challenge_Data.CAMERA_Y_POS_TABLE[0], 
			"ショートケーキを落とせ!",
			"Drop the short cake!",
			(int)CLEAR_TYPE_TABLE.TARGET_DESTROY
		), 
		new ChallengeData(
			1, 
			0, 
			Challenge_Data.CAMERA_Y_POS_TABLE[0], 
			"黄色い車を落とせ!",
			"Drop the yellow car!",
			(int)CLEAR_TYPE_TABLE.TARGET_FALL
		), 
		new ChallengeData(
			2, 
			8, 
			Challenge_Data.CAMERA_Y_POS_TABLE[1], 
			"ラグビーボールを" + System.Environment.NewLine + "２回ゴールに入れろ!",
			"Put the rugby ball" + System.Environment.NewLine + "in the goal twice!",
			(int)CLEAR_TYPE_TABLE.OTHER
		), 
		new ChallengeData(
			7, 
			7, 
			Challenge_Data.CAMERA_Y_POS_TABLE[4], 
			"消しゴムをすべて倒せ!",
			"Defeat all of" + System.Environment.NewLine + "the eraser!",
			(int)CLEAR_TYPE_TABLE.TARGET_FALL
		), 
		new ChallengeData(
			-1, 
			0, 
			Challenge_Data.CAMERA_Y_POS_TABLE[0], 
			"３０秒間" + System.Environment.NewLine + "落とされないように" + System.Environment.NewLine + "耐え切れ!",
			"During the 30 seconds," + System.Environment.NewLine + "Do not be dropped!",
			(int)CLEAR_TYPE_TABLE.TIME
		), 
		new ChallengeData(
			-1, 
			0, 
			Challenge_Data.CAMERA_Y_POS_TABLE[6], 
			"赤い消しゴムまで" + System.Environment.NewLine + "たどり着け!",
			"Arrive to" + System.Environment.NewLine + "a red eraser!",
			(int)CLEAR_TYPE_TABLE.OTHER
		), 
		new ChallengeData(
			-1, 
			34, 
			Challenge_Data.CAMERA_Y_POS_TABLE[0], 
			"三振を取れ!",
			"Make a strikeout!",
			(int)CLEAR_TYPE_TABLE.OTHER
		), 
		new ChallengeData(
			1, 
			0, 
			Challenge_Data.CAMERA_Y_POS_TABLE[1], 
			"分度器の上で止まれ!",
			"Stop on a protractor!",
			(int)CLEAR_TYPE_TABLE.OTHER
		), 
		new ChallengeData(
			1, 
			0, 
			Challenge_Data.CAMERA_Y_POS_TABLE[0], 
			"えんぴつを倒せ!",
			"Knock over the pencil!",
			(int)CLEAR_TYPE_TABLE.TARGET_FALL
		), 
		new ChallengeData(
			5, 
			0, 
			Challenge_Data.CAMERA_Y_POS_TABLE[1], 
			"青→赤→緑→黄の順に" + System.Environment.NewLine + "ゲートをくぐり" + System.Environment.NewLine + "スティックのりを倒せ!",
			"You pass through" + System.Environment.NewLine + "the gate in order" + System.Environment.NewLine + "of blue→red→green→," + System.Environment.NewLine + "yellow and knock over" + System.Environment.NewLine + "stick paste!",
			(int)CLEAR_TYPE_TABLE.OTHER
		), 
		new ChallengeData(
			-1, 
			33, 
			Challenge_Data.CAMERA_Y_POS_TABLE[0], 
			"くわがたを倒せ!",
			"Drop a stag beetle" + System.Environment.NewLine + "from a desk!!",
			(int)CLEAR_TYPE_TABLE.ENEMY_DESTROY
		), 
		new ChallengeData(
			8, 
			5, 
			Challenge_Data.CAMERA_Y_POS_TABLE[0], 
			"壁や車にぶつからずに" + System.Environment.NewLine + "駐車しろ!",
			"Park without clashing" + System.Environment.NewLine + "with wall and car!",
			(int)CLEAR_TYPE_TABLE.OTHER
		), 
		new ChallengeData(
			-1, 
			35, 
			Challenge_Data.CAMERA_Y_POS_TABLE[2], 
			"ロボット対決に勝て!",
			"The win in robot" + System.Environment.NewLine + "showdown!",
			(int)CLEAR_TYPE_TABLE.ENEMY_DESTROY
		), 
		new ChallengeData(
			1, 
			3, 
			Challenge_Data.CAMERA_Y_POS_TABLE[1], 
			"サッカーボールを" + System.Environment.NewLine + "ゴールに入れろ!",
			"Put the soccer ball" + System.Environment.NewLine + "in the goal!",
			(int)CLEAR_TYPE_TABLE.OTHER
		), 
		new ChallengeData(
			3, 
			37, 
			Challenge_Data.CAMERA_Y_POS_TABLE[1], 
			"蝶々を守りきれ!",
			"To fully protect" + System.Environment.NewLine + "the butterfly!",
			(int)CLEAR_TYPE_TABLE.TARGET_FALL_OUT
		), 
		new ChallengeData(
			1, 
			36, 
			Challenge_Data.CAMERA_Y_POS_TABLE[0], 
			"本を片付けろ!",
			"Put books in order!",
			(int)CLEAR_TYPE_TABLE.OTHER
		), 
		new ChallengeData(
			1, 
			0, 
			Challenge_Data.CAMERA_Y_POS_TABLE[2], 
			"姫を守りきれ!",
			"To fully protect" + System.Environment.NewLine + "the princess!",
			(int)CLEAR_TYPE_TABLE.OTHER
		), 
		new ChallengeData(
			1, 
			6, 
			Challenge_Data.CAMERA_Y_POS_TABLE[4], 
			"赤い消しゴムの上で" + System.Environment.NewLine + "止まれ!",
			"Stop on" + System.Environment.NewLine + "a red eraser!",
			(int)CLEAR_TYPE_TABLE.OTHER
		), 
		new ChallengeData(
			1, 
			7, 
			Challenge_Data.CAMERA_Y_POS_TABLE[0], 
			"緑の消しゴムを" + System.Environment.NewLine + "くずさずに" + System.Environment.NewLine + "赤い消しゴムを" + System.Environment.NewLine + "机から落とせ!",
			"Drop the red eraser" + System.Environment.NewLine + "from the desk without" + System.Environment.NewLine + "knocking over" + System.Environment.NewLine + "green erasers!",
			(int)CLEAR_TYPE_TABLE.TARGET_DESTROY
		), 
		new ChallengeData(
			3, 
			23, 
			Challenge_Data.CAMERA_Y_POS_TABLE[1], 
			"全員にチョコを渡せ!",
			"Please hand chocolate" + System.Environment.NewLine + "to all the members!",
			(int)CLEAR_TYPE_TABLE.OTHER
		), 
		new ChallengeData(
			2, 
			38, 
			Challenge_Data.CAMERA_Y_POS_TABLE[0], 
			"ピンをすべて倒せ!",
			"Defeat all the pins!",
			(int)CLEAR_TYPE_TABLE.TARGET_FALL
		), 
		new ChallengeData(
			7, 
			39, 
			Challenge_Data.CAMERA_Y_POS_TABLE[4], 
			"レモンを落とさずに" + System.Environment.NewLine + "向こう側まで" + System.Environment.NewLine + "渡りきれ!",
			"Finish passing to" + System.Environment.NewLine + "the other side without" + System.Environment.NewLine + "dropping a lemon!",
			(int)CLEAR_TYPE_TABLE.OTHER
		), 
		new ChallengeData(
			7, 
			40, 
			Challenge_Data.CAMERA_Y_POS_TABLE[0], 
			"【世界の中心で回る】" + System.Environment.NewLine + "コラボステージ" + System.Environment.NewLine + System.Environment.NewLine + "スイッチを押せ!",
			"【World Spin】" + System.Environment.NewLine + "Collaboration stage" + System.Environment.NewLine + System.Environment.NewLine + "Push the switch!",
			(int)CLEAR_TYPE_TABLE.OTHER
		), 
		new ChallengeData(
			7, 
			30, 
			Challenge_Data.CAMERA_Y_POS_TABLE[5], 
			"赤い消しゴムまで" + System.Environment.NewLine + "たどり着け!",
			"Arrive to" + System.Environment.NewLine + "a red eraser!",
			(int)CLEAR_TYPE_TABLE.OTHER
		), 
		new ChallengeData(
			1, 
			7, 
			Challenge_Data.CAMERA_Y_POS_TABLE[0], 
			"イカダから消しゴムを" + System.Environment.NewLine + "落とせ!",
			"Get in the raft!",
			(int)CLEAR_TYPE_TABLE.OTHER
		), 
		new ChallengeData(
			-1, 
			0, 
			Challenge_Data.CAMERA_Y_POS_TABLE[1], 
			"フラッグを先にとれ！",
			"Arrive to" + System.Environment.NewLine + "a red eraser!",
			(int)CLEAR_TYPE_TABLE.OTHER
		), 
		new ChallengeData(
			4, 
			0, 
			Challenge_Data.CAMERA_Y_POS_TABLE[0], 
			"えんぴつにぶつからずに" + System.Environment.NewLine + "赤い消しゴムを落とせ!",
			"Arrive to" + System.Environment.NewLine + "a red eraser!",
			(int)CLEAR_TYPE_TABLE.TARGET_DESTROY
		), 
		new ChallengeData(
			-1, 
			41, 
			Challenge_Data.CAMERA_Y_POS_TABLE[0], 
			"ティラノサウルスを" + System.Environment.NewLine + "落とせ!",
			"Arrive to" + System.Environment.NewLine + "a red eraser!",
			(int)CLEAR_TYPE_TABLE.ENEMY_DESTROY
		), 
		new ChallengeData(
			2, 
			3, 
			Challenge_Data.CAMERA_Y_POS_TABLE[6], 
			"向こう側まで" + System.Environment.NewLine + "渡りきれ!",
			"Pass to the" + System.Environment.NewLine + "other side!",
			(int)CLEAR_TYPE_TABLE.OTHER
		), 
		new ChallengeData(
			4, 
			4, 
			Challenge_Data.CAMERA_Y_POS_TABLE[1], 
			"レモンをすべてのかごに" + System.Environment.NewLine + "入れろ!",
			"Put the soccer ball" + System.Environment.NewLine + "in the goal!",
			(int)CLEAR_TYPE_TABLE.OTHER
		), 
		new ChallengeData(
			1, 
			42, 
			Challenge_Data.CAMERA_Y_POS_TABLE[0], 
			"ホームランを出せ!",
			"Defeat all" + System.Environment.NewLine + "the stick paste!",
			(int)CLEAR_TYPE_TABLE.OTHER
		), 
		new ChallengeData(
			1, 
			0, 
			Challenge_Data.CAMERA_Y_POS_TABLE[3], 
			"【スフィンクス クイズ】" + System.Environment.NewLine + System.Environment.NewLine + "朝は四本足、昼は二本足" + System.Environment.NewLine + "夕は三本足。" + System.Environment.NewLine + "この生き物は何か？",
			"Defeat all" + System.Environment.NewLine + "the stick paste!",
			(int)CLEAR_TYPE_TABLE.OTHER
		), 
		new ChallengeData(
			-1, 
			0, 
			Challenge_Data.CAMERA_Y_POS_TABLE[1], 
			"サッカーボールを" + System.Environment.NewLine + "先にゴールに入れろ!",
			"Put the soccer ball" + System.Environment.NewLine + "in the goal!",
			(int)CLEAR_TYPE_TABLE.OTHER
		), 
		new ChallengeData(
			-1, 
			34, 
			Challenge_Data.CAMERA_Y_POS_TABLE[0], 
			"２者連続三振を取れ!",
			"Make a strikeout!",
			(int)CLEAR_TYPE_TABLE.OTHER
		), 
		new ChallengeData(
			1, 
			38, 
			Challenge_Data.CAMERA_Y_POS_TABLE[3], 
			"スティックのりを倒せ!",
			"Defeat all" + System.Environment.NewLine + "the stick paste!",
			(int)CLEAR_TYPE_TABLE.TARGET_FALL
		), 
		new ChallengeData(
			STOCK_MAX_NUM, 
			5, 
			Challenge_Data.CAMERA_Y_POS_TABLE[2], 
			"壁や車にぶつからずに" + System.Environment.NewLine + "駐車しろ!",
			"Park without clashing" + System.Environment.NewLine + "with wall and car!",
			(int)CLEAR_TYPE_TABLE.OTHER
		), 
		new ChallengeData(
			3, 
			43, 
			Challenge_Data.CAMERA_Y_POS_TABLE[0], 
			"火事を食い止めろ!",
			"Defeat all" + System.Environment.NewLine + "the stick paste!",
			(int)CLEAR_TYPE_TABLE.OTHER
		), 
		new ChallengeData(
			-1, 
			0, 
			Challenge_Data.CAMERA_Y_POS_TABLE[3], 
			"カスタマイズ消しゴムを" + System.Environment.NewLine + System.Environment.NewLine + "机から落とせ！",
			"Defeat all" + System.Environment.NewLine + "the stick paste!",
			(int)CLEAR_TYPE_TABLE.OTHER
		), 
		new ChallengeData(
			3, 
			20, 
			Challenge_Data.CAMERA_Y_POS_TABLE[3], 
			"かごの中に入れろ!",
			"Put the soccer ball" + System.Environment.NewLine + "in the goal!",
			(int)CLEAR_TYPE_TABLE.OTHER
		), 
		new ChallengeData(
			7,  
			3, 
			-3.65f, 
			"迷路を脱出しろ!",
			"Escape in the maze!",
			(int)CLEAR_TYPE_TABLE.OTHER
		), 
		new ChallengeData(
			4, 
			0, 
			Challenge_Data.CAMERA_Y_POS_TABLE[4], 
			"向こう側まで" + System.Environment.NewLine + "渡りきれ!",
			"Pass to the" + System.Environment.NewLine + "other side!",
			(int)CLEAR_TYPE_TABLE.OTHER
		), 
		new ChallengeData(
			5, 
			0, 
			Challenge_Data.CAMERA_Y_POS_TABLE[0], 
			"緑のえんぴつを倒さずに" + System.Environment.NewLine + "赤のえんぴつを倒せ!",
			"Knock over a" + System.Environment.NewLine + "red pencil without" + System.Environment.NewLine + "knocking over" + System.Environment.NewLine + "a green pencil!",
			(int)CLEAR_TYPE_TABLE.TARGET_FALL
		), 
		new ChallengeData(
			5, 
			5, 
			Challenge_Data.CAMERA_Y_POS_TABLE[0], 
			"でかスーパーカー消しゴム" + System.Environment.NewLine + "を落とせ!",
			"Defeat all" + System.Environment.NewLine + "the stick paste!",
			(int)CLEAR_TYPE_TABLE.TARGET_DESTROY
		), 
		new ChallengeData(
			5, 
			44, 
			Challenge_Data.CAMERA_Y_POS_TABLE[3], 
			"てるてる坊主を落とせ!",
			"Put the soccer ball" + System.Environment.NewLine + "in the goal!",
			(int)CLEAR_TYPE_TABLE.TARGET_DESTROY
		), 
		new ChallengeData(
			3, 
			7, 
			Challenge_Data.CAMERA_Y_POS_TABLE[1], 
			"赤い消しゴムを" + System.Environment.NewLine + "すべて倒せ!",
			"Knock over a" + System.Environment.NewLine + "red pencil without" + System.Environment.NewLine + "knocking over" + System.Environment.NewLine + "a green pencil!",
			(int)CLEAR_TYPE_TABLE.TARGET_FALL
		), 
		new ChallengeData(
			10, 
			45, 
			Challenge_Data.CAMERA_Y_POS_TABLE[1], 
			"動物にぶつからずに" + System.Environment.NewLine + "学校までたどり着け!",
			"Escape in the maze!",
			(int)CLEAR_TYPE_TABLE.OTHER
		), 
		new ChallengeData(
			1, 
			39, 
			Challenge_Data.CAMERA_Y_POS_TABLE[2], 
			"サイコロをかごに入れろ!",
			"Pass to the" + System.Environment.NewLine + "other side!",
			(int)CLEAR_TYPE_TABLE.OTHER
		), 
		new ChallengeData(
			5, 
			0, 
			Challenge_Data.CAMERA_Y_POS_TABLE[2], 
			"すべての分度器の上に乗れ!",
			"Knock over a" + System.Environment.NewLine + "red pencil without" + System.Environment.NewLine + "knocking over" + System.Environment.NewLine + "a green pencil!",
			(int)CLEAR_TYPE_TABLE.OTHER
		), 
		new ChallengeData(
			1, 
			5, 
			Challenge_Data.CAMERA_Y_POS_TABLE[0], 
			"チキンレースに勝て!",
			"Defeat all" + System.Environment.NewLine + "the stick paste!",
			(int)CLEAR_TYPE_TABLE.OTHER
		), 
		new ChallengeData(
			5, 
			0, 
			Challenge_Data.CAMERA_Y_POS_TABLE[1], 
			"溺れている消しゴムを" + System.Environment.NewLine + "助けろ!",
			"Knock over a" + System.Environment.NewLine + "red pencil without" + System.Environment.NewLine + "knocking over" + System.Environment.NewLine + "a green pencil!",
			(int)CLEAR_TYPE_TABLE.OTHER
		), 
		new ChallengeData(
			1, 
			48, 
			Challenge_Data.CAMERA_Y_POS_TABLE[1], 
			"下敷きの上で" + System.Environment.NewLine + "てるてる坊主を立てろ!",
			"Pass to the" + System.Environment.NewLine + "other side!",
			(int)CLEAR_TYPE_TABLE.OTHER
		), 
		new ChallengeData(
			-1, 
			47, 
			Challenge_Data.CAMERA_Y_POS_TABLE[0], 
			"【クラスターバトル】" + System.Environment.NewLine + "コラボステージ" + System.Environment.NewLine +
			"" + System.Environment.NewLine +
			"せまりくるドラゴンから" + System.Environment.NewLine +
			"姫を守れ!" + System.Environment.NewLine +
			"" + System.Environment.NewLine +
			"【クリアでコラボ報酬ゲット】",
			"【クラスターバトル】" + System.Environment.NewLine + "コラボステージ" + System.Environment.NewLine +
			"" + System.Environment.NewLine +
			"せまりくるドラゴンから" + System.Environment.NewLine +
			"姫を守れ!" + System.Environment.NewLine +
			"" + System.Environment.NewLine +
			"特典ID【DropEraser】",
			(int)CLEAR_TYPE_TABLE.OTHER
		), 
		new ChallengeData(
			1, 
			0, 
			Challenge_Data.CAMERA_Y_POS_TABLE[1], 
			"テープをゴールに入れろ!",
			"Put the soccer ball" + System.Environment.NewLine + "in the goal!",
			(int)CLEAR_TYPE_TABLE.OTHER
		), 
		new ChallengeData(
			1, 
			46, 
			Challenge_Data.CAMERA_Y_POS_TABLE[0], 
			"パズルを完成させろ！",
			"Defeat all" + System.Environment.NewLine + "the stick paste!",
			(int)CLEAR_TYPE_TABLE.OTHER
		), 
		new ChallengeData(
			1, 
			3, 
			Challenge_Data.CAMERA_Y_POS_TABLE[4], 
			"サッカーボールを" + System.Environment.NewLine + "ゴールに入れろ!",
			"Put the soccer ball" + System.Environment.NewLine + "in the goal!",
			(int)CLEAR_TYPE_TABLE.OTHER
		), 
		new ChallengeData(
			7, 
			4, 
			Challenge_Data.CAMERA_Y_POS_TABLE[0], 
			"ひまわりをすべて" + System.Environment.NewLine + "花壇に植えろ!",
			"Knock over a" + System.Environment.NewLine + "red pencil without" + System.Environment.NewLine + "knocking over" + System.Environment.NewLine + "a green pencil!",
			(int)CLEAR_TYPE_TABLE.OTHER
		), 
		new ChallengeData(
			1, 
			0, 
			Challenge_Data.CAMERA_Y_POS_TABLE[1], 
			"分度器の上に着地しろ!",
			"Knock over a" + System.Environment.NewLine + "red pencil without" + System.Environment.NewLine + "knocking over" + System.Environment.NewLine + "a green pencil!",
			(int)CLEAR_TYPE_TABLE.OTHER
		), 
		new ChallengeData(
			-1, 
			50, 
			Challenge_Data.CAMERA_Y_POS_TABLE[0], 
			"パンケーキを落とせ!",
			"Arrive to" + System.Environment.NewLine + "a red eraser!",
			(int)CLEAR_TYPE_TABLE.ENEMY_DESTROY
		), 
		new ChallengeData(
			3, 
			7, 
			Challenge_Data.CAMERA_Y_POS_TABLE[0], 
			"緑の消しゴムを倒さずに" + System.Environment.NewLine + "赤い消しゴムをすべて倒せ!",
			"Knock over" + System.Environment.NewLine + "six stick paste" + System.Environment.NewLine + "without knocking over" + System.Environment.NewLine + "a wooden horse!",
			(int)CLEAR_TYPE_TABLE.TARGET_DESTROY
		), 
		new ChallengeData(
			-1, 
			0, 
			-1.0f, 
			"分度器までたどり着け!",
			"Arrive to" + System.Environment.NewLine + "a red eraser!",
			(int)CLEAR_TYPE_TABLE.OTHER
		), 
		new ChallengeData(
			-1, 
			31, 
			Challenge_Data.CAMERA_Y_POS_TABLE[1], 
			"先にフラッグを取って" + System.Environment.NewLine + "ビーチフラッグに勝て!",
			"Win the drag race!",
			(int)CLEAR_TYPE_TABLE.OTHER
		), 
		new ChallengeData(
			1, 
			5, 
			Challenge_Data.CAMERA_Y_POS_TABLE[0], 
			"人や車にぶつからずに" + System.Environment.NewLine + "待ち人を迎えに行け!",
			"Put the soccer ball" + System.Environment.NewLine + "in the goal!",
			(int)CLEAR_TYPE_TABLE.OTHER
		), 
		new ChallengeData(
			4, 
			49, 
			Challenge_Data.CAMERA_Y_POS_TABLE[0], 
			"虫達にとられないように" + System.Environment.NewLine + "スイカをみんなで分け合え!",
			"Knock over a" + System.Environment.NewLine + "red pencil without" + System.Environment.NewLine + "knocking over" + System.Environment.NewLine + "a green pencil!",
			(int)CLEAR_TYPE_TABLE.OTHER
		), 
		new ChallengeData(
			6, 
			0, 
			Challenge_Data.CAMERA_Y_POS_TABLE[1], 
			"えんぴつをすべて倒して" + System.Environment.NewLine + "円に戻れ!",
			"Knock over a" + System.Environment.NewLine + "red pencil without" + System.Environment.NewLine + "knocking over" + System.Environment.NewLine + "a green pencil!",
			(int)CLEAR_TYPE_TABLE.OTHER
		), 
		new ChallengeData(
			STOCK_MAX_NUM, 
			0, 
			Challenge_Data.CAMERA_Y_POS_TABLE[4], 
			"えんぴつを落とさずに" + System.Environment.NewLine + "三角定規までたどり着け!",
			"Win the drag race!",
			(int)CLEAR_TYPE_TABLE.OTHER
		), 
		new ChallengeData(
			7, 
			0, 
			Challenge_Data.CAMERA_Y_POS_TABLE[4], 
			"サッカーボールを" + System.Environment.NewLine + "すべて落とせ!",
			"Win the drag race!",
			(int)CLEAR_TYPE_TABLE.OTHER
		), 
		new ChallengeData(
			3, 
			0, 
			Challenge_Data.CAMERA_Y_POS_TABLE[0], 
			"ノートをすべて落として" + System.Environment.NewLine + "宿題を終わらせろ!",
			"Drop all the lemons!",
			(int)CLEAR_TYPE_TABLE.TARGET_DESTROY
		), 
		new ChallengeData(
			-1, 
			21, 
			Challenge_Data.CAMERA_Y_POS_TABLE[1], 
			"敵消しゴムを落とせ!",
			"Drop the enemy ruler" + System.Environment.NewLine + "from the desk without",
			(int)CLEAR_TYPE_TABLE.ENEMY_DESTROY
		), 
		new ChallengeData(
			-1, 
			0, 
			Challenge_Data.CAMERA_Y_POS_TABLE[0], 
			"消しゴム大乱闘に勝て!",
			"During the 30 seconds," + System.Environment.NewLine + "Do not be dropped!",
			(int)CLEAR_TYPE_TABLE.TARGET_DESTROY
		), 
		new ChallengeData(
			1, 
			4, 
			Challenge_Data.CAMERA_Y_POS_TABLE[3], 
			"橋をくずして" + System.Environment.NewLine + "戦車を落とせ!",
			"Drop all the lemons!",
			(int)CLEAR_TYPE_TABLE.OTHER
		), 
		new ChallengeData(
			-1, 
			7, 
			Challenge_Data.CAMERA_Y_POS_TABLE[0], 
			"恐竜に食べられる前に" + System.Environment.NewLine + "ショートケーキを落とせ!",
			"Drop all the lemons!",
			(int)CLEAR_TYPE_TABLE.TARGET_DESTROY
		), 
		new ChallengeData(
			5, 
			7, 
			Challenge_Data.CAMERA_Y_POS_TABLE[5], 
			"消しゴムを３個倒せ!",
			"Defeat all" + System.Environment.NewLine + "the empty cans!",
			(int)CLEAR_TYPE_TABLE.TARGET_FALL
		), 
		new ChallengeData(
			1, 
			7, 
			Challenge_Data.CAMERA_Y_POS_TABLE[4], 
			"ロボット消しゴムを倒せ!",
			"Drop all the lemons!",
			(int)CLEAR_TYPE_TABLE.TARGET_DESTROY
		), 
		new ChallengeData(
			-1, 
			51, 
			Challenge_Data.CAMERA_Y_POS_TABLE[6], 
			"レースに勝て!",
			"Win the race!",
			(int)CLEAR_TYPE_TABLE.OTHER
		), 
		new ChallengeData(
			2, 
			0, 
			Challenge_Data.CAMERA_Y_POS_TABLE[3], 
			"かぼちゃタワーを" + System.Environment.NewLine + "すべて倒せ!",
			"During the 30 seconds," + System.Environment.NewLine + "Do not be dropped!",
			(int)CLEAR_TYPE_TABLE.BASKET_GATHER
		), 
		new ChallengeData(
			2, 
			52, 
			Challenge_Data.CAMERA_Y_POS_TABLE[0], 
			"コーンや車にぶつからずに" + System.Environment.NewLine + "ピットインしろ!",
			"Drop all the lemons!",
			(int)CLEAR_TYPE_TABLE.OTHER
		), 
		new ChallengeData(
			4, 
			3, 
			Challenge_Data.CAMERA_Y_POS_TABLE[0], 
			"ボールをすべて落とせ!",
			"During the 30 seconds," + System.Environment.NewLine + "Do not be dropped!",
			(int)CLEAR_TYPE_TABLE.TARGET_DESTROY
		), 
		new ChallengeData(
			3, 
			4, 
			Challenge_Data.CAMERA_Y_POS_TABLE[0], 
			"ピンクのマカロンを" + System.Environment.NewLine + "落とせ!",
			"Drop the enemy ruler" + System.Environment.NewLine + "from the desk without",
			(int)CLEAR_TYPE_TABLE.TARGET_DESTROY
		), 
		new ChallengeData(
			1, 
			0, 
			Challenge_Data.CAMERA_Y_POS_TABLE[1], 
			"ドラゴンを落とせ!",
			"",
			(int)CLEAR_TYPE_TABLE.TARGET_DESTROY
		), 
		new ChallengeData(
			1, 
			7, 
			Challenge_Data.CAMERA_Y_POS_TABLE[1], 
			"ホールインワンをしろ!",
			"",
			(int)CLEAR_TYPE_TABLE.OTHER
		), 
		new ChallengeData(
			1, 
			5, 
			Challenge_Data.CAMERA_Y_POS_TABLE[0], 
			"テープにふれずに" + System.Environment.NewLine + "分度器の上に着地しろ!",
			"",
			(int)CLEAR_TYPE_TABLE.OTHER
		), 
		new ChallengeData(
			3, 
			3, 
			Challenge_Data.CAMERA_Y_POS_TABLE[0], 
			"赤い消しゴムを" + System.Environment.NewLine + "すべて抜き取れ!",
			"",
			(int)CLEAR_TYPE_TABLE.OTHER
		), 
		new ChallengeData(
			1, 
			38, 
			Challenge_Data.CAMERA_Y_POS_TABLE[1], 
			"スティックのりを倒した後に" + System.Environment.NewLine + "ボールをかごに入れろ!",
			"Defeat all" + System.Environment.NewLine + "the stick paste!",
			(int)CLEAR_TYPE_TABLE.OTHER
		), 
		new ChallengeData(
			-1, 
			31, 
			Challenge_Data.CAMERA_Y_POS_TABLE[2], 
			"レースに勝て!",
			"Win the race!",
			(int)CLEAR_TYPE_TABLE.OTHER
		), 
		new ChallengeData(
			-1, 
			56, 
			Challenge_Data.CAMERA_Y_POS_TABLE[0], 
			"イナズマンを落とせ!",
			"Drop the enemy ruler" + System.Environment.NewLine + "from the desk without",
			(int)CLEAR_TYPE_TABLE.ENEMY_DESTROY
		), 
		new ChallengeData(
			3, 
			3, 
			Challenge_Data.CAMERA_Y_POS_TABLE[1], 
			"赤いエリアに" + System.Environment.NewLine + "たどり着け!",
			"",
			(int)CLEAR_TYPE_TABLE.OTHER
		), 
		new ChallengeData(
			1, 
			34, 
			Challenge_Data.CAMERA_Y_POS_TABLE[1], 
			"箱に入れろ！",
			"",
			(int)CLEAR_TYPE_TABLE.OTHER
		), 
		new ChallengeData(
			5, 
			0, 
			Challenge_Data.CAMERA_Y_POS_TABLE[0], 
			"ティラノサウルスに" + System.Environment.NewLine + "５回当てろ!",
			"",
			(int)CLEAR_TYPE_TABLE.OTHER
		), 
		new ChallengeData(
			-1, 
			12, 
			Challenge_Data.CAMERA_Y_POS_TABLE[0], 
			"上から落ちてくる金塊を" + System.Environment.NewLine + "２個回収しろ!",
			"Collect all" + System.Environment.NewLine + "the lemons!",
			(int)CLEAR_TYPE_TABLE.BASKET_GATHER
		), 
		new ChallengeData(
			STOCK_MAX_NUM, 
			9, 
			Challenge_Data.CAMERA_Y_POS_TABLE[1], 
			"アヒルの親子で" + System.Environment.NewLine + "赤い消しゴムまで" + System.Environment.NewLine + "たどり着け!",
			"Defeat all" + System.Environment.NewLine + "the stick paste!",
			(int)CLEAR_TYPE_TABLE.OTHER
		), 
		new ChallengeData(
			1, 
			7, 
			Challenge_Data.CAMERA_Y_POS_TABLE[4], 
			"戦闘機を撃墜しろ!",
			"",
			(int)CLEAR_TYPE_TABLE.TARGET_DESTROY
		), 
		new ChallengeData(
			-1, 
			0, 
			Challenge_Data.CAMERA_Y_POS_TABLE[5], 
			"先に相手のエリアに行け!",
			"",
			(int)CLEAR_TYPE_TABLE.OTHER
		), 
		new ChallengeData(
			4, 
			57, 
			Challenge_Data.CAMERA_Y_POS_TABLE[0] - 0.75f, 
			"秋刀魚をすべて食べろ!",
			"",
			(int)CLEAR_TYPE_TABLE.ALL_DELETE
		), 
		new ChallengeData(
			3, 
			7, 
			Challenge_Data.CAMERA_Y_POS_TABLE[3] + 0.3f, 
			"箱に入れろ!",
			"Take 100 or more" + System.Environment.NewLine + "in total!",
			(int)CLEAR_TYPE_TABLE.OTHER
		), 
		new ChallengeData(
			6, 
			3, 
			Challenge_Data.CAMERA_Y_POS_TABLE[1], 
			"赤い消しゴムまで" + System.Environment.NewLine + "渡りきれ!",
			"Pass to the red eraser!",
			(int)CLEAR_TYPE_TABLE.OTHER
		), 
		new ChallengeData(
			-1, 
			23, 
			Challenge_Data.CAMERA_Y_POS_TABLE[4], 
			"４個のボールを" + System.Environment.NewLine + "同じ色の箱にすべて入れろ!",
			"",
			(int)CLEAR_TYPE_TABLE.OTHER
		), 
		new ChallengeData(
			1, 
			3, 
			Challenge_Data.CAMERA_Y_POS_TABLE[0], 
			"別々のゴールに" + System.Environment.NewLine + "シュートしろ!",
			"",
			(int)CLEAR_TYPE_TABLE.OTHER
		), 
		new ChallengeData(
			1, 
			7, 
			Challenge_Data.CAMERA_Y_POS_TABLE[1], 
			"箱に入れろ！",
			"",
			(int)CLEAR_TYPE_TABLE.OTHER
		), 
		new ChallengeData(
			-1, 
			0, 
			Challenge_Data.CAMERA_Y_POS_TABLE[0], 
			"障害物を落とさずに" + System.Environment.NewLine + "敵消しゴムを机から" + System.Environment.NewLine + "落とせ!",
			"",
			(int)CLEAR_TYPE_TABLE.ENEMY_DESTROY
		), 
		new ChallengeData(
			2, 
			7, 
			Challenge_Data.CAMERA_Y_POS_TABLE[0], 
			"動物達に当てずに" + System.Environment.NewLine + "ティラノサウルスを倒せ!",
			"Defeat all" + System.Environment.NewLine + "the stick paste!",
			(int)CLEAR_TYPE_TABLE.TARGET_FALL
		), 
		new ChallengeData(
			2, 
			58, 
			Challenge_Data.CAMERA_Y_POS_TABLE[0], 
			"敵消しゴムを" + System.Environment.NewLine + "机から落とせ!",
			"Defeat all" + System.Environment.NewLine + "the stick paste!",
			(int)CLEAR_TYPE_TABLE.TARGET_DESTROY
		), 
		new ChallengeData(
			1, 
			7, 
			Challenge_Data.CAMERA_Y_POS_TABLE[0], 
			"スティックのりを倒せ!",
			"Defeat all" + System.Environment.NewLine + "the stick paste!",
			(int)CLEAR_TYPE_TABLE.TARGET_FALL
		), 
		new ChallengeData(
			1, 
			0, 
			Challenge_Data.CAMERA_Y_POS_TABLE[0], 
			"アヒルを捕まえろ!",
			"",
			(int)CLEAR_TYPE_TABLE.OTHER
		), 
		new ChallengeData(
			-1, 
			59, 
			Challenge_Data.CAMERA_Y_POS_TABLE[0], 
			"くわがたとかぶとむしを" + System.Environment.NewLine + "倒せ!",
			"",
			(int)CLEAR_TYPE_TABLE.ENEMY_DESTROY
		), 
		new ChallengeData(
			3, 
			0, 
			Challenge_Data.CAMERA_Y_POS_TABLE[1], 
			"3回シュートを止めろ!",
			"",
			(int)CLEAR_TYPE_TABLE.OTHER
		), 
		new ChallengeData(
			-1, 
			34, 
			Challenge_Data.CAMERA_Y_POS_TABLE[0], 
			"３者連続三振を取れ!",
			"Make a strikeout!",
			(int)CLEAR_TYPE_TABLE.OTHER
		), 
		new ChallengeData(
			-1, 
			7, 
			Challenge_Data.CAMERA_Y_POS_TABLE[1], 
			"車にボールをぶつけて" + System.Environment.NewLine + "赤い車を勝たせろ!",
			"",
			(int)CLEAR_TYPE_TABLE.OTHER
		), 
		new ChallengeData(
			-1, 
			0, 
			Challenge_Data.CAMERA_Y_POS_TABLE[1], 
			"黒いエリアで止まらずに" + System.Environment.NewLine + "でか消しゴムを" + System.Environment.NewLine + "机から落とせ!",
			"",
			(int)CLEAR_TYPE_TABLE.ENEMY_DESTROY
		), 
		new ChallengeData(
			-1, 
			0, 
			Challenge_Data.CAMERA_Y_POS_TABLE[1], 
			"姫を落とされる前に" + System.Environment.NewLine + "ドラゴンを落とせ!",
			"",
			(int)CLEAR_TYPE_TABLE.TARGET_FALL
		), 
		new ChallengeData(
			2, 
			0, 
			Challenge_Data.CAMERA_Y_POS_TABLE[1], 
			"赤いエリアの上で" + System.Environment.NewLine + "止まれ!",
			"",
			(int)CLEAR_TYPE_TABLE.OTHER
		), 
		new ChallengeData(
			1, 
			38, 
			Challenge_Data.CAMERA_Y_POS_TABLE[1], 
			"箱に入れろ！",
			"",
			(int)CLEAR_TYPE_TABLE.OTHER
		), 
		new ChallengeData(
			4, 
			20, 
			Challenge_Data.CAMERA_Y_POS_TABLE[1], 
			"合計１００以上をとれ!",
			"Take 100 or more" + System.Environment.NewLine + "in total!",
			(int)CLEAR_TYPE_TABLE.GET_POINT
		), 
		new ChallengeData(
			5, 
			0, 
			Challenge_Data.CAMERA_Y_POS_TABLE[1], 
			"文房具を倒さずに" + System.Environment.NewLine + "赤いエリアまで" + System.Environment.NewLine + "たどり着け!",
			"",
			(int)CLEAR_TYPE_TABLE.OTHER
		), 
		new ChallengeData(
			6, 
			34, 
			Challenge_Data.CAMERA_Y_POS_TABLE[3], 
			"傾いている" + System.Environment.NewLine + "机を登って" + System.Environment.NewLine + "赤いエリアまで" + System.Environment.NewLine + "たどり着け!",
			"",
			(int)CLEAR_TYPE_TABLE.OTHER
		), 
		new ChallengeData(
			5, 
			36, 
			Challenge_Data.CAMERA_Y_POS_TABLE[0], 
			"本で橋をつくって" + System.Environment.NewLine + "車を赤い消しゴムまで" + System.Environment.NewLine + "進ませろ！",
			"",
			(int)CLEAR_TYPE_TABLE.OTHER
		), 
		new ChallengeData(
			-1, 
			7, 
			Challenge_Data.CAMERA_Y_POS_TABLE[4], 
			"戦闘機を撃墜しろ!",
			"",
			(int)CLEAR_TYPE_TABLE.OTHER
		), 
		new ChallengeData(
			3, 
			0, 
			Challenge_Data.CAMERA_Y_POS_TABLE[4] + 0.45f, 
			"赤い消しゴムまで" + System.Environment.NewLine + "渡りきれ!",
			"",
			(int)CLEAR_TYPE_TABLE.OTHER
		), 
		new ChallengeData(
			-1, 
			13, 
			Challenge_Data.CAMERA_Y_POS_TABLE[0], 
			"ジャンプして" + System.Environment.NewLine + "すべての車を避けろ!",
			"",
			(int)CLEAR_TYPE_TABLE.OTHER
		), 
		new ChallengeData(
			-1, 
			61, 
			Challenge_Data.CAMERA_Y_POS_TABLE[0], 
			"転がってくるボールから" + System.Environment.NewLine + "動物達を守れ!",
			"",
			(int)CLEAR_TYPE_TABLE.TIME
		), 
		new ChallengeData(
			-1, 
			37, 
			Challenge_Data.CAMERA_Y_POS_TABLE[0], 
			"２０秒間" + System.Environment.NewLine + "ボールに当たるな!",
			"",
			(int)CLEAR_TYPE_TABLE.TIME
		), 
		new ChallengeData(
			4, 
			0, 
			Challenge_Data.CAMERA_Y_POS_TABLE[4], 
			"騎士に当たらずに" + System.Environment.NewLine + "向こう側まで渡りきれ!",
			"Pass to the" + System.Environment.NewLine + "other side!",
			(int)CLEAR_TYPE_TABLE.OTHER
		), 
		new ChallengeData(
			7, 
			0, 
			Challenge_Data.CAMERA_Y_POS_TABLE[4], 
			"だるまさんがころんだで" + System.Environment.NewLine + "勝利しろ!",
			"",
			(int)CLEAR_TYPE_TABLE.OTHER
		), 
		new ChallengeData(
			1, 
			63, 
			Challenge_Data.CAMERA_Y_POS_TABLE[1], 
			"サッカーボールを" + System.Environment.NewLine + "ゴールに入れろ!",
			"Put the soccer ball" + System.Environment.NewLine + "in the goal!",
			(int)CLEAR_TYPE_TABLE.OTHER
		), 
		new ChallengeData(
			6, 
			0, 
			Challenge_Data.CAMERA_Y_POS_TABLE[1], 
			"すべての赤いエリアの" + System.Environment.NewLine + "上で止まってから" + System.Environment.NewLine + "でか消しゴムを" + System.Environment.NewLine + "机から落とせ!",
			"",
			(int)CLEAR_TYPE_TABLE.OTHER
		), 
		new ChallengeData(
			1, 
			0, 
			Challenge_Data.CAMERA_Y_POS_TABLE[1], 
			"ボールを飛ばして!" + System.Environment.NewLine + "ゴールに入れろ!",
			"",
			(int)CLEAR_TYPE_TABLE.OTHER
		), 
		new ChallengeData(
			8, 
			62, 
			Challenge_Data.CAMERA_Y_POS_TABLE[0], 
			"雪の結晶を" + System.Environment.NewLine + "すべて落とせ!",
			"",
			(int)CLEAR_TYPE_TABLE.TARGET_DESTROY
		), 
		new ChallengeData(
			1, 
			0, 
			Challenge_Data.CAMERA_Y_POS_TABLE[0], 
			"車を止めて" + System.Environment.NewLine + "赤い消しゴムを守れ!",
			"Arrive to" + System.Environment.NewLine + "the red area!",
			(int)CLEAR_TYPE_TABLE.OTHER
		), 
		new ChallengeData(
			-1, 
			0, 
			Challenge_Data.CAMERA_Y_POS_TABLE[0], 
			"５秒間" + System.Environment.NewLine + "ボールに当たるな!",
			"",
			(int)CLEAR_TYPE_TABLE.TIME
		), 
		new ChallengeData(
			1, 
			20, 
			Challenge_Data.CAMERA_Y_POS_TABLE[0], 
			"赤いエリアまで" + System.Environment.NewLine + "たどり着け!",
			"Arrive to" + System.Environment.NewLine + "the red area!",
			(int)CLEAR_TYPE_TABLE.OTHER
		), 
		new ChallengeData(
			3, 
			0, 
			Challenge_Data.CAMERA_Y_POS_TABLE[1], 
			"えんぴつを倒せ!",
			"Arrive to" + System.Environment.NewLine + "the red area!",
			(int)CLEAR_TYPE_TABLE.TARGET_FALL
		), 
		new ChallengeData(
			6, 
			0, 
			Challenge_Data.CAMERA_Y_POS_TABLE[0], 
			"赤いエリアまで" + System.Environment.NewLine + "たどり着け!",
			"Arrive to" + System.Environment.NewLine + "the red area!",
			(int)CLEAR_TYPE_TABLE.OTHER
		), 
		new ChallengeData(
			3, 
			41, 
			Challenge_Data.CAMERA_Y_POS_TABLE[0], 
			"下敷きの上から" + System.Environment.NewLine + "果物以外を" + System.Environment.NewLine + "すべてどかせ!",
			"Drop all the lemons!",
			(int)CLEAR_TYPE_TABLE.OTHER
		), 
		new ChallengeData(
			1, 
			64, 
			Challenge_Data.CAMERA_Y_POS_TABLE[0], 
			"相手より" + System.Environment.NewLine + "大きい目を出せ!",
			"Arrive to" + System.Environment.NewLine + "the red area!",
			(int)CLEAR_TYPE_TABLE.OTHER
		), 
		new ChallengeData(
			5, 
			0, 
			Challenge_Data.CAMERA_Y_POS_TABLE[0], 
			"コンパスに当てて" + System.Environment.NewLine + "円を描け!",
			"Arrive to" + System.Environment.NewLine + "the red area!",
			(int)CLEAR_TYPE_TABLE.OTHER
		), 
		new ChallengeData(
			1, 
			7, 
			Challenge_Data.CAMERA_Y_POS_TABLE[0], 
			"スティックのりを倒せ!",
			"Defeat all" + System.Environment.NewLine + "the stick paste!",
			(int)CLEAR_TYPE_TABLE.TARGET_FALL
		), 
		new ChallengeData(
			2, 
			0, 
			Challenge_Data.CAMERA_Y_POS_TABLE[0], 
			"赤い消しゴムまで" + System.Environment.NewLine + "たどり着け!",
			"Arrive to" + System.Environment.NewLine + "a red eraser!",
			(int)CLEAR_TYPE_TABLE.OTHER
		), 
		new ChallengeData(
			4, 
			0, 
			Challenge_Data.CAMERA_Y_POS_TABLE[1], 
			"赤いエリアまで" + System.Environment.NewLine + "たどり着け!",
			"Arrive to" + System.Environment.NewLine + "the red area!",
			(int)CLEAR_TYPE_TABLE.OTHER
		), 
		new ChallengeData(
			8, 
			0, 
			Challenge_Data.CAMERA_Y_POS_TABLE[1], 
			"黒にすべて変えろ!",
			"Defeat all" + System.Environment.NewLine + "the stick paste!",
			(int)CLEAR_TYPE_TABLE.OTHER
		), 
		new ChallengeData(
			1, 
			38, 
			Challenge_Data.CAMERA_Y_POS_TABLE[0], 
			"ストライクを" + System.Environment.NewLine + "決めろ!",
			"Achieve the strike!",
			(int)CLEAR_TYPE_TABLE.TARGET_FALL
		), 
		new ChallengeData(
			1, 
			0, 
			Challenge_Data.CAMERA_Y_POS_TABLE[0], 
			"パックを相手のゴールに" + System.Environment.NewLine + "入れろ!",
			"Put the soccer ball" + System.Environment.NewLine + "in the goal!",
			(int)CLEAR_TYPE_TABLE.OTHER
		), 
		new ChallengeData(
			2, 
			0, 
			Challenge_Data.CAMERA_Y_POS_TABLE[1], 
			"サッカーボールを" + System.Environment.NewLine + "ゴールに入れろ!",
			"Put the soccer ball" + System.Environment.NewLine + "in the goal!",
			(int)CLEAR_TYPE_TABLE.OTHER
		), 
		new ChallengeData(
			1, 
			0, 
			Challenge_Data.CAMERA_Y_POS_TABLE[0], 
			"ケーキが入っている" + System.Environment.NewLine + "箱に当てろ!",
			"Put the soccer ball" + System.Environment.NewLine + "in the goal!",
			(int)CLEAR_TYPE_TABLE.OTHER
		), 
		new ChallengeData(
			5, 
			22, 
			Challenge_Data.CAMERA_Y_POS_TABLE[1], 
			"赤いエリアまで" + System.Environment.NewLine + "たどり着け!",
			"Arrive to" + System.Environment.NewLine + "the red area!",
			(int)CLEAR_TYPE_TABLE.OTHER
		), 
		new ChallengeData(
			4, 
			31, 
			Challenge_Data.CAMERA_Y_POS_TABLE[1], 
			"赤いエリアまで" + System.Environment.NewLine + "たどり着け!",
			"Arrive to" + System.Environment.NewLine + "the red area!",
			(int)CLEAR_TYPE_TABLE.OTHER
		), 
		new ChallengeData(
			1, 
			21, 
			Challenge_Data.CAMERA_Y_POS_TABLE[0], 
			"姫を助けろ!",
			"Achieve the strike!",
			(int)CLEAR_TYPE_TABLE.OTHER
		), 
		new ChallengeData(
			1, 
			65, 
			Challenge_Data.CAMERA_Y_POS_TABLE[1], 
			"バスケットボールを" + System.Environment.NewLine + "箱に入れろ!",
			"Put the soccer ball" + System.Environment.NewLine + "in the goal!",
			(int)CLEAR_TYPE_TABLE.OTHER
		), 
		new ChallengeData(
			2, 
			67, 
			Challenge_Data.CAMERA_Y_POS_TABLE[0], 
			"うわばきを片付けろ!",
			"Arrive to" + System.Environment.NewLine + "the red area!",
			(int)CLEAR_TYPE_TABLE.OTHER
		), 
		new ChallengeData(
			-1, 
			66, 
			Challenge_Data.CAMERA_Y_POS_TABLE[0], 
			"すべてのゾンビを倒して" + System.Environment.NewLine + "動物達を守れ!",
			"Put the soccer ball" + System.Environment.NewLine + "in the goal!",
			(int)CLEAR_TYPE_TABLE.OTHER
		), 
		new ChallengeData(
			4, 
			31, 
			Challenge_Data.CAMERA_Y_POS_TABLE[0], 
			"障害物に当たらずに" + System.Environment.NewLine + "赤いエリアまで" + System.Environment.NewLine + "たどり着け!",
			"Put the soccer ball" + System.Environment.NewLine + "in the goal!",
			(int)CLEAR_TYPE_TABLE.OTHER
		), 
		new ChallengeData(
			8, 
			68, 
			Challenge_Data.CAMERA_Y_POS_TABLE[4], 
			"かぶとをこいのぼりまで" + System.Environment.NewLine + "とどけろ!",
			"Arrive to" + System.Environment.NewLine + "the red area!",
			(int)CLEAR_TYPE_TABLE.OTHER
		), 
		new ChallengeData(
			1, 
			7, 
			Challenge_Data.CAMERA_Y_POS_TABLE[1], 
			"赤いエリアまで" + System.Environment.NewLine + "たどり着け!",
			"Arrive to" + System.Environment.NewLine + "the red area!",
			(int)CLEAR_TYPE_TABLE.OTHER
		), 
		new ChallengeData(
			5, 
			0, 
			Challenge_Data.CAMERA_Y_POS_TABLE[1], 
			"ボールを向こう側まで" + System.Environment.NewLine + "運べ!",
			"Arrive to" + System.Environment.NewLine + "the red area!",
			(int)CLEAR_TYPE_TABLE.OTHER
		), 
		new ChallengeData(
			1, 
			69, 
			Challenge_Data.CAMERA_Y_POS_TABLE[0], 
			"缶を箱に入れろ!",
			"Go to the other side!",
			(int)CLEAR_TYPE_TABLE.OTHER
		), 
		new ChallengeData(
			1, 
			4, 
			Challenge_Data.CAMERA_Y_POS_TABLE[0], 
			"パズルを完成させろ！",
			"Defeat all" + System.Environment.NewLine + "the stick paste!",
			(int)CLEAR_TYPE_TABLE.OTHER
		), 
		new ChallengeData(
			1, 
			20, 
			Challenge_Data.CAMERA_Y_POS_TABLE[1], 
			"赤いエリアまで" + System.Environment.NewLine + "たどり着け!",
			"Arrive to" + System.Environment.NewLine + "the red area!",
			(int)CLEAR_TYPE_TABLE.OTHER
		), 
		new ChallengeData(
			6, 
			57, 
			Challenge_Data.CAMERA_Y_POS_TABLE[1], 
			"金塊をすべての箱に" + System.Environment.NewLine + "入れろ!",
			"Put the soccer ball" + System.Environment.NewLine + "in the goal!",
			(int)CLEAR_TYPE_TABLE.OTHER
		), 
		new ChallengeData(
			-1, 
			70, 
			Challenge_Data.CAMERA_Y_POS_TABLE[0], 
			"敵王将を" + System.Environment.NewLine + "机から落とせ!",
			"Arrive to" + System.Environment.NewLine + "the red area!",
			(int)CLEAR_TYPE_TABLE.ENEMY_DESTROY
		), 
		new ChallengeData(
			1, 
			7, 
			Challenge_Data.CAMERA_Y_POS_TABLE[1], 
			"曲面の道を進んで" + System.Environment.NewLine + "箱に入れろ!",
			"Go to the other side!",
			(int)CLEAR_TYPE_TABLE.OTHER
		), 
		new ChallengeData(
			-1, 
			41, 
			Challenge_Data.CAMERA_Y_POS_TABLE[1], 
			"ティラノサウルスを" + System.Environment.NewLine + "机から落とせ!",
			"Arrive to" + System.Environment.NewLine + "the red area!",
			(int)CLEAR_TYPE_TABLE.ENEMY_DESTROY
		), 
		new ChallengeData(
			1, 
			63, 
			Challenge_Data.CAMERA_Y_POS_TABLE[1], 
			"サッカーボールを" + System.Environment.NewLine + "ゴールに入れろ!",
			"Arrive to" + System.Environment.NewLine + "the red area!",
			(int)CLEAR_TYPE_TABLE.OTHER
		), 
		new ChallengeData(
			6, 
			7, 
			Challenge_Data.CAMERA_Y_POS_TABLE[1], 
			"各箱にボールを入れろ!",
			"Put the soccer ball" + System.Environment.NewLine + "in the goal!",
			(int)CLEAR_TYPE_TABLE.OTHER
		), 
		new ChallengeData(
			7, 
			71, 
			Challenge_Data.CAMERA_Y_POS_TABLE[0], 
			"ナイフとフォークを" + System.Environment.NewLine + "すべて落とせ!",
			"Defeat all" + System.Environment.NewLine + "the stick paste!",
			(int)CLEAR_TYPE_TABLE.TARGET_DESTROY
		), 
		new ChallengeData(
			3, 
			7, 
			Challenge_Data.CAMERA_Y_POS_TABLE[1], 
			"合計２０以上をとれ!",
			"Arrive to" + System.Environment.NewLine + "the red area!",
			(int)CLEAR_TYPE_TABLE.GET_POINT
		), 
		new ChallengeData(
			3, 
			22, 
			Challenge_Data.CAMERA_Y_POS_TABLE[1], 
			"下敷きで橋をつくって" + System.Environment.NewLine + "サッカーボールを" + System.Environment.NewLine + "ゴールに入れろ!",
			"Defeat all" + System.Environment.NewLine + "the stick paste!",
			(int)CLEAR_TYPE_TABLE.OTHER
		), 
		new ChallengeData(
			-1, 
			72, 
			Challenge_Data.CAMERA_Y_POS_TABLE[1], 
			"敵からの攻撃を" + System.Environment.NewLine + "すべて避けろ!",
			"Defeat all" + System.Environment.NewLine + "the stick paste!",
			(int)CLEAR_TYPE_TABLE.TARGET_DESTROY
		), 
		new ChallengeData(
			5, 
			0, 
			Challenge_Data.CAMERA_Y_POS_TABLE[0], 
			"ボールを赤いエリアまで" + System.Environment.NewLine + "運べ!",
			"Arrive to" + System.Environment.NewLine + "the red area!",
			(int)CLEAR_TYPE_TABLE.OTHER
		), 
		new ChallengeData(
			1, 
			20, 
			Challenge_Data.CAMERA_Y_POS_TABLE[1], 
			"箱にボールを" + System.Environment.NewLine + "入れろ!",
			"Defeat all" + System.Environment.NewLine + "the stick paste!",
			(int)CLEAR_TYPE_TABLE.OTHER
		), 
		new ChallengeData(
			9, 
			56, 
			Challenge_Data.CAMERA_Y_POS_TABLE[0], 
			"いちごちゃんに" + System.Environment.NewLine + "すべてのお菓子を届けろ!",
			"Defeat all" + System.Environment.NewLine + "the stick paste!",
			(int)CLEAR_TYPE_TABLE.OTHER
		), 
		new ChallengeData(
			1, 
			74, 
			Challenge_Data.CAMERA_Y_POS_TABLE[3], 
			"パスカットしろ!",
			"Defeat all" + System.Environment.NewLine + "the stick paste!",
			(int)CLEAR_TYPE_TABLE.TARGET_DESTROY
		), 
		new ChallengeData(
			7, 
			0, 
			Challenge_Data.CAMERA_Y_POS_TABLE[1], 
			"２０秒下敷きの上から" + System.Environment.NewLine + "落ちるな!",
			"Defeat all" + System.Environment.NewLine + "the stick paste!",
			(int)CLEAR_TYPE_TABLE.TIME
		), 
		new ChallengeData(
			1, 
			73, 
			Challenge_Data.CAMERA_Y_POS_TABLE[3], 
			"両方のえんぴつに入れろ!",
			"Arrive to" + System.Environment.NewLine + "the red area!",
			(int)CLEAR_TYPE_TABLE.OTHER
		), 
		new ChallengeData(
			3, 
			9, 
			Challenge_Data.CAMERA_Y_POS_TABLE[0], 
			"すべてのおやつを食べろ!",
			"Arrive to" + System.Environment.NewLine + "the red area!",
			(int)CLEAR_TYPE_TABLE.ALL_DELETE
		), 
		new ChallengeData(
			8, 
			52, 
			Challenge_Data.CAMERA_Y_POS_TABLE[1], 
			"矢印に沿って" + System.Environment.NewLine + "すべてのコーンを避けて" + System.Environment.NewLine + "赤いエリアにたどり着け!",
			"Defeat all" + System.Environment.NewLine + "the stick paste!",
			(int)CLEAR_TYPE_TABLE.OTHER
		), 
		new ChallengeData(
			6, 
			0, 
			Challenge_Data.CAMERA_Y_POS_TABLE[2], 
			"いちごちゃんに" + System.Environment.NewLine + "ハートを届けろ!",
			"Defeat all" + System.Environment.NewLine + "the stick paste!",
			(int)CLEAR_TYPE_TABLE.OTHER
		), 
		new ChallengeData(
			1, 
			11, 
			Challenge_Data.CAMERA_Y_POS_TABLE[0], 
			"分度器の上に乗れ!",
			"Go to the other side!",
			(int)CLEAR_TYPE_TABLE.OTHER
		), 
		new ChallengeData(
			3, 
			4, 
			Challenge_Data.CAMERA_Y_POS_TABLE[3], 
			"ドラゴンから" + System.Environment.NewLine + "動物たちを守れ!",
			"",
			(int)CLEAR_TYPE_TABLE.OTHER
		), 
		new ChallengeData(
			9, 
			7, 
			Challenge_Data.CAMERA_Y_POS_TABLE[1], 
			"白いかごに３つ入れろ!",
			"Pay the basket three!",
			(int)CLEAR_TYPE_TABLE.OTHER
		), 
		new ChallengeData(
			-1, 
			54, 
			Challenge_Data.CAMERA_Y_POS_TABLE[1], 
			"騎士に見つかることなく" + System.Environment.NewLine + "城から脱出しろ!",
			"",
			(int)CLEAR_TYPE_TABLE.OTHER
		), 
		new ChallengeData(
			-1, 
			0, 
			Challenge_Data.CAMERA_Y_POS_TABLE[2], 
			"最後まで生き残れ!",
			"Put the soccer ball" + System.Environment.NewLine + "in the goal!",
			(int)CLEAR_TYPE_TABLE.OTHER
		)
		#endregion
	};
	#endregion

	// 報酬消しゴム名 (日本語, 英語)
	public static readonly string[,] REWARD_ERASER_NAME = new string[,]{
		{"カエル",				"Frog"},
		{"アヒル",				"Duck"},
		{"ラーメン",			"Chinese noodles"},
		{"弁当箱",				"Lunch box"},
		{"三毛猫",				"Cat"},
		{"柴犬",				"Dog"},
		{"缶ジュース",			"Canned juice"},
		{"サットチップス",		"SAT Chips"},
		{"ガラケー",			"Feature phone"},
		{"スマホ",				"Smartphone"},
		{"ピラミッド",			"Pyramids"},
		{"スフィンクス",		"Sphinx"},
		{"定規",				"Ruler"},
		{"棒人間",				"Stick human"},
		{"生肉",				"Fresh meat"},
		{"ステーキ",			"Steak"},
		{"跳び箱",				"Vaulting box"},
		{"マット",				"Mat"},
		{"ロブスター",			"lobster"},
		{"セカマワ",			"World Spin"},
		{"フォーク",			""},
		{"ナイフ",				""},
		{"コイ",				""},
		{"金塊",				""},
		{"大剣バルムンク",		""},
		{"ローストチキン",		""},
		{"うちわ",				""},
		{"F1カー",				""},
		{"クルーズ船",			""},
		{"ゴルフカート",		""},
		{"イナズマン",			""},
		{"人体模型",			""},
		{"ヘリコプター",		""},
		{"バット",				""},
		{"盾",					""},
		{"戦車",				""},
		{"サッカー少年",		""},
		{"フライパン",			""},
		{"卓球ラケット",		""},
		{"ボウリングのピン",	""},
		{"ゾンビ",				""},
		{"ジープ",				""},
		{"王将",				""},
		{"かき氷",				""},
		{"バスケユニフォーム",	""},
		{"？？？",				""},
		{"？？？",				""},
		{"？？？",				""},
		{"？？？",				""},
	};

	// コラボステージ番号
	public static readonly int CB_COLLABO_STAGE_NO = 147;

	// Clear条件テーブル
	public enum CLEAR_TYPE_TABLE{
		/// <summary>
		/// OTHER is fixed at 0 and the rest follow by position up to TIME = 11. Rows cast members
		/// at compile time, so they follow any renumbering, but an integer saved elsewhere or
		/// compared as a literal would keep the old meaning. Add new conditions at the end.
		/// </summary>
		OTHER = 0,											// Clear条件：その他
		/// <summary>
		/// Value 1.
		/// </summary>
		TARGET_IN,											// Clear条件：ターゲット当てる
		/// <summary>
		/// Value 2, the same int as ClearType.TARGET_FALL, so the two must not be compared across
		/// enums.
		/// </summary>
		TARGET_DESTROY,										// Clear条件：ターゲットを弾かせる
		TARGET_FALL,										// Clear条件：ターゲットを落とす
		/// <summary>
		/// Value 4; rows using it include the pencil-case and butterfly stages.
		/// </summary>
		TARGET_FALL_OUT,									// Clear条件：ターゲットを落とさない
		/// <summary>
		/// Value 5; rows using it carry a point target in their text, 100 in some rows and 20 in
		/// one.
		/// </summary>
		GET_POINT,											// Clear条件：ポイント獲得
		/// <summary>
		/// Value 6.
		/// </summary>
		TARGET_ROT,											// Clear条件：回転
		/// <summary>
		/// Value 7.
		/// </summary>
		ALL_DELETE,											// Clear条件：全消去
		/// <summary>
		/// Value 8.
		/// </summary>
		BASKET_GATHER,										// Clear条件：バスケットゴール
		/// <summary>
		/// Value 9; the identifier is spelled SHOOT_EXHAUTIVELY and must be used exactly like that.
		/// </summary>
		SHOOT_EXHAUTIVELY,									// Clear条件：連続シュート
		/// <summary>
		/// Value 10; many rows with a -1 stock use this condition, but not all of them.
		/// </summary>
		ENEMY_DESTROY,										// Clear条件：敵を落とす
		/// <summary>
		/// Value 11, the last member; rows with this condition include the 30-second and 20-second
		/// survival stages.
		/// </summary>
		TIME,												// Clear条件：時間
	}

	/// <summary>
	/// Values by position are STOCK 0, LIMIT_TIME 1 and STOCK_AND_LIMIT_TIME 2. ChallengeData has
	/// no field of this type, so no play type is stored per stage in mChallengeData.
	/// </summary>
	public enum PlayType{
		STOCK,
		LIMIT_TIME,
		STOCK_AND_LIMIT_TIME
	}

	// Challenge関連
	static private readonly string 	PREF_CHALLENGE_CLEAR_DATA = "PREF_CHALLENGE_CLEAR_DATA";

	// 一番チャレンジで使う消しゴムの性能
	static private PuckStatus[]		mPuckStatusChallenge = {
		new PuckStatus(150.0f,	0.100f,	 50.0f, 1,   0, 150.0f, true, 0),		// 00	まぐろ消しゴム
		new PuckStatus(150.0f,	0.100f,	 50.0f, 1,   0, 150.0f, true, 0),		// 01	チャーハン消しゴム
		new PuckStatus(120.0f,	0.100f,	 20.0f, 1,  17, 70.0f,  false, 0),		// 02	ラグビーボール消しゴム
		new PuckStatus(150.0f,	0.100f,	 50.0f, 1,   0, 150.0f, true, 0),		// 03	サッカーボール消しゴム
		new PuckStatus(150.0f,	0.100f,	 40.0f, 1,   7, 140.0f, true, 0),		// 04	おにぎり消しゴム
		new PuckStatus(150.0f,	0.100f,	 50.0f, 1,   1, 150.0f, true, 0),		// 05	T字定規
		new PuckStatus(130.0f,	0.100f,	 30.0f, 1,   6, 100.0f, false, 0),		// 06	車消しゴム
		new PuckStatus(200.0f,	0.090f,	 50.0f, 1,   0, 150.0f, true, 0),		// 07	ヨーヨー消しゴム
		new PuckStatus(200.0f,	0.090f,	 50.0f, 1,   0, 150.0f, true, 0),		// 08	サッカーボール消しゴム改1
		new PuckStatus(130.0f,	0.200f,	 25.0f, 1,  39, 90.0f,  true, 0),		// 09	スティックのり
		new PuckStatus(120.0f,	0.250f,	 20.0f, 1,  18, 80.0f,  true, 0),		// 10	ロングドーナツ消しゴム
		new PuckStatus(100.0f,	0.200f,	 40.0f, 1,  25, 90.0f,  true, 0),		// 11	障害物１(T型ブロック)
		new PuckStatus(110.0f,	0.300f,	 25.0f, 1,  30, 90.0f,  true, 0),		// 12	障害物２(Hブロック)
		new PuckStatus(140.0f,	0.200f,	 40.0f, 1,  38, 90.0f,  true, 0),		// 13	チェイン消し
		new PuckStatus(150.0f,	0.100f,	 40.0f, 1,   7, 140.0f, true, 0),		// 14	おにぎり消しゴム
		new PuckStatus(150.0f,	0.100f,	 30.0f, 1,  21, 100.0f,  true, 0),		// 15	ラーメン
		new PuckStatus(150.0f,	0.100f,	 40.0f, 1,   7, 140.0f,  true, 0),		// 16	おにぎり消しゴム
		new PuckStatus(150.0f,	0.100f,	 50.0f, 1,   0, 150.0f, true, 0),		// 17	サッカーボール消しゴム
		new PuckStatus(140.0f,	0.200f,	 25.0f, 1,  57, 90.0f,  true, 0),		// 18	縦障害物１
		new PuckStatus(140.0f,	0.250f,	 50.0f, 1,  49, 120.0f, true, 0),		// 19	火消しマット
		new PuckStatus(150.0f,	0.075f,	 50.0f, 1,   0, 150.0f, true, 0),		// 20	カエル消しゴム
		new PuckStatus(140.0f,	0.320f,	 40.0f, 1,  70, 120.0f, true, 0),		// 21	丸棒消し障害物３
		new PuckStatus(150.0f,	0.100f,	 50.0f, 1,   0, 150.0f, true, 0),		// 22	サッカーボール消しゴム
		new PuckStatus(150.0f,	0.100f,	 30.0f, 1,  23, 100.0f, true, 0),		// 23	ラーメン消しゴム
		new PuckStatus(150.0f,	0.100f,	 40.0f, 1,  55, 90.0f,  true, 0),		// 24	ヨット人型障害物
		new PuckStatus(140.0f,	0.200f,	 40.0f, 1,  87, 90.0f,  true, 0),		// 25	ミカン消しゴム
		new PuckStatus(130.0f,	0.100f,	 30.0f, 1,   6, 100.0f, false, 0),		// 26	車消しゴム
		new PuckStatus(150.0f,	0.100f,	 30.0f, 1,  21, 100.0f,  true, 0),		// 27	ラーメン消しゴム
		new PuckStatus(140.0f,	0.200f,	 40.0f, 1,  85, 120.0f, true, 0),		// 28	定規消し障害物１
		new PuckStatus(155.0f,	0.100f,	 50.0f, 1,  56, 100.0f, true, 0),		// 29	バスケットボール消しゴム
		new PuckStatus(150.0f,	0.100f,	 40.0f, 1,  36, 90.0f,  true, 0),		// 30	寿司消し障害物1
		new PuckStatus(150.0f,	0.200f,	 40.0f, 1,  50, 130.0f, true, 0),		// 31	箱型障害物１
		new PuckStatus(110.0f,	0.200f,	 30.0f, 1,  35, 80.0f,  true, 0),		// 32	ハート消しゴム
		new PuckStatus(150.0f,	0.130f,	40.0f, 1,  109, 90.0f,  true, 0),		// 33	指輪消しゴム
		new PuckStatus(150.0f,	0.100f,	50.0f, 1,  0, 150.0f, true, 0),			// 34	マカロン消しゴム
		new PuckStatus(120.0f,	0.360f,	20.0f, 1,  17, 70.0f,  false, 0),		// 35	潰れたラグビーボール消しゴム
		new PuckStatus(147.0f,	0.150f,	42.0f, 1,  120, 90.0f, true, 0),		// 36	細長いマシュマロ消し
		new PuckStatus(150.0f,	0.170f,	40.0f, 1,  107, 90.0f, true, 0),		// 37	三角パズル消しゴム
		new PuckStatus(150.0f,	0.200f,	50.0f, 1,  0, 100.0f, true, 0),			// 38	ライム消し
		new PuckStatus(110.0f,	0.300f,	 25.0f, 1,  30, 90.0f,  true, 0),		// 39	障害物１
		new PuckStatus(150.0f,	0.100f,	 30.0f, 1,  21, 100.0f,  true, 0),		// 40	ラーメン消しゴム
		new PuckStatus(150.0f,	0.200f,	 34.0f, 1,  136, 90.0f,  true, 0),		// 41	えんぴつ消しゴム
		new PuckStatus(150.0f,	1.000f,	 34.0f, 1,  136, 90.0f,  true, 0),		// 42	えんぴつ消しゴム
		new PuckStatus(150.0f,	0.180f,	 40.0f, 1,  96, 90.0f,  true, 0),		// 43	アルファベット消し
		new PuckStatus(130.0f,	0.140f,	 40.0f, 1,  80, 90.0f,  true, 0),		// 44	消しゴム
		new PuckStatus(135.0f,	0.120f,	 40.0f, 1,  61, 120.0f, true, 0),		// 45	とんがり消しゴム
		new PuckStatus(150.0f,	0.150f,	 50.0f, 1,  0, 150.0f, true, 0),			// 46	サッカーボール消しゴム
		new PuckStatus(153.0f,	0.230f,	 40.0f, 1,  146, 90.0f, true, 0),		// 47	髭消しゴム
		new PuckStatus(140.0f,	0.170f,	40.0f, 1,  83, 90.0f,  true, 0),		// 48	とげとげ消しゴム
		new PuckStatus(150.0f,	0.120f,	40.0f, 1,  86, 90.0f,  true, 0),		// 49	消しゴム
		new PuckStatus(150.0f,	0.150f,	40.0f, 1,  37, 90.0f,  true, 0),		// 50	アイスクリーム消しゴム
		new PuckStatus(90.0f,	0.250f,	30.0f, 1,  5, 90.0f,  true, 0),			// 51	Tの字の障害物
		new PuckStatus(150.0f,	0.180f,	35.0f, 1,  149, 90.0f,  true, 0),		// 52	アルファベット消し「A」
		new PuckStatus(140.0f,	0.220f,	 40.0f, 1,  71, 120.0f, true, 0),		// 53	ソーセージ消しゴム
		new PuckStatus(140.0f,	0.220f,	 40.0f, 1,  72, 120.0f, true, 0),		// 54	ソーセージ消しゴム
		new PuckStatus(140.0f,	0.220f,	 40.0f, 1,  73, 120.0f, true, 0),		// 55	ソーセージ消しゴム
		new PuckStatus(150.0f,	0.180f,	35.0f, 1,  153, 90.0f,  true, 0),		// 56	アルファベット消し「H」
		new PuckStatus(140.0f,	0.150f,	 40.0f, 1,  58, 80.0f,  true, 0),		// 57	バナナ障害物
		new PuckStatus(150.0f,	0.500f,	10.0f, 1, 0, 150.0f, true, 0),			// 58	ライトゴール
		new PuckStatus(150.0f,	0.170f,	45.0f, 1,  108, 90.0f,  true, 0),		// 59	文房具型かご消しゴム
		new PuckStatus(150.0f,	0.180f,	35.0f, 1,  166, 90.0f,  true, 0),		// 60	０消しゴム
		new PuckStatus(150.0f,	0.180f,	35.0f, 1,  164, 90.0f,  true, 0),		// 61	回転消しゴム
		new PuckStatus(150.0f,	0.140f,	40.0f, 1,  123, 90.0f,  true, 1000),		// 62	ぴょんぴょん消しゴム
		new PuckStatus(150.0f,	0.180f,	35.0f, 1,  170, 90.0f,  true, 0),		// 63	くずれそうな消しゴム
		new PuckStatus(120.0f,	0.090f,	 50.0f, 1,   0, 150.0f, true, 0),		// 64	ボタン２９６
		new PuckStatus(150.0f,	0.100f,	 50.0f, 1,   3, 150.0f, true, 0),		// 65	ボタン１
		new PuckStatus(150.0f,	0.500f,	10.0f, 1, 0, 150.0f, true, 0),			// 66	ケーキ消しゴム
		new PuckStatus(150.0f,	0.180f,	35.0f, 1,  167, 90.0f,  true, 0),		// 67	ドア消しゴム２
		new PuckStatus(130.0f,	0.200f,	 40.0f, 1,  76, 80.0f,  true, 1000),		// 68	いかだ消しゴム
		new PuckStatus(130.0f,	0.200f,	 30.0f, 1,  12, 100.0f,  true, 0),		// 69	Ｆ１消しゴム
		new PuckStatus(150.0f,	0.200f,	 35.0f, 1,  175, 90.0f,  true, 0),		// 70	アルファベット消し
		new PuckStatus(147.0f,	0.150f,	40.0f, 1,  101, 120.0f, true, 0),		// 71	レース消しゴム 
		new PuckStatus(150.0f,	0.180f,	35.0f, 1,  174, 90.0f,  true, 0),		// 72	マジックキューブ消しゴム２
		new PuckStatus(145.0f,	0.170f,	45.0f, 1,  66, 80.0f,  true, 0),		// 73	クッキー障害物
		new PuckStatus(150.0f,	0.180f,	35.0f, 1,  178, 90.0f,  true, 0),		// 74	お弁当消しゴム３	
	};

	#region TAG_CHECK
	/// <summary>
	/// The null test comes before .tag because reading a property through a null reference throws.
	/// Unity's overloaded == also treats destroyed objects as null, so a destroyed GameObject
	/// returns false here instead of raising MissingReferenceException.
	/// </summary>
	public static bool CheckTagTarget(GameObject _obj)
	{
		if(_obj == null){
			return false;
		}
		// GameObject.tag returns the tag string and == compares ordinally, so an object tagged
		// "targetobj" would not match TAG_TARGET.
		return _obj.tag == TAG_TARGET;
	}

	/// <summary>
	/// Same guard-then-compare pattern as CheckTagTarget, against TAG_OBJECT.
	/// </summary>
	public static bool CheckTagObject(GameObject _obj)
	{
		// A null or destroyed object gives false, so callers can pass collision partners without
		// checking them first.
		if(_obj == null){
			return false;
		}
		// An untagged object carries Unity's default "Untagged" string, which does not equal
		// TAG_OBJECT, so it returns false.
		return _obj.tag == TAG_OBJECT;
	}

	/// <summary>
	/// Same pattern against TAG_PLAYER.
	/// </summary>
	public static bool CheckTagPlayer(GameObject _obj)
	{
		if(_obj == null){
			return false;
		}
		// An exact match is required; an object carrying any other tag, including TAG_ENEMY,
		// returns false.
		return _obj.tag == TAG_PLAYER;
	}

	/// <summary>
	/// Same pattern against TAG_ENEMY. The four helpers are independent, and an object carries
	/// exactly one tag, so at most one of them returns true for a given object.
	/// </summary>
	public static bool CheckTagEnemy(GameObject _obj)
	{
		if(_obj == null){
			return false;
		}
		return _obj.tag == TAG_ENEMY;
	}
	#endregion

	// チャレンジ解放状態
	public static bool IsUnlockChallenge(ChallengeType _type, int _areaNo)
	{
		// Returns true only when the stored int is exactly 1, and a missing key reads as the
		// default 0, so every area starts locked. The key is built from the area number alone and
		// _type does not enter it. An area unlocked under one ChallengeType therefore reads as
		// unlocked under every other. For example, area 4 reads "PREF_UNLOCK_CHALLENGE4" for any
		// type.
		return PlayerPrefs.GetInt(PREF_UNLOCK_CHALLENGE + _areaNo, 0) == 1;
	}

	public static void UnlockChallenge(ChallengeType _type, int _areaNo)
	{
		// Writes 1, the only value IsUnlockChallenge treats as unlocked. No method in this class
		// writes it back to 0, so an unlock stays until PlayerPrefs is cleared. As with the read,
		// _type does not enter the key.
		PlayerPrefs.SetInt(PREF_UNLOCK_CHALLENGE + _areaNo, 1);
		// PlayerPrefs.Save writes to disk at once, so the unlock survives a crash or forced quit
		// before Unity's own save on exit. The cost is a disk write on every call.
		PlayerPrefs.Save();
	}

	// 選択中エリア番号
	public static void SetSelectChallengeAreaNo(int _no)
	{
		// Kept only in the static field, not in PlayerPrefs, so it goes back to 0 when the app
		// restarts, unlike the selected challenge number, which is saved. No range check is made,
		// and the field is public, so code can also assign it without this setter.
		selectChallengeAreaNo = _no;
	}

	public static int GetSelectChallengeAreaNo()
	{
		// Reads the same public static field the setter writes, so a direct assignment made
		// elsewhere shows up here too.
		return selectChallengeAreaNo;
	}

	// 選択中番号
	public static void SetSelectChallengeNo(int _no)
	{
		// Stored under a single fixed key, so only the latest selection is kept. The value is
		// saved as given, with no range check.
		PlayerPrefs.SetInt(PREF_SELECT_CHALLENGE_NO, _no);
		// Saved at once, so the selection outlives a restart, unlike the area number.
		PlayerPrefs.Save();
	}

	public static int GetSelectChallengeNo()
	{
		// Returns 0 when nothing has been saved yet, so a fresh install starts on number 0.
		return PlayerPrefs.GetInt(PREF_SELECT_CHALLENGE_NO, 0);
	}

	public static void SetChallengeType(ChallengeType _type)
	{
		// Sets the type that GetChallengeClearNum and IsAllClear read. It is not saved, so after a
		// restart it is SINGLE again, the field's initial value. Call this before those helpers
		// when reading party-mode progress.
		challengeType = _type;
	}

	public static ChallengeType GetChallengeTye()
	{
		// GetChallengeClearNum and IsAllClear use this to choose the key family in place of a type
		// parameter, so their results follow the last SetChallengeType call.
		return challengeType;
	}

	public static bool CheckChallengeType(ChallengeType _type)
	{
		// Plain equality against the static field. It reflects only the last SetChallengeType
		// call, or SINGLE if there has been none since startup.
		return challengeType == _type;
	}

	// クリアデータ
	public static bool GetChallengeClearData(ChallengeType _type, int _no)
	{
		// The key is the prefix plus the stage slot (area * CHALLENGE_ONESET_NUM + stage), e.g.
		// single slot 12 reads "PREF_CHALLENGE_CLEAR_DATA12"; a party type puts itself before the
		// slot, e.g. "PREF_CHALLENGE_CLEAR_DATAPARTY_MODE_COOP_9". A slot that was never written
		// counts as not cleared.
		return PlayerPrefs.GetInt(PREF_CHALLENGE_CLEAR_DATA + (_type == ChallengeType.SINGLE ? "" : _type + "_") + _no, 0) == 1;
	}

	/// <summary>
	/// Each slot costs one PlayerPrefs lookup, so a call makes 270 reads. With no clears saved, it
	/// returns 0.
	/// </summary>
	public static int GetChallengeClearNum(ChallengeType _type = ChallengeType.SINGLE)
	{
		// Starts at 0 and only increases, so the result lies between 0 and 270.
		int clearNum = 0;
		// Counts slots 0 to 269 (6 * 45). Slots outside that range are not counted even if the
		// stage table is longer. The _type parameter is not used; the current challengeType is
		// passed on.
		for(int i = 0; i < CHALLENGE_ONESET_NUM * CHALLENGE_SET_NUM; i++){
			// With challengeType set to PARTY_MODE_COOP, the loop reads
			// "PREF_CHALLENGE_CLEAR_DATAPARTY_MODE_COOP_0" through
			// "PREF_CHALLENGE_CLEAR_DATAPARTY_MODE_COOP_269", so single-player clears of the same
			// slots are not counted then.
			if(GetChallengeClearData(GetChallengeTye(), i)){
				// A slot counts only when its stored value is exactly 1, so a flag reset by
				// SetChallengeClearData with false drops out of the total.
				clearNum++;
			}
		}
		return clearNum;
	}

	public static void SetChallengeClearData(ChallengeType _type, int _no, bool _clear)
	{
		// Builds the same key as GetChallengeClearData, so the type and slot passed here must
		// match the later reads. Passing false writes 0, which reads back as not cleared, just
		// like a slot never written; the key itself stays. For example,
		// SetChallengeClearData(SINGLE, 14, true) writes 1 under "PREF_CHALLENGE_CLEAR_DATA14".
		PlayerPrefs.SetInt(PREF_CHALLENGE_CLEAR_DATA + (_type == ChallengeType.SINGLE ? "" : _type + "_") + _no, _clear ? 1 : 0);
		// Saved immediately, like the unlock flag, so a clear is not lost if the app stops before
		// Unity's exit save.
		PlayerPrefs.Save();
	}

	// エリア内すべてクリア済みか
	public static bool IsAllClear(int _areaNo)
	{
		// Walks the six slots of the area in order, from _areaNo * CHALLENGE_ONESET_NUM to that
		// plus 5; for area 3 that is slots 18 to 23.
		for(int i = 0; i < CHALLENGE_ONESET_NUM; i++){
			// Uses the current challengeType rather than a parameter, so clears written with a
			// different type are invisible until SetChallengeType matches. A negative area number
			// makes negative slots, for example area -1 gives -6 to -1, and those keys read as 0
			// unless something wrote them.
			if(!GetChallengeClearData(GetChallengeTye(), _areaNo * CHALLENGE_ONESET_NUM + i)){
				// Returns at the first slot not read as cleared, so later slots are skipped; the
				// answer is the same as checking all six.
				return false;
			}
		}
		// Reached only when all six slots of the area read 1.
		return true;
	}

	/// <summary>
	/// Indexes mPuckStatusChallenge, which holds 75 PuckStatus entries at positions 0 to 74, each
	/// built from eight positional arguments. Only entries 62 and 68 give a non-zero last argument,
	/// 1000; every other entry passes 0 there.
	/// </summary>
	public static PuckStatus GetPuckStatusChallenge(int _no = -1)
	{
		// The array is indexed directly, so any _no outside 0 to 74 throws
		// IndexOutOfRangeException. Eraser numbers taken from mChallengeData rows span 0 to 74 and
		// stay within that range.
		return mPuckStatusChallenge[_no];
	}
}
