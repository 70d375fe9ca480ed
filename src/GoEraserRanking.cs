using UnityEngine;

/// <summary>
/// おめかし消しゴムモードのランキング表示
/// </summary>
public class GoEraserRanking : MonoBehaviour
{
}
