/*
 * Animates a point counter on a TextMesh from an old total to a new one. SetBeforePoint shows the
 * starting total. SetAfterPoint computes a per-tick step and, after a 0.8 second wait, FixedUpdate
 * adds that step each fixed tick until the target is reached. It then snaps to the target and
 * pulses the scale up to 1.8 and back.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class MiniGame_Point : MonoBehaviour
{
    // 表示文字列
    public TextMesh pointText;

    private float beforePoint;
    private float afterPoint;
    private bool plusFlg;
    private float plusPoint;

    void Start () {

    }
    
    // 固定フレーム処理
    void FixedUpdate () {

        if( plusFlg ) {
            if( beforePoint < afterPoint ) {
                beforePoint += plusPoint;
            } else {
                beforePoint = afterPoint;
                plusFlg = false;

                // 拡大して戻す
                iTween.ScaleTo(
                    this.gameObject,
                    iTween.Hash(
                        "x", 1.8f,
                        "y", 1.8f,
                        "time", 0.3f,
                        "islocal", true,
                        "easetype", iTween.EaseType.easeOutQuad
                    )
                );
                iTween.ScaleTo(
                    this.gameObject,
                    iTween.Hash(
                        "x", 1.0f,
                        "y", 1.0f,
                        "time", 0.3f,
                        "islocal", true,
                        "delay", 0.3f,
                        "easetype", iTween.EaseType.easeInQuad
                    )
                );

            }
        }

        pointText.text = string.Empty + (int)beforePoint;
    }

    public void SetBeforePoint( int point ) {
        beforePoint = afterPoint = point;
        pointText.text = string.Empty + beforePoint;
    }

    public void SetAfterPoint( int point ) {
        afterPoint = point;
        // The gap is split into 300 equal steps: 1000 to 1300 gives 1 point per tick. A target
        // equal to or below the start snaps on the first tick.
        plusPoint = afterPoint - beforePoint;
        plusPoint /= 300.0f;

        // Started by name, so the string must match the coroutine's method name.
        StartCoroutine( "PlusFlg" );
    }
    
    IEnumerator PlusFlg () {
        yield return new WaitForSeconds( 0.8f );
        plusFlg = true;
    }
}
