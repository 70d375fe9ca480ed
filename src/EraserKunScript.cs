using UnityEngine;

/// <summary>
/// おめかし消しゴムモードでプレイヤーが弾く消しゴム（けしごむくん）
/// Its rest and drop are told by the GoEraserEnemy on the same object.
/// </summary>
public class EraserKunScript : MonoBehaviour
{
}
