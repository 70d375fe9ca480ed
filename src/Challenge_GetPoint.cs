/*
 * Scores player-tagged objects that reach a zone and can recolor linked sprites when scoring.
 * STOP_FLG picks when counting happens: when set, only OnTriggerStay counts; when clear,
 * OnCollisionEnter and OnTriggerEnter count. Every counted object goes into mInObj through
 * AddScore, and GetPoint multiplies the list size by GET_POINT. CheckHitObj rejects objects
 * already listed when IS_INVALID_SAME_OBJ is set, and OnTriggerExit uses the same test to remove
 * them again.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Collections;

public class Challenge_GetPoint : MonoBehaviour {

    [SerializeField] private int GET_POINT;                                     // 獲得ポイント

    [SerializeField]
    [Header("ストップフラグ")] private bool STOP_FLG = true;                      // 止まっていなければフラグオン
    private int mInFlg;                                                         // 判定中のフラグ
    private List<GameObject> mInObj = new List<GameObject>();                   // 中にはいったオブジェクト

    private float STOP_SPEED = 0.05f;

    [SerializeField]
    [Header("同一オブジェクト無効")] private bool IS_INVALID_SAME_OBJ = true;     // 同一オブジェクトが入るのを無効化する

    [SerializeField]
    [Header("色変え")] private bool IS_CHANGE_COLOR;
    [SerializeField]
    [Header("色変更オブジェクト")] private tk2dSprite[] ChangeColorObj;
    [SerializeField]
    [Header("変更色")] private Color ChangeColor = Color.white;
    [SerializeField]
    [Header("色変更時間")] private float ChangeColorTime = -1.0f;
    /// <summary>
    /// Colors captured from ChangeColorObj when the highlight starts, written back by _ResetColor
    /// at the same indices.
    /// </summary>
    private Color[] defColor;
    /// <summary>
    /// True from the highlight's start until _ResetColor finishes, so a second highlight cannot
    /// overwrite defColor with the highlight color.
    /// </summary>
    private bool isObjColorChange;

    private void OnCollisionEnter( Collision _col )
    {
        if (STOP_FLG)
        {
            return;
        }
        // プレイヤーが入った場合
        if (_col.gameObject.tag == Challenge_Data.TAG_PLAYER &&
            _col.transform.rigidbody &&
            CheckHitObj( _col.gameObject ))
        {
            // スコアを加算する
            AddScore( _col.gameObject );
        }
    }

    /// <summary>
    /// The two checks below differ only in whether the collider's parent has a Challenge_Player, so
    /// any player-tagged collider whose parent has a rigidbody can count; after the first adds the
    /// object, CheckHitObj blocks the second unless IS_INVALID_SAME_OBJ is off.
    /// </summary>
    private void OnTriggerEnter( Collider _col )
    {
        if (STOP_FLG)
        {
            return;
        }
        // プレイヤーが入った場合
        if (_col.tag == Challenge_Data.TAG_PLAYER &&
            _col.transform.parent.rigidbody &&
            _col.transform.parent.GetComponent<Challenge_Player>() &&
            CheckHitObj( _col.gameObject ))
        {
            // スコアを加算する
            AddScore( _col.gameObject );
        }

        // プレイヤーが入った場合
        if (_col.tag == Challenge_Data.TAG_PLAYER &&
            _col.transform.parent.rigidbody &&
            !_col.transform.parent.GetComponent<Challenge_Player>() &&
            CheckHitObj( _col.gameObject ))
        {
            // スコアを加算する
            AddScore( _col.gameObject );
        }
    }

    /// <summary>
    /// Counts on every physics step the object stays inside, so with IS_INVALID_SAME_OBJ off the
    /// same object is added each step and GetPoint keeps growing.
    /// </summary>
    private void OnTriggerStay( Collider other )
    {
        if (!STOP_FLG)
        {
            return;
        }
        // プレイヤーが入った場合
        if (other.tag == Challenge_Data.TAG_PLAYER &&
            other.transform.parent.rigidbody &&
            other.transform.parent.GetComponent<Challenge_Player>() &&
            CheckHitObj( other.gameObject ))
        {
            // スコアを加算する
            AddScore( other.gameObject );
        }

        // プレイヤーが入った場合
        if (other.tag == Challenge_Data.TAG_PLAYER &&
            other.transform.parent.rigidbody &&
            !other.transform.parent.GetComponent<Challenge_Player>() &&
            CheckHitObj( other.gameObject ))
        {
            // スコアを加算する
            AddScore( other.gameObject );
        }
    }

    /// <summary>
    /// スコアの追加
    /// </summary>
    /// <param name="_obj">加算の要因オブジェクト</param>
    private void AddScore( GameObject _obj )
    {
        // The highlight starts before the object is listed; ObjChangeColor returns at once when
        // coloring is off or already active.
        ObjChangeColor();
        // リストに追加
        mInObj.Add( _obj );
    }

    /// <summary>
    /// CheckHitObj returns false only for listed objects while IS_INVALID_SAME_OBJ is set, so
    /// removal needs that option; with it off, leaving objects stay in mInObj.
    /// </summary>
    private void OnTriggerExit( Collider other )
    {
        // リストから中にはいっていたものを削除
        if (!CheckHitObj( other.gameObject ))
        {
            mInObj.Remove( other.gameObject );
        }
    }

    /// <summary>
    /// 当たったオブジェクトの最終チェック
    /// </summary>
    /// <param name="_inObj">衝突オブジェクト</param>
    /// <returns>判定結果</returns>
    private bool CheckHitObj( GameObject _inObj )
    {
        // リストに既に入っていたら
        if (IS_INVALID_SAME_OBJ)
        {
            int i;
            for (i = 0; i < mInObj.Count; i++)
            {
                // 入っていたらリストに入れない
                if (mInObj[i] == _inObj)
                {
                    return false;
                }
            }
        }
        return true;
    }

    /// <summary>
    /// 獲得ポイントの取得
    /// </summary>
    public int GetPoint()
    {
        // Example: three counted objects with GET_POINT 10 give 30; an empty list gives 0.
        return mInObj.Count * GET_POINT;
    }

    // オブジェクトの色替え
    private void ObjChangeColor()
    {
        if (!IS_CHANGE_COLOR || isObjColorChange)
        {
            return;
        }
        isObjColorChange = true;

        defColor = new Color[ChangeColorObj.Length];
        for (int i = 0; i < ChangeColorObj.Length; i++)
        {
            defColor[i] = ChangeColorObj[i].color;
            ChangeColorObj[i].color = ChangeColor;
        }

        // With the default ChangeColorTime of -1 no reset runs, so the sprites keep ChangeColor
        // and isObjColorChange stays true, blocking later highlights.
        if (ChangeColorTime > 0)
        {
            StartCoroutine(_ResetColor(ChangeColorTime));
        }
    }

    /// <summary>
    /// Waits _time seconds, then writes back each saved color and allows a new highlight.
    /// </summary>
    private IEnumerator _ResetColor(float _time)
    {
        yield return new WaitForSeconds(_time);

        for (int i = 0; i < ChangeColorObj.Length; i++)
        {
            ChangeColorObj[i].color = defColor[i];
        }
        isObjColorChange = false;
    }
}
