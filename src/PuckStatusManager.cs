/*
 * Keeps a fixed table of per-puck stats and reads and writes the player's puck and eraser choices
 * through Unity's PlayerPrefs. GetPuckStatus turns a puck number into stats. A number of -1 means
 * the one saved by SetUsePuckNo, numbers below CustomDataManager.ERASER_FIRST_NO index the
 * built-in table, and all others share one custom-eraser entry. Each getter/setter pair maps a
 * choice onto PlayerPrefs keys, and a getter falls back to 0, or an empty string for rival data,
 * when nothing is saved. Most setters call PlayerPrefs.Save at once, so the choice is written to
 * disk immediately.
 */
using UnityEngine;

/// <summary>
/// Every member is static, so callers use the class name and no instance in a scene is needed to
/// reach the data.
/// </summary>
public class PuckStatusManager : MonoBehaviour {
	
	/// <summary>
	/// The values run NONE = 0, then SPIN_SHOT = 1 through HEAL_STOCK = 5 in declaration order;
	/// inserting or reordering members shifts the integers any code gets by casting.
	/// </summary>
	public enum SPECIAL_ABILITY : int{
		NONE = 0,
		SPIN_SHOT,
		MINIMUM,
		INVALIDITY_WARP,
		BREAK_CLYSTAL,
		HEAL_STOCK,
	}

	/// <summary>
	/// The PREF_ and ERASER_TYPE_ strings are PlayerPrefs key names; changing their text makes
	/// earlier saved values unreachable, because lookups then fall back to their defaults.
	/// </summary>
	static string PREF_PACK_TYPE = "PREF_PACK_TYPE";

	// eraser color
	static string PREF_ERASER_COLOR_TYPE = "PREF_ERASER_COLOR_TYPE";
	/// <summary>
	/// Base text only: the online getter and setter append 0 or 1 to it, so two keys are used and
	/// this exact text never is.
	/// </summary>
	static string PREF_ONLINE_ERASER_COLOR_TYPE = "PREF_ONLINE_ERASER_COLOR_TYPE";

	/// <summary>
	/// One key per local player slot, used only through the switch statements in
	/// GetMultiUseEraserNo and SetMultiUseEraserNo.
	/// </summary>
	static string ERASER_TYPE_PLAYER1 = "ERASER_TYPE_PLAYER1";
	static string ERASER_TYPE_PLAYER2 = "ERASER_TYPE_PLAYER2";
	static string ERASER_TYPE_PLAYER3 = "ERASER_TYPE_PLAYER3";
	static string ERASER_TYPE_PLAYER4 = "ERASER_TYPE_PLAYER4";

	/// <summary>
	/// These bounds are public static fields rather than constants, so any code can change them at
	/// run time.
	/// </summary>
	public static float PUCK_SPEED_MIN = 100.0f;
	public static float PUCK_SPEED_MAX = 200.0f;

	public static float PUCK_POWER_MIN = 1.0f;
	public static float PUCK_POWER_MAX = 10.0f;

	public static float PUCK_STOCK_MIN = 150.0f;
	public static float PUCK_STOCK_MAX = 200.0f;

	/// <summary>
	/// Holds the rival's custom eraser as one string, in whatever form the caller passes to
	/// SetOnlineRivalCustomData.
	/// </summary>
	static string PREF_RIVAL_CUSTOM_ERASER = "PREF_RIVAL_CUSTOM_ERASER";

