/*
 * Caps an InfiniteScroll at max rows: after setup it subscribes to row updates, makes the parent
 * ScrollRect elastic and sizes the content to hold exactly max rows, while rows outside that range
 * are hidden.
 */
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.EventSystems;

[RequireComponent (typeof(InfiniteScroll))]
public class ItemControllerLimited : UIBehaviour, IInfiniteScrollSetup
{
	[SerializeField, Range (1, 999)] private int max = 30;

	public void OnPostSetupItems ()
	{
		InfiniteScroll infiniteScroll = this.GetComponent<InfiniteScroll> ();
		infiniteScroll.onUpdateItem.AddListener (OnUpdateItem);
		this.GetComponentInParent<UnityEngine.UI.ScrollRect>().movementType = UnityEngine.UI.ScrollRect.MovementType.Elastic;
		RectTransform rectTransform = this.GetComponent<RectTransform>();
		Vector2 vec = rectTransform.sizeDelta;
		// Content height is ItemScale times max, e.g. 100 per row and 30 rows gives 3000, so the
		// elastic scroll stops at the last real row.
		vec.y = infiniteScroll.ItemScale * max;
		rectTransform.sizeDelta = vec;
	}
	
	public void OnUpdateItem (int itemCount, GameObject obj)
	{
		if (itemCount < 0 || itemCount >= max) {
			obj.SetActive (false);
		} else {
			obj.SetActive (true);
			Item item = obj.GetComponentInChildren<Item> ();
			item.UpdateItem (itemCount);
		}
	}
}
