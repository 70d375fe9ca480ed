// Stand-in for the InfiniteScroll of the uGUI-Infinite-Scroll sample (InfiniteScroll,
// IInfiniteScrollSetup, Item), written from its callers. A vertical list of a few rows cloned from one
// item: the content's scroll is its localPosition.y, one ItemScale a row, and as it scrolls the row
// that leaves one end of the window is moved to the other and told its new index through onUpdateItem.
// An Item shows its number (index + 1).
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
	public class OnItemPositionChange : UnityEngine.Events.UnityEvent<int, GameObject> { }

	/// <summary>The row that the others are cloned from, and how many rows there are.</summary>
	[SerializeField]
	RectTransform mItemBase;
	[SerializeField]
	int mRowCount = 9;

	public OnItemPositionChange onUpdateItem = new OnItemPositionChange();

	GameObject[] mRows;
	/// <summary>The index of the window's first row.</summary>
	int mFirst;

	public float ItemScale { get { return mItemBase.sizeDelta.y; } }

	void Start()
	{
		IInfiniteScrollSetup[] setups = GetComponents<IInfiniteScrollSetup>();
		mItemBase.gameObject.SetActive(false);
		mRows = new GameObject[mRowCount];
		for (int i = 0; i < mRowCount; i++)
		{
			mRows[i] = Instantiate(mItemBase.gameObject);
			mRows[i].transform.SetParent(transform, false);
			mRows[i].SetActive(true);
			Place(i);
			foreach (IInfiniteScrollSetup setup in setups) setup.OnUpdateItem(i, mRows[i]);
		}
		foreach (IInfiniteScrollSetup setup in setups) setup.OnPostSetupItems();
	}

	/// <summary>The window starts at the first row in view.</summary>
	void Update()
	{
		int first = (int)System.Math.Floor(transform.localPosition.y / ItemScale);
		while (mFirst < first)
		{
			mFirst++;
			Moved(mFirst + mRowCount - 1);
		}
		while (mFirst > first)
		{
			mFirst--;
			Moved(mFirst);
		}
	}

	/// <summary>The row that now stands for the index goes to its place and is told so.</summary>
	void Moved(int index)
	{
		Place(index);
		onUpdateItem.Invoke(index, Row(index));
	}

	void Place(int index)
	{
		Row(index).transform.localPosition = new Vector3(0, -ItemScale * index, 0);
	}

	GameObject Row(int index)
	{
		return mRows[((index % mRowCount) + mRowCount) % mRowCount];
	}
}

public class Item : UIBehaviour
{
	[SerializeField]
	Text mText;

	public void UpdateItem(int count)
	{
		mText.text = (count + 1).ToString("00");
	}
}