	/// <summary>
	/// Built-in stats, indexed by puck number through GetPuckStatus; a number reaches this array
	/// only when it is below CustomDataManager.ERASER_FIRST_NO, and it must also be below the array
	/// length. In most rows the fifth argument equals the row's own position, and the last argument
	/// is always 0, 500, 1000 or 2000. Appending rows keeps existing puck numbers, but inserting
	/// one shifts every later number.
	/// </summary>
	static PuckStatus[] mPuckStatus = new PuckStatus[]{
		new PuckStatus(150.0f,0.1f,50,1,0,150.0f,true,0),
		new PuckStatus(150.0f,0.1f,50,1,1,150.0f,true,0),
		new PuckStatus(143.0f,0.16f,40,1,2,125.0f,true,0),
		new PuckStatus(150.0f,0.1f,50,1,3,150.0f,true,0),
		new PuckStatus(150.0f,0.3f,50,1,4,150.0f,true,0),
		new PuckStatus(90.0f,0.25f,30,1,5,90.0f,true,0),
		new PuckStatus(130.0f,0.1f,30,1,6,100.0f,false,0),
		new PuckStatus(150.0f,0.1f,40,1,7,140.0f,true,0),
		new PuckStatus(140.0f,0.2f,35,1,8,120.0f,true,0),
		new PuckStatus(120.0f,0.2f,30,1,9,80.0f,true,0),
		new PuckStatus(120.0f,0.2f,20,1,10,90.0f,true,0),
		new PuckStatus(130.0f,0.2f,30,1,11,110.0f,true,0),
		new PuckStatus(130.0f,0.2f,30,1,12,100.0f,true,0),
		new PuckStatus(135.0f,0.23f,30,1,13,115.0f,true,0),
		new PuckStatus(140.0f,0.2f,15,1,14,90.0f,true,0),
		new PuckStatus(130.0f,0.25f,25,1,15,90.0f,true,0),
		new PuckStatus(135.0f,0.25f,20,1,16,100.0f,true,0),
		new PuckStatus(120.0f,0.36f,20,1,17,70.0f,false,0),
		new PuckStatus(120.0f,0.2f,20,1,18,80.0f,true,0),
		new PuckStatus(145.0f,0.2f,30,1,19,130.0f,true,0),
		new PuckStatus(120.0f,0.24f,10,1,20,70.0f,true,0),
		
		new PuckStatus(150.0f,0.1f,30,1,21,100.0f,true,500),
		new PuckStatus(150.0f,0.16f,30,1,22,100.0f,true,1000),
		new PuckStatus(150.0f,0.17f,30,1,23,100.0f,true,1000),
		new PuckStatus(150.0f,0.18f,45,1,24,100.0f,true,2000),
		
		new PuckStatus(110.0f,0.2f,40,1,25,90.0f,true,0),
		new PuckStatus(130.0f,0.27f,20,1,26,100.0f,true,0),
		new PuckStatus(110.0f,0.27f,10,1,27,70.0f,true,0),
		new PuckStatus(110.0f,0.25f,15,1,28,90.0f,true,0),
		new PuckStatus(110.0f,0.23f,20,1,29,80.0f,true,0),
		new PuckStatus(110.0f,0.13f,40,1,30,90.0f,true,0),
		new PuckStatus(100.0f,0.2f,15,1,31,80.0f,true,0),
		new PuckStatus(120.0f,0.23f,20,1,32,80.0f,true,0),
		new PuckStatus(110.0f,0.23f,20,1,33,70.0f,true,0),
		new PuckStatus(140.0f,0.13f,30,1,34,90.0f,true,1000),
		new PuckStatus(130.0f,0.2f,30,1,35,80.0f,true,1000),
		new PuckStatus(150.0f,0.14f,40,1,36,90.0f,true,2000),
		new PuckStatus(150.0f,0.15f,40,1,37,90.0f,true,2000),
		new PuckStatus(145.0f,0.2f,40,1,38,90.0f,true,0),
		new PuckStatus(140.0f,0.2f,25,1,39,90.0f,true,0),
		new PuckStatus(140.0f,0.15f,30,1,40,90.0f,true,0),
		new PuckStatus(150.0f,0.19f,43,1,41,90.0f,true,0),
		new PuckStatus(120.0f,0.15f,30,1,42,90.0f,true,0),
		new PuckStatus(120.0f,0.2f,30,1,43,100.0f,true,0),
		new PuckStatus(120.0f,0.2f,30,1,44,100.0f,true,0),
		new PuckStatus(145.0f,0.15f,40,1,45,90.0f,true,0),
		new PuckStatus(130.0f,0.2f,40,1,46,100.0f,true,0),
		new PuckStatus(135.0f,0.2f,40,1,47,80.0f,true,0),
		new PuckStatus(150.0f,0.2f,50,1,48,130.0f,true,0),
		new PuckStatus(140.0f,0.22f,50,1,49,120.0f,true,0),
		new PuckStatus(150.0f,0.2f,40,1,50,130.0f,true,0),
		new PuckStatus(145.0f,0.15f,25,1,51,125.0f,true,0),
		new PuckStatus(150.0f,0.2f,20,1,52,115.0f,true,0),
		new PuckStatus(150.0f,0.2f,20,1,53,115.0f,true,0),
		new PuckStatus(120.0f,0.1f,30,1,54,80.0f,true,0),
		new PuckStatus(150.0f,0.1f,40,1,55,90.0f,true,0),
		new PuckStatus(149.0f,0.15f,45,1,56,100.0f,true,0),
		new PuckStatus(140.0f,0.2f,25,1,57,90.0f,true,0),
		new PuckStatus(140.0f,0.15f,40,1,58,80.0f,true,0),
		new PuckStatus(130.0f,0.15f,20,1,59,90.0f,true,0),
		new PuckStatus(140.0f,0.12f,40,1,60,130.0f,true,1000),
		new PuckStatus(135.0f,0.12f,40,1,61,120.0f,true,2000),
		new PuckStatus(150.0f,0.2f,40,1,62,130.0f,true,2000),
		new PuckStatus(150.0f,0.12f,40,1,63,120.0f,true,1000),
		new PuckStatus(140.0f,0.15f,20,1,64,115.0f,true,0),
		new PuckStatus(140.0f,0.17f,40,1,65,130.0f,true,0),
		new PuckStatus(145.0f,0.17f,45,1,66,80.0f,true,0),
		new PuckStatus(150.0f,0.2f,40,1,67,90.0f,true,0),
		new PuckStatus(140.0f,0.2f,50,1,68,100.0f,true,0),
		new PuckStatus(140.0f,0.13f,40,1,69,90.0f,true,0),
		new PuckStatus(140.0f,0.22f,40,1,70,120.0f,true,0),
		new PuckStatus(140.0f,0.22f,40,1,71,120.0f,true,0),
		new PuckStatus(140.0f,0.22f,40,1,72,120.0f,true,0),
		new PuckStatus(140.0f,0.22f,40,1,73,120.0f,true,0),
		new PuckStatus(140.0f,0.2f,40,1,74,120.0f,true,0),
		new PuckStatus(150.0f,0.18f,45,1,75,120.0f,true,0),
		new PuckStatus(130.0f,0.2f,40,1,76,80.0f,true,1000),
		new PuckStatus(150.0f,0.2f,40,1,77,90.0f,true,1000),
		new PuckStatus(140.0f,0.14f,50,1,78,100.0f,true,2000),
		new PuckStatus(150.0f,0.17f,45,1,79,90.0f,true,2000),
		new PuckStatus(130.0f,0.14f,40,1,80,90.0f,true,1000),
		new PuckStatus(130.0f,0.14f,40,1,81,90.0f,true,1000),
		new PuckStatus(140.0f,0.16f,40,1,82,90.0f,true,2000),
		new PuckStatus(140.0f,0.17f,40,1,83,90.0f,true,2000),
		new PuckStatus(140.0f,0.14f,40,1,84,120.0f,true,0),
		new PuckStatus(140.0f,0.14f,40,1,85,120.0f,true,0),
		new PuckStatus(150.0f,0.12f,40,1,86,90.0f,true,1000),
		new PuckStatus(150.0f,0.18f,45,1,87,90.0f,true,1000),
		new PuckStatus(145.0f,0.17f,45,1,88,90.0f,true,2000),
		new PuckStatus(140.0f,0.15f,40,1,89,90.0f,true,2000),
		new PuckStatus(150.0f,0.15f,40,1,90,90.0f,true,1000),
		new PuckStatus(150.0f,0.18f,40,1,91,90.0f,true,1000),
		new PuckStatus(147.0f,0.11f,40,1,92,90.0f,true,2000),
		new PuckStatus(148.0f,0.16f,40,1,93,90.0f,true,2000),
		new PuckStatus(150.0f,0.17f,37,1,94,120.0f,true,0),
		new PuckStatus(150.0f,0.17f,50,1,95,120.0f,true,0),
		new PuckStatus(150.0f,0.18f,40,1,96,90.0f,true,1000),
		new PuckStatus(150.0f,0.18f,40,1,97,90.0f,true,2000),
		new PuckStatus(150.0f,0.18f,40,1,98,90.0f,true,1000),
		new PuckStatus(150.0f,0.15f,40,1,99,90.0f,true,2000),
		new PuckStatus(147.0f,0.15f,40,1,100,120.0f,true,0),
		new PuckStatus(147.0f,0.15f,40,1,101,120.0f,true,0),
		new PuckStatus(140.0f,0.18f,30,1,102,90.0f,true,1000),
		new PuckStatus(130.0f,0.18f,20,1,103,90.0f,true,1000),
		new PuckStatus(130.0f,0.22f,20,1,104,90.0f,true,2000),
		new PuckStatus(150.0f,0.17f,40,1,105,90.0f,true,2000),
		new PuckStatus(145.0f,0.2f,30,1,106,90.0f,true,0),
		new PuckStatus(150.0f,0.17f,40,1,107,90.0f,true,0),
		new PuckStatus(150.0f,0.17f,45,1,108,90.0f,true,0),
		new PuckStatus(150.0f,0.13f,40,1,109,90.0f,true,0),
		new PuckStatus(150.0f,0.13f,40,1,110,90.0f,true,0),
		new PuckStatus(150.5f,0.145f,49,1,111,155.0f,true,0),
		new PuckStatus(151.5f,0.155f,49,1,112,155.0f,true,0),
		new PuckStatus(152.5f,0.165f,49,1,113,155.0f,true,0),
		new PuckStatus(153.5f,0.175f,49,1,114,155.0f,true,0),
		new PuckStatus(154.5f,0.185f,49,1,115,155.0f,true,0),
		new PuckStatus(155.5f,0.195f,49,1,116,155.0f,true,0),

		new PuckStatus(140.0f,0.14f,40,1,117,90.0f,true,1000),
		new PuckStatus(140.0f,0.16f,40,1,118,90.0f,true,1000),
        new PuckStatus(147.0f,0.14f,42,1,119,90.0f,true,2000),
        new PuckStatus(147.0f,0.15f,42,1,120,90.0f,true,2000),

		new PuckStatus(156.0f,0.2f,50,1,121,155.0f,true,0),
		new PuckStatus(157.0f,0.21f,50,1,122,155.0f,true,0),
		new PuckStatus(150.0f,0.14f,40,1,123,90.0f,true,1000),
		new PuckStatus(150.0f,0.15f,35,1,124,90.0f,true,1000),
		new PuckStatus(155.0f,0.19f,50,1,125,90.0f,true,2000),
		new PuckStatus(153.0f,0.17f,50,1,126,90.0f,true,2000),
		new PuckStatus(156.0f,0.17f,50,1,127,90.0f,true,0),

		new PuckStatus(110.0f,0.2f,30,1,128,80.0f,true,0),
		new PuckStatus(130.0f,0.2f,30,1,129,110.0f,true,0),
		new PuckStatus(120.0f,0.36f,20,1,130,70.0f,false,0),
		new PuckStatus(152.0f,0.16f,48,1,131,90.0f,true,1000),
		new PuckStatus(150.0f,0.16f,40,1,132,90.0f,true,1000),
		new PuckStatus(154.0f,0.19f,48,1,133,90.0f,true,2000),
		new PuckStatus(153.0f,0.2f,48,1,134,90.0f,true,2000),
		new PuckStatus(150.0f,0.2f,34,1,135,90.0f,true,0),
		new PuckStatus(150.0f,0.2f,34,1,136,90.0f,true,0),
		new PuckStatus(153.0f,0.17f,40,1,137,90.0f,true,0),
		new PuckStatus(147.0f,0.2f,50,1,138,90.0f,true,0),
		new PuckStatus(150.0f,0.17f,40,1,139,90.0f,true,0),
		new PuckStatus(150.0f,0.2f,35,1,140,90.0f,true,0),
		new PuckStatus(150.0f,0.15f,30,1,141,90.0f,true,0),
		new PuckStatus(148.0f,0.15f,35,1,142,90.0f,true,0),
		new PuckStatus(148.0f,0.15f,32,1,143,90.0f,true,0),
		new PuckStatus(150.0f,0.19f,40,1,144,90.0f,true,0),
		new PuckStatus(155.0f,0.25f,35,1,145,90.0f,true,0),
		new PuckStatus(150.0f,0.17f,40,1,146,90.0f,true,0),
		new PuckStatus(150.0f,0.2f,35,1,147,90.0f,true,0),
		new PuckStatus(150.0f,0.19f,40,1,148,90.0f,true,0),
		new PuckStatus(150.0f,0.18f,35,1,149,90.0f,true,0),
		new PuckStatus(150.0f,0.18f,35,1,150,90.0f,true,0),
		new PuckStatus(150.0f,0.18f,35,1,151,90.0f,true,0),
		new PuckStatus(150.0f,0.18f,35,1,152,90.0f,true,0),
		new PuckStatus(150.0f,0.18f,35,1,153,90.0f,true,0),
		new PuckStatus(150.0f,0.18f,35,1,154,90.0f,true,0),
		new PuckStatus(150.0f,0.18f,35,1,155,90.0f,true,0),
		new PuckStatus(148.0f,0.2f,30,1,156,90.0f,true,0),
		new PuckStatus(148.0f,0.18f,35,1,157,90.0f,true,0),
		new PuckStatus(150.0f,0.18f,35,1,158,90.0f,true,0),
		new PuckStatus(150.0f,0.18f,35,1,159,90.0f,true,0),
		new PuckStatus(150.0f,0.25f,35,1,160,90.0f,true,0),
		new PuckStatus(150.0f,0.18f,35,1,161,90.0f,true,0),
		new PuckStatus(150.0f,0.18f,35,1,162,90.0f,true,0),
		new PuckStatus(150.0f,0.2f,50,1,163,90.0f,true,0),
		new PuckStatus(150.0f,0.18f,35,1,164,90.0f,true,0),
		new PuckStatus(150.0f,0.18f,35,1,165,90.0f,true,0),
		new PuckStatus(150.0f,0.18f,35,1,166,90.0f,true,0),
		new PuckStatus(150.0f,0.18f,35,1,167,90.0f,true,0),
		new PuckStatus(150.0f,0.18f,35,1,168,90.0f,true,0),
		new PuckStatus(150.0f,0.18f,35,1,169,90.0f,true,0),
		new PuckStatus(150.0f,0.18f,35,1,170,90.0f,true,0),
		new PuckStatus(150.0f,0.18f,35,1,171,90.0f,true,0),
		new PuckStatus(150.0f,0.18f,35,1,172,90.0f,true,0),
		new PuckStatus(150.0f,0.18f,35,1,173,90.0f,true,0),
		new PuckStatus(150.0f,0.18f,35,1,174,90.0f,true,0),
		new PuckStatus(150.0f,0.2f,35,1,175,90.0f,true,0),
		new PuckStatus(150.0f,0.18f,35,1,176,90.0f,true,0),
		new PuckStatus(150.0f,0.18f,35,1,177,90.0f,true,0),
		new PuckStatus(150.0f,0.18f,35,1,178,90.0f,true,0),
		new PuckStatus(150.0f,0.18f,35,1,153,90.0f,true,0)
	};

