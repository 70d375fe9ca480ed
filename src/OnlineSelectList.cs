/*
 * Shows one entry in an eraser selection list. SetImage stores the index, picks the thumbnail from
 * the eraser table, and shows or hides an icon depending on whether the COLOR1 variant is
 * unlocked.
 */
using UnityEngine;

public class OnlineSelectList : MonoBehaviour {
	public int index;
	[SerializeField] tk2dSprite sprite;
	[SerializeField] GameObject colorIcon;
	[SerializeField] public tk2dSpriteCollectionData thumbnailSpriteCollection_0;
	[SerializeField] public tk2dSpriteCollectionData thumbnailSpriteCollection_1;

	public void SetImage(int _index) {
		index = _index;
		// An index that is out of range is still stored and returned by GetIndex, but the sprite
		// and icon keep their previous state.
		if( OnlineEraserSetting.EraserTable.Length <= _index ) {
			return;
		}
        // Indices up to 160 read from the first thumbnail collection and higher ones from the
        // second.
        if (index <= 160)
        {
            sprite.SetSprite(thumbnailSpriteCollection_0, OnlineEraserSetting.EraserTable[index].image_name[0]);
        
        }
        else
        {
            sprite.SetSprite(thumbnailSpriteCollection_1, OnlineEraserSetting.EraserTable[index].image_name[0]);
        }
		if (GameSaveData.IsEraserUnlock (_index, GameSaveData.ERASER_COLOR_TYPE.COLOR1)) {
			colorIcon.SetActive(true);
		} else {
			colorIcon.SetActive(false);
		}
	}

	public int GetIndex() {
		return index;
	}
}
