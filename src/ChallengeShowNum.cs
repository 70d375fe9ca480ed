/*
 * Keeps a TextMesh label in step with the challenge every frame, in one of two modes set in the
 * Inspector: how many listed objects report IsDrop out of the list length, or the sum of GetPoint
 * over all point areas followed by 点. Start writes the zero value before the first Update. If both
 * flags are set, both texts are built and the point text, written second, is the one shown.
 */
using UnityEngine;

/// <summary>
/// チャレンジ：数値表示プログラム
/// </summary>
public class ChallengeShowNum : MonoBehaviour
{
    // 落ちた数を表示するかどうか
    [SerializeField]
    [Header("落ちた数表示")]
    private bool IS_DROP_NUM;

    [Header("獲得ポイント")]
    [SerializeField]
    private bool IS_GET_POINT;

    // オブジェクトリスト
    [Header("オブジェクトリスト")]
    [SerializeField]
    private Challenge_Object[] objList;

    // ポイント獲得エリア
    [Label("ポイント獲得エリア")]
    [SerializeField]
    private Challenge_GetPoint[] getPoint;

    // 表示テキスト
    [Header("表示テキスト")]
    [SerializeField]
    private TextMesh showText;

    // Use this for initialization
    void Start()
    {
        // 落ちた数を表示する場合
        if (IS_DROP_NUM)
        {
            showText.text = "0/" + objList.Length;
        }

        if (IS_GET_POINT)
        {
            showText.text = "0点";
        }
    }

    // Update is called once per frame
    void Update()
    {
        // 落ちた数を表示する場合
        if (IS_DROP_NUM)
        {
            // 数初期化
            int dropNum = 0;

            for (int i = 0; i < objList.Length; i++)
            {
                // 落ちている場合
                if (objList[i].IsDrop())
                {
                    // 加算する
                    ++dropNum;
                }
            }

            // Example: with 5 objects of which 2 report IsDrop, the label reads 2/5.
            showText.text = dropNum + "/" + objList.Length;
        }

        // 獲得ポイントの場合
        if (IS_GET_POINT)
        {
            // 数初期化
            int totalPoint = 0;

            for (int i = 0; i < getPoint.Length; i++)
            {
                // 当ててたポイント分加算する
                totalPoint += getPoint[i].GetPoint();
            }

            showText.text = totalPoint.ToString() + "点";
        }
    }
}
