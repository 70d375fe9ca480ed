// Stand-in for 2D Toolkit's sprites (tk2dBaseSprite, tk2dSprite, tk2dSpriteCollectionData). Nothing is
// drawn: a sprite keeps its colour, scale and the name of the sprite it shows.
using UnityEngine;

public class tk2dSpriteCollectionData : MonoBehaviour { }

public class tk2dBaseSprite : MonoBehaviour
{
	public Color color = Color.white;
	public Vector3 scale = Vector3.one;
	public tk2dSpriteCollectionData Collection;
	[SerializeField]
	string mSpriteName = string.Empty;

	/// <summary>The name of the sprite shown, as SetSprite last set it.</summary>
	public string CurrentSpriteName { get { return mSpriteName; } }

	public void SetSprite(string name) { mSpriteName = name; }
	public void SetSprite(tk2dSpriteCollectionData collection, string name)
	{
		Collection = collection;
		mSpriteName = name;
	}
}

public class tk2dSprite : tk2dBaseSprite { }
