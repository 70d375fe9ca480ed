/*
 * Scales the goal's particle effects by the parent's x scale and plays them on demand. Awake
 * applies the scale once and hides the effect; Play shows it and starts each system without its
 * children.
 */
using UnityEngine;

public class GoalEffectScript : MonoBehaviour {

    private GameObject goalButton;
	// 花火エフェクト.
	public ParticleSystem[] buttonEffect = new ParticleSystem[4];
	
	void Awake ()
	{
        goalButton = transform.parent.gameObject;
        float size = goalButton.transform.localScale.x;
        if (size != 1.0f)
        {
            for (int i = 0; i < buttonEffect.Length; i++)
            {
                buttonEffect[i].startSize *= size;
                buttonEffect[i].startSpeed *= size;
                buttonEffect[i].gravityModifier *= size;
            }
        }

        gameObject.SetActive(false);
    }

    public void UpdateSize()
    {
        goalButton = transform.parent.gameObject;
        float size = goalButton.transform.localScale.x;
        // Multiplies the current values again, so each call compounds: a scale of 2 applied in
        // Awake and once more here gives 4 times the start size.
        if (size != 1.0f)
        {
            for (int i = 0; i < buttonEffect.Length; i++)
            {
                buttonEffect[i].startSize *= size;
                buttonEffect[i].startSpeed *= size;
                buttonEffect[i].gravityModifier *= size;
            }
        }
    }

	// 再生
	public void Play ()
	{
		gameObject.SetActive(true);
		for( int i = 0; i < buttonEffect.Length; i++ ) {
			buttonEffect[i].Play(false);
		}
	}

	void Start () {
	
	}

	// Update is called once per frame
	void Update () {
	
	}
}
