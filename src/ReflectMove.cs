/*
 * Moves the object across the XZ plane each frame and bounces it by flipping the sign of its X or
 * Z velocity on contact, choosing the axis by the other object's tag. Movement stays frozen while
 * the game-start flag is unset (when START_WAIT is true), while the GAME pause level is set, and
 * until START_DELAY seconds have counted down. The velocity is fSpeedX and fSpeedZ scaled by the
 * multiplier speed, which can optionally grow over time up to fSpeedMax.
 */
using UnityEngine;

public class ReflectMove : MonoBehaviour {

	[SerializeField, Header("移動開始遅延時間")]
	private float START_DELAY;
	private float startDelay;

	[SerializeField, Header("ゲーム開始を待つ")]
	private bool START_WAIT = true;

	[SerializeField, Header("速度が上昇するかどうか")]
	private bool bAccele;

	[SerializeField, Header("速度上昇値")]
	private float fAccele;

	[SerializeField, Header("速度上限")]
	private float fSpeedMax;

	[SerializeField, Header("初期速度")]
	public float fSpeedX;

	public float fSpeedZ;

	[SerializeField, Header("オブジェクトの半径")]
	public float fRadius;

	[SerializeField, Header("初期移動方向ランダム")]
	public bool bRandom;

	// Use this for initialization
	void Start () {
		// 初期方向ランダム
		if (bRandom){
			// Random.Range with int arguments excludes the upper bound, so this gives 0 to 9, and
			// ">= 5" flips each axis with a one-in-two chance.
			int rand = Random.Range(0,10);
			if( rand >= 5 ){
				fSpeedX *= -1.0f;
			}
			rand = Random.Range(0,10);
			if( rand >= 5 ){
				fSpeedZ *= -1.0f;
			}
		}
		timeCount = 0.0f;
		startDelay = START_DELAY;
	}

	/// <summary>
	/// speed is a multiplier on fSpeedX and fSpeedZ, not a speed itself, so at 1.0 the object moves
	/// at exactly its initial speeds.
	/// </summary>
	private float timeCount;
	private float speed = 1.0f;
	// Update is called once per frame
	void Update () {
		// ゲーム開始フラグが立ってなかったら無視
		if(START_WAIT && !SingletonCustom<Challenge_PlayerManager>.Instance.GetGameStartFlg())
		{
			return;
		}

	// ポーズ中は中断
	if(StateBaseClass.CheckPauseFlg(StateBaseClass.PAUSE_LEVEL.GAME)){
			return;
		}

		// 移動開始遅延中は待機
		if(startDelay>0.0f){
			startDelay-=Time.deltaTime;
			return;
		}

		if (bAccele){
			timeCount += Time.deltaTime;
			// The amount added each frame grows with the elapsed time. For example, with fAccele
			// 10 and 2 s elapsed, 0.02 is added per frame. The cap below clamps the multiplier,
			// not the actual world speed.
			speed += timeCount * ( fAccele * 0.001f);

			if(speed > fSpeedMax){
				speed = fSpeedMax;
			}
		}

		// Only x and z change, so height is left to the scene.
		Vector3 v = transform.position;
		v.x += fSpeedX * speed * Time.deltaTime;
		v.z += fSpeedZ * speed * Time.deltaTime;
		transform.position = v;

		// This spins the object at 100 degrees per second around Y. The spin is only visual, since
		// movement uses world axes.
		transform.Rotate( new Vector3(0, 100, 0) * Time.deltaTime );
	}

	void OnTriggerEnter(Collider _col){
		if(_col.gameObject.tag == Challenge_Data.TAG_OBJECT )
		{
			fSpeedX *= -1.0f;
		}
		else if(_col.gameObject.tag == Challenge_Data.TAG_TARGET )
		{
			fSpeedZ *= -1.0f;
		}
	}

	void OnCollisionEnter(Collision _col){
		if(_col.gameObject.tag == Challenge_Data.TAG_OBJECT){
			fSpeedX *= -1.0f;
		}
		else if( _col.gameObject.tag == Challenge_Data.TAG_TARGET){
			fSpeedZ *= -1.0f;
		}
		else if( _col.gameObject.tag == Challenge_Data.TAG_ENEMY )
		{
			// An enemy whose center lies at least fRadius away on an axis flips that axis. For
			// example, with this object at x=0, fRadius 0.5 and the enemy at x=0.7, X reverses. A
			// corner hit can flip both axes, and a hit with both centers inside the band flips
			// neither.
			if( (_col.gameObject.transform.position.x <= this.transform.position.x - fRadius) || _col.gameObject.transform.position.x >= this.transform.position.x + fRadius )
			{
				fSpeedX *= -1.0f;
			}
			if( (_col.gameObject.transform.position.z <= this.transform.position.z - fRadius) || _col.gameObject.transform.position.z >= this.transform.position.z + fRadius )
			{
				fSpeedZ *= -1.0f;
			}
		}
	}
}
