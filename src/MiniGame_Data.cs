/*
 * Holds the static tables that describe each mini game. The row picked by
 * Scene_MiniGame.GetSelectMiniGameNo() gives a stock count, an eraser number, a camera Y position,
 * Japanese and English instructions and a clear type. The eraser number is an ERASER_TYPE ordinal:
 * GetPuckStatusMiniGame uses it to pick a PuckStatus row, and MiniGame_MiniGameManager uses it to
 * pick a player prefab. Camera positions mostly come from a small table indexed by
 * CAMERA_Y_POS_TYPE ordinals, sometimes with an offset added. Every table is static, built once
 * when the class is first used, and shared by all callers.
 */
using UnityEngine;

public class MiniGame_Data : MonoBehaviour
{
	/// <summary>
	/// One row per mini game; the constructor only copies its arguments into public fields, which
	/// callers read through the array index.
	/// </summary>
	public struct MiniGameData
	{
		public int mStockNum;
		/// <summary>
		/// An ERASER_TYPE ordinal stored as int; it indexes mPuckStatusMiniGame here and
		/// mPlayerPref in MiniGame_MiniGameManager, so both arrays must follow the enum order.
		/// </summary>
		public int mUseEraserNo;
		/// <summary>
		/// Camera Y value: a CAMERA_Y_POS_TABLE entry, such an entry plus an offset, or a literal
		/// such as -3.65f.
		/// </summary>
		public float mCameraPos;
		/// <summary>
		/// Multi-line instructions join their lines with System.Environment.NewLine.
		/// </summary>
		public string mExplanationJPN;
		public string mExplanationEN;
		/// <summary>
		/// A CLEAR_TYPE_TABLE ordinal stored as int, where OTHER is 0 and HOMERUN_ERASER is 1.
		/// </summary>
		public int mClearType;
		public MiniGameData( int _stockNum, int _useEraserNo, float _cameraPos, string _explanationJpn, string _explanationEn, int _clearType )
		{
			mStockNum = _stockNum;
			mUseEraserNo = _useEraserNo;
			mCameraPos = _cameraPos;
			mExplanationJPN = _explanationJpn;
			mExplanationEN = _explanationEn;
			mClearType = _clearType;
		}
	}
	/// <summary>
	/// Ordinals index CAMERA_Y_POS_TABLE, so the enum and the table must keep the same order and
	/// length: DESK_TWO is 1 and reads -2.4f, and DESK_TWO_PLUS is 3 and reads -1.9f.
	/// </summary>
	private enum CAMERA_Y_POS_TYPE
	{
		DESK_ONE,
		DESK_TWO,
		DESK_ONE_PLUS,
		DESK_TWO_PLUS,
	};
	/// <summary>
	/// Inserting or reordering members shifts every stored mUseEraserNo and changes which puck row
	/// and player prefab each game gets; NORMAL is 1 and SOCCER_BALL is 4.
	/// </summary>
	private enum ERASER_TYPE
	{
		HOMERUN_ERASER,
		NORMAL,
		LEMON,
		DONUT,
		SOCCER_BALL,
		HAMMER,
		CAR,
		CAKE,
		GOLF_BALL,
		RUGBY_BALL,
		DUCK,
		MACARON,
		LEMON_SKEWER,
		BASKET,
		FROG,
	};
	/// <summary>
	/// Public so other classes can compare values against the ints that the rows store in
	/// mClearType.
	/// </summary>
	public enum CLEAR_TYPE_TABLE
	{
		OTHER,
		HOMERUN_ERASER,
		TARGET_IN,
		TARGET_DESTROY,
		TARGET_FALL,
		TARGET_FALL_OUT,
		GET_POINT,
		TARGET_ROT,
		ALL_DELETE,
	};

