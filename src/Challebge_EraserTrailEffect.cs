using UnityEngine;

/// <summary>
/// One inspector flag hides the trail on every instance until any instance is destroyed.
/// </summary>
public class Challebge_EraserTrailEffect : MonoBehaviour {

    /// <summary>
    /// Static and shared by all instances: shown until a flagged instance wakes.
    /// </summary>
    static bool EFFECT_ACTIVE = true;

    [SerializeField]
    bool EFFECT_NON_ACTIVE;

	// Use this for initialization
	void Awake () {
        if (EFFECT_NON_ACTIVE)
        {
            EFFECT_ACTIVE = false;
        }
	}
	
	void Start () {
        // Runs after every Awake, so a flagged instance anywhere in the scene hides all trails.
        gameObject.SetActive(EFFECT_ACTIVE);
	}

    void OnDestroy()
    {
        // Resets the shared flag for the next scene.
        EFFECT_ACTIVE = true;
    }
}
