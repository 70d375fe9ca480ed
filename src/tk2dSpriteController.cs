using UnityEngine;

/// <summary>
/// tk2dスプライトの操作クラス
/// Wraps the tk2dSprite on the same object: the sprite name, the colour (red, green and blue from
/// 0 to 255, alpha from 0 to 1) and the scale.
/// </summary>
public class tk2dSpriteController : MonoBehaviour
{
	#region Field

	/// <summary>
	/// 操作するスプライト
	/// </summary>
	private tk2dSprite mSprite;

	/// <summary>
	/// 表示中のテクスチャ名
	/// </summary>
	private string mTextureName = string.Empty;

	#endregion


	#region Property

	private tk2dSprite Sprite
	{
		get
		{
			if (mSprite == null)
			{
				mSprite = GetComponent<tk2dSprite>() ?? gameObject.AddComponent<tk2dSprite>();
			}
			return mSprite;
		}
	}

	/// <summary>
	/// テクスチャ名
	/// </summary>
	public string TextureName
	{
		get { return mTextureName; }
		set
		{
			mTextureName = value;
			Sprite.SetSprite(value);
		}
	}

	/// <summary>
	/// 色（RGBは0～255、Aは0～1）
	/// </summary>
	public float ColorR
	{
		get { return Sprite.color.r * 255.0f; }
		set { Color c = Sprite.color; c.r = value / 255.0f; Sprite.color = c; }
	}
	public float ColorG
	{
		get { return Sprite.color.g * 255.0f; }
		set { Color c = Sprite.color; c.g = value / 255.0f; Sprite.color = c; }
	}
	public float ColorB
	{
		get { return Sprite.color.b * 255.0f; }
		set { Color c = Sprite.color; c.b = value / 255.0f; Sprite.color = c; }
	}
	public float ColorA
	{
		get { return Sprite.color.a; }
		set { Color c = Sprite.color; c.a = value; Sprite.color = c; }
	}

	/// <summary>
	/// スケール
	/// </summary>
	public float ScaleX
	{
		set { Vector3 s = Sprite.scale; s.x = value; Sprite.scale = s; }
	}
	public float ScaleY
	{
		set { Vector3 s = Sprite.scale; s.y = value; Sprite.scale = s; }
	}

	#endregion
}
