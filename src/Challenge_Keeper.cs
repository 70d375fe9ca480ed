/*
 * Makes a keeper rigidbody lunge sideways at the first player-tagged collider entering this
 * trigger, after a random delay of up to 0.1 seconds.
 */
using UnityEngine;
using System.Collections;

public class Challenge_Keeper : MonoBehaviour {

    [SerializeField]
    [Header("キーパー")] private Rigidbody mKeeper;
    /// <summary>
    /// Never reset here, so the keeper reacts only once.
    /// </summary>
    bool mGuadFlg;

    void Start()
    {
        mGuadFlg = false;
    }

    void Update()
    {
    }

    void OnTriggerEnter( Collider _col )
    {
        if (_col.tag == Challenge_Data.TAG_PLAYER &&
            !mGuadFlg)
        {
            mGuadFlg = true;
            StartCoroutine( _BallGuad( _col.gameObject, Random.Range( 0.0f, 0.1f ) ) );
        }
    }

    IEnumerator _BallGuad(GameObject _ball, float _waitTime )
    {
        yield return new WaitForSeconds( _waitTime );
        // Example: a ball 2 units away and 1 unit to the right gives x impulse 2 × 1 × 0.5 = 1,
        // and the torque below is -0.05.
        mKeeper.AddForce( Vector3.Distance( mKeeper.transform.position, _ball.transform.position ) * ( _ball.transform.position.x - mKeeper.transform.position.x ) * 0.5f, 0.0f, 0.0f, ForceMode.Impulse );
        mKeeper.AddTorque( 0.0f, 0.0f, ( mKeeper.transform.position.x - _ball.transform.position.x ) * 0.05f, ForceMode.Impulse );
    }
}
