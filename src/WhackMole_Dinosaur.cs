using UnityEngine;

/// @brief もぐらたたき用 恐竜
public class WhackMole_Dinosaur : MonoBehaviour {

    // 当たったフラグ
    bool isHit = false;
    // チェック済み
    bool isCheck = false;

    // Use this for initialization
    void Start () {
    }

    // Update is called once per frame
    void Update () {

	}

    /// <summary>
    /// Only players set the flag; nothing here clears it except ResetHitData.
    /// </summary>
    void OnCollisionEnter(Collision col)
    {
        if (Challenge_Data.CheckTagPlayer(col.gameObject))
        {
            Debug.Log("当たった");
            isHit = true;
        }
    }

    /// <summary>
    /// Stays true until the stage resets it when the next trip starts.
    /// </summary>
    public bool IsHit()
    {
        return isHit;
    }
    public void ResetHitData()
    {
        isHit = false;
    }
    /// <summary>
    /// The stage uses this to count a hit once.
    /// </summary>
    public void SetIsCheck(bool _isCheck)
    {
        isCheck = _isCheck;
    }
    public bool IsCheck()
    {
        return isCheck;
    }
}
