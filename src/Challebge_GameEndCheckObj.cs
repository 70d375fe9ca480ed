using UnityEngine;

/// <summary>
/// Clears the stage once the watched object has come to rest or dropped into a goal.
/// </summary>
public class Challebge_GameEndCheckObj : MonoBehaviour {

    [SerializeField]
    [Header("オブジェクト")]
    Challenge_Object mObj;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {

        // Nothing is judged before the game starts.
        if (!SingletonCustom<Challenge_PlayerManager>.Instance.GetGameStartFlg())
            return;

        if(mObj.IsStop() || mObj.IsDrop())
        {
            SingletonCustom<Challenge_StageManager>.Instance.SetGameClear(true);
        }
	}
}
