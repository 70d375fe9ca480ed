/*
 * Slows the rigidbodies of player- and target-tagged objects touching this cushion, through either
 * collisions or triggers. Entry events apply the hit multiplier every time. Stay events apply the
 * stay multiplier only when the countdown mDecayInterval, decreased each frame in Update, has
 * reached zero, and then restart it. Angular velocity is scaled by half the multiplier, and
 * ROT_ONLY leaves linear velocity unchanged.
 */
using UnityEngine;

public class Challenge_Cushion : MonoBehaviour
{
		[SerializeField]
		private bool IS_PLAYER = true;
		[SerializeField]
		private bool IS_TARGET;

		//当たったらエフェクトかかるかかからないか
		[SerializeField]
		private bool HIT_EFFECT;
		[SerializeField]
		private bool STAY_EFFECT;

		//格納変数、これをつけた物体に対して速度ベクトルを落とす。
		[SerializeField]
		private float DECAY_POWER_HIT;
		[SerializeField]
		private float DECAY_POWER_STAY;

		//回転のみのスカフラベクトルを落とすか落とさないか
		[SerializeField]
		private bool ROT_ONLY;

		//格納変数、オブジェクトに対して次にエフェクトをかける時間間隔
		[SerializeField]
		private float DECAY_INTERVAL;
		/// <summary>
		/// One countdown for the whole cushion, not one per object, so a stay effect on one object
		/// also delays the effect for every other object.
		/// </summary>
		private float mDecayInterval;


		/// <summary>
		/// After the reciprocal, a hit setting of 2 becomes 0.5. That halves velocity and scales
		/// angular velocity by 0.25.
		/// </summary>
		void Start ()
		{
				//格納変数の逆数をする。あとの計算で早くなっちゃう
				DECAY_POWER_HIT = 1 / DECAY_POWER_HIT;
				DECAY_POWER_STAY = 1 / DECAY_POWER_STAY;
				// Starting at zero lets the first stay contact take effect at once.
				mDecayInterval = 0.0f;
		}
		
		void Update ()
		{
				//クッション自体の処理
				mDecayInterval -= Time.deltaTime;
		}

		/// <summary>
		/// Only the parent's tag is checked here. &amp;&amp; binds tighter than ||, so each tag is
		/// paired with its own flag.
		/// </summary>
		void OnCollisionEnter (Collision col)
		{
		//フラグがtrueなら処理を進める
				if (HIT_EFFECT) {
						//プレイヤーならプレイヤーフラグを持っているか確認
						if (col.transform.parent.tag == Challenge_Data.TAG_PLAYER && IS_PLAYER || col.transform.parent.tag == Challenge_Data.TAG_TARGET && IS_TARGET) {
								//回転だけじゃないなら移動速度を調整する
								if (ROT_ONLY == false) {
					//移動速度調整
										col.transform.parent.rigidbody.velocity *= DECAY_POWER_HIT;
								}

				//回転速度調整
								col.transform.parent.rigidbody.angularVelocity *= DECAY_POWER_HIT / 2;
						}
				}
		}
	
		void OnCollisionStay (Collision col)
		{

				//フラグがtrueなら処理を進める
				if (STAY_EFFECT) {
						//インターバルによる時間制限
						if (mDecayInterval <= 0.0f) {
					//プレイヤーならプレイヤーフラグを持っているか確認
								if (col.transform.parent.tag == Challenge_Data.TAG_PLAYER && IS_PLAYER || col.transform.parent.tag == Challenge_Data.TAG_TARGET && IS_TARGET) {
						//回転だけじゃないなら移動速度を調整する
										if (ROT_ONLY == false) {
								//移動速度調整
												col.transform.parent.rigidbody.velocity *= DECAY_POWER_STAY;
										}

				//回転速度調整
										col.transform.parent.rigidbody.angularVelocity *= DECAY_POWER_STAY / 2;
										mDecayInterval = DECAY_INTERVAL;

								}
								// This check is independent of the parent check above, so an
								// object whose own tag and parent's tag both qualify is slowed
								// twice in one call. This branch uses the collider's attached
								// rigidbody and skips the object when it has none.
								if (col.transform.tag == Challenge_Data.TAG_PLAYER && IS_PLAYER || col.transform.tag == Challenge_Data.TAG_TARGET && IS_TARGET) {
										if (col.rigidbody) {
												//回転だけじゃないなら移動速度を調整する
												if (ROT_ONLY == false) {
														//移動速度調整
														col.rigidbody.velocity *= DECAY_POWER_STAY;
												}
												
												//回転速度調整
												col.rigidbody.angularVelocity *= DECAY_POWER_STAY / 2;
												mDecayInterval = DECAY_INTERVAL;
										}
								}
						}
				}
		}

