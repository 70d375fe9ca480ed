/*
 * Lets an InfiniteScroll fill rows without bounds: after setup it subscribes to row updates and
 * sets the parent ScrollRect to unrestricted movement, then passes each row's index to the Item
 * found under that row.
 */
using UnityEngine;
using UnityEngine.EventSystems;

[RequireComponent (typeof (InfiniteScroll))]
public class ItemControllerInfinite : UIBehaviour, IInfiniteScrollSetup
{
	public void OnPostSetupItems ()
	{
		this.GetComponent<InfiniteScroll>().onUpdateItem.AddListener(OnUpdateItem);
		this.GetComponentInParent<UnityEngine.UI.ScrollRect>().movementType = UnityEngine.UI.ScrollRect.MovementType.Unrestricted;
	}
	
	public void OnUpdateItem (int itemCount, GameObject obj)
	{
		var item = obj.GetComponentInChildren<Item>();
		item.UpdateItem(itemCount);
	}
}