	/// <summary>
	/// One shared stats entry for every puck number at or above CustomDataManager.ERASER_FIRST_NO,
	/// so every such number gets these same values here, whichever one is chosen.
	/// </summary>
	static PuckStatus customEraserStatus = new PuckStatus(132.0f,0.19f,32,1,0,150.0f,true,0);

	/// <summary>
	/// The default of -1 makes a call with no argument use the saved selection; for example,
	/// GetPuckStatus() with a saved value of 3 reads that number back and, if 3 is below
	/// ERASER_FIRST_NO, returns the fourth row of the table.
	/// </summary>
	public static PuckStatus GetPuckStatus(int _no = -1){
		if( _no == -1 ){
			_no = GetUsePuckNo();
		}
		// Numbers below the threshold are used directly as array indices, so a negative number
		// other than -1, or one past the end of the table, throws IndexOutOfRangeException instead
		// of reaching the custom entry.
		if( _no < CustomDataManager.ERASER_FIRST_NO ){
			return mPuckStatus[ _no ];
		}
		else{
			return customEraserStatus;
		}
	}

	/// <summary>
	/// Returns 0 when no puck has been saved yet.
	/// </summary>
	public static int GetUsePuckNo(){
		return PlayerPrefs.GetInt(PREF_PACK_TYPE, 0);
	}
	/// <summary>
	/// The number is stored without a range check, so a value GetPuckStatus cannot index fails only
	/// later, when it is read back and looked up.
	/// </summary>
	public static void SetUsePuckNo(int _no){
		PlayerPrefs.SetInt(PREF_PACK_TYPE, _no);
		PlayerPrefs.Save();
	}