		/// <summary>
		/// Unlike the stay handlers, the collider's own tag is tried only when the parent's tag
		/// does not qualify, so one entry scales an object at most once.
		/// </summary>
		void OnTriggerEnter (Collider col)
		{
				//フラグがtrueなら処理を進める
				if (HIT_EFFECT) {
						//プレイヤーならプレイヤーフラグを持っているか確認
						if (col.transform.parent.tag == Challenge_Data.TAG_PLAYER && IS_PLAYER || col.transform.parent.tag == Challenge_Data.TAG_TARGET && IS_TARGET) {
								//回転だけじゃないなら移動速度を調整する
								if (ROT_ONLY == false) {
										//移動速度調整
										col.transform.parent.rigidbody.velocity *= DECAY_POWER_HIT;
								}
								//回転速度調整
								col.transform.parent.rigidbody.angularVelocity *= DECAY_POWER_HIT / 2;

						} else  if (col.transform.tag == Challenge_Data.TAG_PLAYER && IS_PLAYER || col.transform.tag == Challenge_Data.TAG_TARGET && IS_TARGET) {
								if (col.rigidbody) {
					//回転だけじゃないなら移動速度を調整する
										if (ROT_ONLY == false) {
											//移動速度調整
												col.rigidbody.velocity *= DECAY_POWER_HIT;
										}
										
				//回転速度調整
										col.rigidbody.angularVelocity *= DECAY_POWER_HIT / 2;
					}
				}
				}
		}
	
		void OnTriggerStay (Collider col)
		{
				//フラグがtrueなら処理を進める
				if (STAY_EFFECT) {
						//インターバルによる時間制限
						if (mDecayInterval <= 0.0f) {
								//プレイヤーならプレイヤーフラグを持っているか確認
								if (col.transform.parent.tag == Challenge_Data.TAG_PLAYER && IS_PLAYER || col.transform.parent.tag == Challenge_Data.TAG_TARGET && IS_TARGET) {
										//回転だけじゃないなら移動速度を調整する
										if (ROT_ONLY == false) {
												//移動速度調整
												col.transform.parent.rigidbody.velocity *= DECAY_POWER_STAY;
										}
										//回転速度調整
										col.transform.parent.rigidbody.angularVelocity *= DECAY_POWER_STAY / 2;
										mDecayInterval = DECAY_INTERVAL;
								}
								// Same two independent checks as in OnCollisionStay. Each one
								// restarts the shared countdown when it applies.
								if (col.transform.tag == Challenge_Data.TAG_PLAYER && IS_PLAYER || col.transform.tag == Challenge_Data.TAG_TARGET && IS_TARGET) {
										if (col.rigidbody) {
												//回転だけじゃないなら移動速度を調整する
												if (ROT_ONLY == false) {
														//移動速度調整
														col.rigidbody.velocity *= DECAY_POWER_STAY;
												}

												//回転速度調整
												col.rigidbody.angularVelocity *= DECAY_POWER_STAY / 2;
												mDecayInterval = DECAY_INTERVAL;
										}
								}
						}
				}
		}
}
