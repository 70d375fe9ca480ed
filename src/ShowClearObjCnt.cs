using UnityEngine;

/// <summary>
/// Shows how many objects the given player has cleared on the current party stage.
/// </summary>
public class ShowClearObjCnt : MonoBehaviour
{
    [SerializeField] [HeaderAttribute("表示テキスト")] private TextMesh showText;
    [HeaderAttribute("プレイヤー番号")]
    [SerializeField] private int playerNo;
	// Use this for initialization
	void Start ()
    {
        showText.text = "0";
    }
	
	// Update is called once per frame
	void Update ()
    {
        // Needs clearCheckObj, which is only built for the _PB clear types; other types leave it
        // null.
        showText.text = 
            SingletonCustom<Challenge_StageManager>.Instance.
            GetPartyModeStage().
            GetClearObjCnt(playerNo).ToString();
	}
}
