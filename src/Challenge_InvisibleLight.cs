/*
 * Calls SetVisibleLight(false) on the stage manager once, when this component starts.
 */
using UnityEngine;

public class Challenge_InvisibleLight : MonoBehaviour
{

    private void Start()
    {
        SingletonCustom<Challenge_StageManager>.Instance.SetVisibleLight( false );
    }
}
