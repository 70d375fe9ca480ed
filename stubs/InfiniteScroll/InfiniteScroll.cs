// Stand-in for the InfiniteScroll of the uGUI-Infinite-Scroll sample (InfiniteScroll,
// IInfiniteScrollSetup, Item), written from its callers: a vertical list of a few items cloned from a
// prototype. As the content scrolls, an item that leaves one end goes to the other and is reported
// through onUpdateItem with its new index. The content's scroll is its localPosition.y (anchors are
// not modelled), and an Item shows its number (index + 1) in its Text.
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public interface IInfiniteScrollSetup
{
	void OnPostSetupItems();
	void OnUpdateItem(int itemCount, GameObject obj);
}

public class InfiniteScroll : UIBehaviour
{
	[System.Serializable]
	public class OnItemPositionChange : UnityEngine.Events.UnityEvent<int, GameObject> { }

	[SerializeField]
	RectTransform itemPrototype;
	[SerializeField, Range(0, 30)]
	int instantateItemCount = 9;

	public OnItemPositionChange onUpdateItem = new OnItemPositionChange();

	readonly LinkedList<GameObject> mItems = new LinkedList<GameObject>();
	float mDiffPreFramePosition;
	int mCurrentItemNo;

	/// <summary>The height of one item: the prototype's.</summary>
	public float ItemScale { get { return itemPrototype.sizeDelta.y; } }

	/// <summary>Makes the items; each controller fills them, then is told that the set-up is over.</summary>
	void Start()
	{
		IInfiniteScrollSetup[] controllers = GetComponents<IInfiniteScrollSetup>();
		itemPrototype.gameObject.SetActive(false);
		for (int i = 0; i < instantateItemCount; i++)
		{
			GameObject item = Instantiate(itemPrototype.gameObject);
			item.transform.SetParent(transform, false);
			item.name = i.ToString();
			item.transform.localPosition = new Vector3(0, -ItemScale * i, 0);
			mItems.AddLast(item);
			item.SetActive(true);
			foreach (IInfiniteScrollSetup controller in controllers) controller.OnUpdateItem(i, item);
		}
		foreach (IInfiniteScrollSetup controller in controllers) controller.OnPostSetupItems();
	}

	void Update()
	{
		float position = -transform.localPosition.y;
		while (position - mDiffPreFramePosition < -ItemScale * 2)
		{
			mDiffPreFramePosition -= ItemScale;
			GameObject item = mItems.First.Value;
			mItems.RemoveFirst();
			mItems.AddLast(item);
			item.transform.localPosition = new Vector3(0, -ItemScale * (instantateItemCount + mCurrentItemNo), 0);
			onUpdateItem.Invoke(mCurrentItemNo + instantateItemCount, item);
			mCurrentItemNo++;
		}
		while (position - mDiffPreFramePosition > 0)
		{
			mDiffPreFramePosition += ItemScale;
			GameObject item = mItems.Last.Value;
			mItems.RemoveLast();
			mItems.AddFirst(item);
			mCurrentItemNo--;
			item.transform.localPosition = new Vector3(0, -ItemScale * mCurrentItemNo, 0);
			onUpdateItem.Invoke(mCurrentItemNo, item);
		}
	}
}

public class Item : UIBehaviour
{
	[SerializeField]
	Text uiText;

	public void UpdateItem(int count) { uiText.text = (count + 1).ToString("00"); }
}
