/// <summary>
/// 招待報酬ダイアログ
/// </summary>
public class InviteRewardDialog
{
	/// <summary>
	/// 10人招待の報酬を受け取ったか
	/// </summary>
	public const string SAVE_INVITE_REWARD_10 = "SAVE_INVITE_REWARD_10";
}
