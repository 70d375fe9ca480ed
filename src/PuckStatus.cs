/// <summary>
/// 消しゴムの性能データ
/// Challenge_Data, MiniGame_Data and PuckStatusManager fill their tables with these rows; the game
/// reads the mass and the price.
/// </summary>
public class PuckStatus
{
	#region Field

	/// <summary>
	/// 重さ
	/// </summary>
	public float mMass;

	/// <summary>
	/// 価格（ポイント、0は購入不要）
	/// </summary>
	public int mPrice;

	#endregion


	public PuckStatus(float _speed, float _mass, float _power, int _stock, int _eraserNo, float _size, bool _rotFlg, int _price)
	{
		mMass = _mass;
		mPrice = _price;
	}
}
