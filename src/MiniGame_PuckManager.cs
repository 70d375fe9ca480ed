/// <summary>
/// ミニゲームの駒管理
/// The kinds of piece that MiniGame_Data's piece settings name.
/// </summary>
public class MiniGame_PuckManager
{
	public enum PUCK_TYPE
	{
		ERASER,
	}
}
