/*
 * In Awake, shifts this renderer's material render queue by DEPTH and stores the resulting queue
 * in RENDER_QUEUE.
 */
using UnityEngine;

public class Material_Depth : MonoBehaviour {
    
    [SerializeField]
    int                     DEPTH;
    [SerializeField]
    int                     RENDER_QUEUE;

    void Awake()
    {
        gameObject.renderer.material.renderQueue += DEPTH;
        RENDER_QUEUE = gameObject.renderer.material.renderQueue;
    }
}
