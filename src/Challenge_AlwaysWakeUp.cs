/*
 * After the game starts, wakes the player's eraser rigidbody whenever physics puts it to sleep, so
 * it keeps being simulated every frame.
 */
using UnityEngine;

public class Challenge_AlwaysWakeUp : MonoBehaviour {

    bool isPlayer = true;

    void Update()
    {
        if (!SingletonCustom<Challenge_PlayerManager>.Instance.GetGameStartFlg())
            return;

        if(isPlayer && SingletonCustom<Challenge_PlayerManager>.Instance.GetMyEraser().rigidbody.IsSleeping())
        {
            SingletonCustom<Challenge_PlayerManager>.Instance.GetMyEraser().rigidbody.WakeUp();
        }
    }
}
