using UnityEngine;

/// <summary>
/// ゲーム中の消しゴム本体
/// The custom eraser's model carries it; the list's thumbnail takes it off.
/// </summary>
public class MainObjectEraser : MonoBehaviour
{
}
