/*
 * Once the player reaches the goal and until the result screen shows, this object hops with an
 * upward impulse of 0.4 and plays a jump sound every 0.9 to 1.2 s.
 */
using UnityEngine;

public class IchigoChanScript : MonoBehaviour {


	private float clearAnimTimeCount = 0;
	private float clearAnimTimeInterval = 0.9f;

	// Update is called once per frame
	void Update () {
		if(Scene_GoEraser.isShowResult)
		{
			return;
		}
		
		if (SingletonCustom<GoEraserPlayerManager>.Instance.IsGoal())
		{
			clearAnimTimeCount += Time.deltaTime;

			// Each hop resets the count and draws a new random wait for the next one.
			if(clearAnimTimeCount >= clearAnimTimeInterval)
			{
				this.gameObject.rigidbody.AddForce(0, 0.4f,0,ForceMode.Impulse);
				clearAnimTimeCount = 0;
				clearAnimTimeInterval = Random.Range(0.9f,1.2f);
				SingletonCustom<AudioManager>.Instance.SePlay(AudioManager.SE_INDEX.ERASER_JUMP2);
			}
		}

	}
}
