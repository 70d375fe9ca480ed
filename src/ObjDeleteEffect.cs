using UnityEngine;

/// <summary>
/// オブジェクトが消える時のエフェクト
/// </summary>
public class ObjDeleteEffect : MonoBehaviour
{
}