	public static readonly int MINIGAME_ONESET_NUM = 6;
	/// <summary>
	/// Must stay above mMiniGameData. Static field initializers run in text order, so a table
	/// declared later would still be null when the rows read it, and the type initializer would
	/// throw.
	/// </summary>
	private static readonly float[] CAMERA_Y_POS_TABLE = { - 3.9f, - 2.4f, - 3.3f, - 1.9f  };
	/// <summary>
	/// Row n is the PuckStatus for ERASER_TYPE ordinal n, and each row is built with
	/// PUCK_TYPE.ERASER as its last argument.
	/// </summary>
	private static PuckStatus[] mPuckStatusMiniGame = new PuckStatus[]
	{
		new PuckStatus( 150f  , 0.1f   , 50f  , 1   , 0 , 150f , true , (int)MiniGame_PuckManager.PUCK_TYPE.ERASER ) ,
		new PuckStatus( 150f  , 0.1f   , 50f  , 1   , 0 , 150f , true , (int)MiniGame_PuckManager.PUCK_TYPE.ERASER ) ,
		new PuckStatus( 120f  , 0.1f   , 20f  , 1   , 17 , 70f , false , (int)MiniGame_PuckManager.PUCK_TYPE.ERASER ) ,
		new PuckStatus( 150f  , 0.1f   , 50f  , 1   , 0 , 150f , true , (int)MiniGame_PuckManager.PUCK_TYPE.ERASER ) ,
		new PuckStatus( 150f  , 0.1f   , 40f  , 1   , 7 , 140f , true , (int)MiniGame_PuckManager.PUCK_TYPE.ERASER ) ,
		new PuckStatus( 150f  , 0.1f   , 50f  , 1   , 1 , 150f , true , (int)MiniGame_PuckManager.PUCK_TYPE.ERASER ) ,
		new PuckStatus( 130f  , 0.1f   , 30f  , 1   , 6 , 100f , false , (int)MiniGame_PuckManager.PUCK_TYPE.ERASER ) ,
		new PuckStatus( 200f  , 0.09f  , 50f  , 1   , 0 , 150f , true , (int)MiniGame_PuckManager.PUCK_TYPE.ERASER ) ,
		new PuckStatus( 200f  , 0.09f  , 50f  , 1   , 0 , 150f , true , (int)MiniGame_PuckManager.PUCK_TYPE.ERASER ) ,
		new PuckStatus( 130f  , 0.2f   , 25f  , 1   , 39 , 90f , true , (int)MiniGame_PuckManager.PUCK_TYPE.ERASER ) ,
		new PuckStatus( 120f  , 0.25f  , 20f  , 1   , 18 , 80f , true , (int)MiniGame_PuckManager.PUCK_TYPE.ERASER ) ,
		new PuckStatus( 100f  , 0.2f   , 40f  , 1   , 25 , 90f , true , (int)MiniGame_PuckManager.PUCK_TYPE.ERASER ) ,
		new PuckStatus( 110f  , 0.3f   , 25f  , 1   , 30 , 90f , true , (int)MiniGame_PuckManager.PUCK_TYPE.ERASER ) ,
		new PuckStatus( 140f  , 0.2f   , 40f  , 1   , 38 , 90f , true , (int)MiniGame_PuckManager.PUCK_TYPE.ERASER ) ,
	};

