using UnityEngine;

public class Arrow_Blink : MonoBehaviour
{
    [SerializeField]
    tk2dSpriteController    mSprite;
    [SerializeField]
    float                   BLINK_SPEED;
    float                   mTime;
    // Use this for initialization
    void Awake()
    {
        mTime = 0.0f;
    }
    // Update is called once per frame
    void Update()
    {
        mTime += Time.deltaTime;
        // The sine goes negative for half of each cycle, so the arrow stays hidden then. A full
        // cycle takes 2π / BLINK_SPEED seconds.
        mSprite.ColorA = Mathf.Sin(mTime * BLINK_SPEED);
    }
}
