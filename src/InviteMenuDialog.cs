/// <summary>
/// 招待メニューダイアログ
/// </summary>
public class InviteMenuDialog
{
	/// <summary>
	/// 招待ヘルプを見たか
	/// </summary>
	public const string SAVE_INVITE_HELP = "SAVE_INVITE_HELP";
}