	/// <summary>
	/// Indexed by the selected mini game number, which MiniGame_MiniGameManager also uses to index
	/// mStagePref, so rows and stage prefabs must stay in the same order. For example, row 4 uses
	/// DESK_TWO for a camera Y of -2.4f, and the DUCK row gets DESK_ONE + 0.5f = -3.4f.
	/// </summary>
	public static MiniGameData[] mMiniGameData = 
	{
		new MiniGameData( 1 , (int)ERASER_TYPE.HOMERUN_ERASER , 0f 	, 	"えんぴつを倒せ!" ,
			"Knock over a pencil!" , (int)CLEAR_TYPE_TABLE.HOMERUN_ERASER ),
		new MiniGameData( 1 , (int)ERASER_TYPE.SOCCER_BALL , CAMERA_Y_POS_TABLE[ (int)CAMERA_Y_POS_TYPE.DESK_ONE ] ,
			"サッカーボールを" + System.Environment.NewLine + "ゴールに入れろ!" ,
			"Put a soccer ball" + System.Environment.NewLine + "in a goal!" , (int)CLEAR_TYPE_TABLE.OTHER ),
		new MiniGameData( 3 , (int)ERASER_TYPE.NORMAL , CAMERA_Y_POS_TABLE[ (int)CAMERA_Y_POS_TYPE.DESK_ONE_PLUS ] ,
			"えんぴつを" + System.Environment.NewLine + "すべて倒せ!" ,
			"Knock over all" + System.Environment.NewLine + "the pencil!" , (int)CLEAR_TYPE_TABLE.TARGET_FALL ),
		new MiniGameData( 1 , (int)ERASER_TYPE.CAKE , CAMERA_Y_POS_TABLE[ (int)CAMERA_Y_POS_TYPE.DESK_ONE ] ,
			"ホールケーキを" + System.Environment.NewLine + "完成させろ!" ,
			"Complete a" + System.Environment.NewLine + "hall cake!" , (int)CLEAR_TYPE_TABLE.OTHER ),
		new MiniGameData( 1 , (int)ERASER_TYPE.NORMAL , CAMERA_Y_POS_TABLE[ (int)CAMERA_Y_POS_TYPE.DESK_TWO ] ,
			"ストライクを" + System.Environment.NewLine + "決めろ!" ,
			"Achieve a strike!" , (int)CLEAR_TYPE_TABLE.TARGET_FALL ),
		new MiniGameData( 8 , (int)ERASER_TYPE.NORMAL , CAMERA_Y_POS_TABLE[ (int)CAMERA_Y_POS_TYPE.DESK_ONE ] ,
			"レモンをすべて" + System.Environment.NewLine + "落とせ!" ,
			"Drop all the lemons!" , (int)CLEAR_TYPE_TABLE.TARGET_DESTROY ),
		new MiniGameData( 1 , (int)ERASER_TYPE.NORMAL , -3f ,
			"ケーキを落とせ!" ,
			"Drop a cake!" , (int)CLEAR_TYPE_TABLE.TARGET_FALL ),
		new MiniGameData( 1 , (int)ERASER_TYPE.LEMON , CAMERA_Y_POS_TABLE[ (int)CAMERA_Y_POS_TYPE.DESK_TWO_PLUS ] ,
			"向こう側まで" + System.Environment.NewLine + "渡りきれ!" ,
			"Pass to the" + System.Environment.NewLine + "other side!" , (int)CLEAR_TYPE_TABLE.OTHER ),
		new MiniGameData( 1 , (int)ERASER_TYPE.SOCCER_BALL , -1.5f ,
			"向こう側まで" + System.Environment.NewLine + "渡りきれ!" ,
			"Pass to the" + System.Environment.NewLine + "other side!" , (int)CLEAR_TYPE_TABLE.OTHER ),
		new MiniGameData( 5 , (int)ERASER_TYPE.NORMAL , CAMERA_Y_POS_TABLE[ (int)CAMERA_Y_POS_TYPE.DESK_TWO ] ,
			"赤い消しゴムまで" + System.Environment.NewLine + "渡りきれ!" ,
			"Pass to a red eraser!" , (int)CLEAR_TYPE_TABLE.OTHER ),
		new MiniGameData( 1 , (int)ERASER_TYPE.CAR , CAMERA_Y_POS_TABLE[ (int)CAMERA_Y_POS_TYPE.DESK_ONE ] ,
			"縦列駐車を" + System.Environment.NewLine + "ぶつからずに" + System.Environment.NewLine + "成功させろ!" ,
			"Succeed without" + System.Environment.NewLine + "clashing with" + System.Environment.NewLine + "each other by" + System.Environment.NewLine + "parallel parking!" , (int)CLEAR_TYPE_TABLE.OTHER ),
		new MiniGameData( 1 , (int)ERASER_TYPE.NORMAL , CAMERA_Y_POS_TABLE[ (int)CAMERA_Y_POS_TYPE.DESK_TWO_PLUS ] ,
			"向こう側まで" + System.Environment.NewLine + "渡りきれ!" ,
			"Pass to the" + System.Environment.NewLine + "other side!" , (int)CLEAR_TYPE_TABLE.OTHER ),
		new MiniGameData( 1 , (int)ERASER_TYPE.NORMAL , CAMERA_Y_POS_TABLE[ (int)CAMERA_Y_POS_TYPE.DESK_ONE ] ,
			"スティックのりを" + System.Environment.NewLine + "すべて倒せ!" ,
			"Defeat all" + System.Environment.NewLine + "the stick paste!" , (int)CLEAR_TYPE_TABLE.TARGET_FALL ),
		new MiniGameData( 1 , (int)ERASER_TYPE.HAMMER , CAMERA_Y_POS_TABLE[ (int)CAMERA_Y_POS_TYPE.DESK_TWO_PLUS ] ,
			"三角定規の上で" + System.Environment.NewLine + "止まれ!" ,
			"Stop on " + System.Environment.NewLine + "a triangle!" , (int)CLEAR_TYPE_TABLE.OTHER ),
		new MiniGameData( 5 , (int)ERASER_TYPE.NORMAL , CAMERA_Y_POS_TABLE[ (int)CAMERA_Y_POS_TYPE.DESK_ONE_PLUS ] ,
			"ふでばこを" + System.Environment.NewLine + "守りきれ!" ,
			"Hold a pencil case!" , (int)CLEAR_TYPE_TABLE.TARGET_FALL_OUT ),
		new MiniGameData( 7 , (int)ERASER_TYPE.SOCCER_BALL , -3.65f ,
			"迷路を脱出しろ!" ,
			"Escape in a maze!" , (int)CLEAR_TYPE_TABLE.OTHER ),
		new MiniGameData( 4 , (int)ERASER_TYPE.NORMAL , CAMERA_Y_POS_TABLE[ (int)CAMERA_Y_POS_TYPE.DESK_ONE ] ,
			"ラグビーボールを" + System.Environment.NewLine + "すべて落とせ!" ,
			"Fail all " + System.Environment.NewLine + "the rugby balls!" , (int)CLEAR_TYPE_TABLE.TARGET_DESTROY ),
		new MiniGameData( 2 , (int)ERASER_TYPE.NORMAL , -0.5f ,
			"三角定規の上で" + System.Environment.NewLine + "止まれ!" ,
			"Stop on" + System.Environment.NewLine + "a triangle!" , (int)CLEAR_TYPE_TABLE.OTHER ),
		new MiniGameData( 1 , (int)ERASER_TYPE.RUGBY_BALL , CAMERA_Y_POS_TABLE[ (int)CAMERA_Y_POS_TYPE.DESK_TWO ] ,
			"ラグビーボールを" + System.Environment.NewLine + "ゴールに入れろ!" ,
			"Put a rugby ball" + System.Environment.NewLine + "in a goal!" , (int)CLEAR_TYPE_TABLE.OTHER ),
		new MiniGameData( 1 , (int)ERASER_TYPE.MACARON , CAMERA_Y_POS_TABLE[ (int)CAMERA_Y_POS_TYPE.DESK_ONE ] ,
			"マカロンを" + System.Environment.NewLine + "円の中で止めろ!" ,
			"Stop a macaroon" + System.Environment.NewLine + "in Japanese yen!" , (int)CLEAR_TYPE_TABLE.OTHER ),
		new MiniGameData( 1 , (int)ERASER_TYPE.NORMAL , CAMERA_Y_POS_TABLE[ (int)CAMERA_Y_POS_TYPE.DESK_ONE ] ,
			"イカダに乗り込め!" ,
			"Get in a raft!" , (int)CLEAR_TYPE_TABLE.OTHER ),
		new MiniGameData( 1 , (int)ERASER_TYPE.NORMAL , CAMERA_Y_POS_TABLE[ (int)CAMERA_Y_POS_TYPE.DESK_TWO ] ,
			"サッカーボールを" + System.Environment.NewLine + "向こう側まで" + System.Environment.NewLine + "飛ばせ!" ,
			"Fly a soccer ball" + System.Environment.NewLine + "to the other side!" , (int)CLEAR_TYPE_TABLE.OTHER ),
		new MiniGameData( 2 , (int)ERASER_TYPE.DUCK , CAMERA_Y_POS_TABLE[ (int)CAMERA_Y_POS_TYPE.DESK_ONE ] + 0.5f ,
			"車にぶつからずに" + System.Environment.NewLine + "仲間のもとに行け!" ,
			"Go to the friend" + System.Environment.NewLine + "without hitting the car!" , (int)CLEAR_TYPE_TABLE.OTHER ),
		new MiniGameData( 3 , (int)ERASER_TYPE.DONUT , CAMERA_Y_POS_TABLE[ (int)CAMERA_Y_POS_TYPE.DESK_ONE ] ,
			"すべてのえんぴつに" + System.Environment.NewLine + "入れろ!" ,
			"Put it in" + System.Environment.NewLine + "all pencils!" , (int)CLEAR_TYPE_TABLE.OTHER ),
		new MiniGameData( 1 , (int)ERASER_TYPE.NORMAL , CAMERA_Y_POS_TABLE[ (int)CAMERA_Y_POS_TYPE.DESK_ONE ] ,
			"サイコロで" + System.Environment.NewLine + "６をだせ!" ,
			"Make 6 with the dice!" , (int)CLEAR_TYPE_TABLE.TARGET_ROT ),
		new MiniGameData( 1 , (int)ERASER_TYPE.LEMON_SKEWER , CAMERA_Y_POS_TABLE[ (int)CAMERA_Y_POS_TYPE.DESK_TWO_PLUS ] ,
			"向こう側に行け!" ,
			"Go to the other side!" , (int)CLEAR_TYPE_TABLE.OTHER ),
		new MiniGameData( 5 , (int)ERASER_TYPE.NORMAL , CAMERA_Y_POS_TABLE[ (int)CAMERA_Y_POS_TYPE.DESK_ONE ] ,
			"赤い消しゴムまで" + System.Environment.NewLine + "たどり着け!" ,
			"Arrive to" + System.Environment.NewLine + "a red eraser!" , (int)CLEAR_TYPE_TABLE.OTHER ),
		new MiniGameData( 4 , (int)ERASER_TYPE.NORMAL , CAMERA_Y_POS_TABLE[ (int)CAMERA_Y_POS_TYPE.DESK_ONE ] ,
			"青→赤→緑の順に" + System.Environment.NewLine + "ゲートをくぐり" + System.Environment.NewLine + "スティックのりを倒せ!" ,
			"You pass through" + System.Environment.NewLine + "the gate in order" + System.Environment.NewLine + "of blue→red→green," + System.Environment.NewLine + "and knock over " + System.Environment.NewLine + "stick paste!" , (int)CLEAR_TYPE_TABLE.OTHER ),
		new MiniGameData( 1 , (int)ERASER_TYPE.SOCCER_BALL , CAMERA_Y_POS_TABLE[ (int)CAMERA_Y_POS_TYPE.DESK_TWO_PLUS ] + 0.45f ,
			"曲面の道を進んで" + System.Environment.NewLine + "かごに入れろ!" ,
			"Put the way of" + System.Environment.NewLine + "the curved surface" + System.Environment.NewLine + "in a progress basket!" , (int)CLEAR_TYPE_TABLE.ALL_DELETE ),
		new MiniGameData( 2 , (int)ERASER_TYPE.FROG , CAMERA_Y_POS_TABLE[ (int)CAMERA_Y_POS_TYPE.DESK_TWO_PLUS ] ,
			"赤い消しゴムまで" + System.Environment.NewLine + "渡りきれ!" ,
			"Pass to a red eraser!" , (int)CLEAR_TYPE_TABLE.OTHER ),
		new MiniGameData( 1 , (int)ERASER_TYPE.NORMAL , CAMERA_Y_POS_TABLE[ (int)CAMERA_Y_POS_TYPE.DESK_ONE ] ,
			"ドミノを" + System.Environment.NewLine + "成功させろ!" ,
			"Let domino succeed!" , (int)CLEAR_TYPE_TABLE.TARGET_DESTROY ),
		new MiniGameData( 1 , (int)ERASER_TYPE.GOLF_BALL , CAMERA_Y_POS_TABLE[ (int)CAMERA_Y_POS_TYPE.DESK_ONE ] ,
			"頂上で止まれ!" ,
			"Stop on top!" , (int)CLEAR_TYPE_TABLE.OTHER ),
		new MiniGameData( 1 , (int)ERASER_TYPE.NORMAL , CAMERA_Y_POS_TABLE[ (int)CAMERA_Y_POS_TYPE.DESK_TWO ] ,
			"サッカーボールを" + System.Environment.NewLine + "ゴールに入れろ!" ,
			"Put a soccer ball" + System.Environment.NewLine + "in a goal!" , (int)CLEAR_TYPE_TABLE.OTHER ),
		new MiniGameData( 2 , (int)ERASER_TYPE.HAMMER , CAMERA_Y_POS_TABLE[ (int)CAMERA_Y_POS_TYPE.DESK_TWO_PLUS ] ,
			"向こう側の" + System.Environment.NewLine + "消しゴムを" + System.Environment.NewLine + "すべて倒せ!" ,
			"Defeat all the" + System.Environment.NewLine + "eraser of" + System.Environment.NewLine + "the other side!" , (int)CLEAR_TYPE_TABLE.TARGET_FALL ),
		new MiniGameData( 3 , (int)ERASER_TYPE.NORMAL , CAMERA_Y_POS_TABLE[ (int)CAMERA_Y_POS_TYPE.DESK_TWO ] ,
			"木馬を倒さずに" + System.Environment.NewLine + "スティックのりを" + System.Environment.NewLine + "６本倒せ!" ,
			"Knock over" + System.Environment.NewLine + "six stick paste" + System.Environment.NewLine + "without knocking over" + System.Environment.NewLine + "a wooden horse!" , (int)CLEAR_TYPE_TABLE.TARGET_FALL ),
		new MiniGameData( 3 , (int)ERASER_TYPE.GOLF_BALL , CAMERA_Y_POS_TABLE[ (int)CAMERA_Y_POS_TYPE.DESK_ONE_PLUS ] ,
			"合計１００以上をとれ!" ,
			"Take 100 or more" + System.Environment.NewLine + "in total!" , (int)CLEAR_TYPE_TABLE.GET_POINT )
	};

	/// <summary>
	/// -1 reads the piece of the selected mini game, as MiniGame_MiniGameManager.GetPlayerUserNo
	/// does; otherwise the table is indexed directly, so _no must lie in 0..13.
	/// </summary>
	public static PuckStatus GetPuckStatusMiniGame( int _no = -1 )
	{
		if( _no == -1 )
		{
			// Trace: with game 1 selected, the row's mUseEraserNo is SOCCER_BALL (4), so the fifth
			// PuckStatus row is returned.
			_no = mMiniGameData[Scene_MiniGame.GetSelectMiniGameNo()].mUseEraserNo;
		}
		// The eraser number is used unchanged as the array index, so the ERASER_TYPE ordinal and
		// the row position are the only link between them.
		return mPuckStatusMiniGame[_no];
	}
}
