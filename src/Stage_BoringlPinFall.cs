/*
 * While players are in standby, each pin that has fallen is moved to the dropped state, its
 * rotation frozen and its collider turned off, so knocked pins stay out of later shots.
 */
using UnityEngine;

public class Stage_BoringlPinFall : MonoBehaviour
{
    [SerializeField] [HeaderAttribute("ピン")] private Challenge_Object[] pin;

	// Use this for initialization
	void Start ()
    {
	
	}
	
	// Update is called once per frame
	void Update ()
    {
        if (SingletonCustom<Challenge_PlayerManager>.Instance.IsPlayerStandby())
        {
            for (int i = 0; i < pin.Length; i++)
            {
                if (pin[i].IsFall())
                {
                    pin[i].STATE_DROP();
                    pin[i].rigidbody.constraints = RigidbodyConstraints.FreezeRotation;
                    pin[i].collider.enabled = false;
                }
            }
        }
	}
}
