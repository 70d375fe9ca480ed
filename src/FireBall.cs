/*
 * Moves the object each frame by SPEED units per second along world +z, +x, -z or -x, as chosen by
 * DIRECT, without physics.
 */
using UnityEngine;

public class FireBall : MonoBehaviour
{
    [SerializeField] [Header("速度")]
    public float SPEED;
    //右:1 下:2
    [Header("移動方向　0 ← 上,1 ←　右,2 ← 下 ,3 ← 左")]
    [SerializeField]
    public int DIRECT;
    [Header("移動限界")]
    [SerializeField]
    public float MOVE_LIMIT = 2744.78f;
    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        Vector3 newPos = this.transform.position;

        // Only the two x directions check MOVE_LIMIT. Motion along z never destroys the object,
        // and a DIRECT outside 0 to 3 leaves it in place.
        switch (DIRECT)
        {
            case 0:
                newPos.z += Time.deltaTime * SPEED;
                break;
            case 1:
                newPos.x += Time.deltaTime * SPEED;
                if (newPos.x >= MOVE_LIMIT)
                {
                    // The object is destroyed before the new position is written, so it is never
                    // shown past the limit.
                    Destroy(this.gameObject);
                    return;
                }
                break;
            case 2:
                newPos.z -= Time.deltaTime * SPEED;
                break;
            case 3:
                newPos.x -= Time.deltaTime * SPEED;
                // For direction 3 the limit is a lower bound, so a limit at or to the right of the
                // starting x removes the object on its first frame.
                if (newPos.x <= MOVE_LIMIT)
                {
                    Destroy(this.gameObject);
                    return;
                }
                break;
        }
        this.transform.position = newPos;

    }
}
