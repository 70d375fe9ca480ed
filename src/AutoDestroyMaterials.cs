/*
 * When the object is destroyed, immediately destroys each material on its Renderer, provided a
 * Renderer exists.
 */
using UnityEngine;

public class AutoDestroyMaterials : MonoBehaviour
{
    [System.NonSerialized]
    public bool IsRoot = true;

    void OnDestroy()
    {
        Renderer renderer = GetComponent<Renderer>();
        if (renderer != null && renderer.materials != null)
        {
            foreach (var item in renderer.materials)
            {
                DestroyImmediate(item);
            }
        }
    }
}