	/// <summary>
	/// Single-player colour choice, 0 until set; it uses a key separate from the online colours
	/// below, so the two never overwrite each other.
	/// </summary>
	public static int GetUseEraserColor(){
		return PlayerPrefs.GetInt(PREF_ERASER_COLOR_TYPE, 0);
	}
	public static void SetUseEraserColor(int _type){
		PlayerPrefs.SetInt(PREF_ERASER_COLOR_TYPE, _type);
		PlayerPrefs.Save();
	}

	/// <summary>
	/// Convert.ToInt64 turns the flag into 1 or 0, and string concatenation appends it to the key,
	/// giving two slots: myFlg true reads "PREF_ONLINE_ERASER_COLOR_TYPE1", false reads
	/// "PREF_ONLINE_ERASER_COLOR_TYPE0".
	/// </summary>
	public static int GetOnlineUseEraserColor(bool myFlg){
		return PlayerPrefs.GetInt(PREF_ONLINE_ERASER_COLOR_TYPE + System.Convert.ToInt64(myFlg), 0);
	}
	/// <summary>
	/// A later read must pass the same flag value to see this colour, because the flag picks which
	/// of the two keys is written.
	/// </summary>
	public static void SetOnlineUseEraserColor(int _type, bool myFlg){
		PlayerPrefs.SetInt(PREF_ONLINE_ERASER_COLOR_TYPE + System.Convert.ToInt64(myFlg), _type);
		PlayerPrefs.Save();
	}

