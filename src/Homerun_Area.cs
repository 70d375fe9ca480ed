/// <summary>
/// ホームランイレーザーの打球エリア
/// The zones of the home-run field, from the batter outward; each PointCheck_HomerunEraser area
/// holds one as its POINT_NUM. The first, 0, is also the result before the eraser reaches any zone.
/// </summary>
public enum Homerun_Area
{
	DOUBLE_PLAY,
	OUT,
	HIT,
	TWOBASE,
	THREEBASE,
	HOMERUN,
}
