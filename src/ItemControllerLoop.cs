/*
 * After setup this sets the parent ScrollRect of an InfiniteScroll to unrestricted movement and
 * then marks itself set up, and OnUpdateItem fills a row's Item only while that flag is still
 * false.
 */
using UnityEngine;
using UnityEngine.EventSystems;

[RequireComponent (typeof (InfiniteScroll))]
public class ItemControllerLoop : UIBehaviour, IInfiniteScrollSetup
{
	private bool isSetuped; //!< セットアップ済みチェック

	public void OnPostSetupItems ()
	{
		//!< セットアップ済みにする
		this.GetComponentInParent<UnityEngine.UI.ScrollRect>().movementType = UnityEngine.UI.ScrollRect.MovementType.Unrestricted;
		isSetuped = true;
	}
	
	public void OnUpdateItem (int itemCount, GameObject obj)
	{
		//!< セットアップ済みなら処理しない
		if( isSetuped == true )
		{
			return;
		}

		var item = obj.GetComponentInChildren<Item>();
		item.UpdateItem(itemCount);
	}
}