	/// <summary>
	/// Player numbers 0 to 3 map to the PLAYER1 to PLAYER4 keys in that order, so player 0 reads
	/// ERASER_TYPE_PLAYER1.
	/// </summary>
	public static int GetMultiUseEraserNo(int _playerNo){
		// Starts at 0 so a player number outside 0 to 3, which matches no case, returns the same
		// value as an unsaved slot.
		int _type = 0;
		switch(_playerNo){
		case 0:		_type = PlayerPrefs.GetInt(ERASER_TYPE_PLAYER1, 0);	break;
		case 1:		_type = PlayerPrefs.GetInt(ERASER_TYPE_PLAYER2, 0);	break;
		case 2:		_type = PlayerPrefs.GetInt(ERASER_TYPE_PLAYER3, 0);	break;
		case 3:		_type = PlayerPrefs.GetInt(ERASER_TYPE_PLAYER4, 0);	break;
		}
		return _type;
	}
	/// <summary>
	/// An out-of-range player number writes nothing, but PlayerPrefs.Save still runs.
	/// </summary>
	public static void SetMultiUseEraserNo(int _playerNo, int _eraserNo){
		switch(_playerNo){
		case 0:		PlayerPrefs.SetInt(ERASER_TYPE_PLAYER1, _eraserNo);	break;
		case 1:		PlayerPrefs.SetInt(ERASER_TYPE_PLAYER2, _eraserNo);	break;
		case 2:		PlayerPrefs.SetInt(ERASER_TYPE_PLAYER3, _eraserNo);	break;
		case 3:		PlayerPrefs.SetInt(ERASER_TYPE_PLAYER4, _eraserNo);	break;
		}
		PlayerPrefs.Save();
	}

	/// <summary>
	/// Returns an empty string when no rival data has been stored.
	/// </summary>
	public static string GetOnlineRivalCustomData(){
		return PlayerPrefs.GetString(PREF_RIVAL_CUSTOM_ERASER, string.Empty);
	}
	/// <summary>
	/// Unlike the other setters, this does not call PlayerPrefs.Save, so the string reaches disk
	/// only when something else saves PlayerPrefs or Unity saves them on quit.
	/// </summary>
	public static void SetOnlineRivalCustomData(string _data){
		PlayerPrefs.SetString(PREF_RIVAL_CUSTOM_ERASER, _data);
	}



}
