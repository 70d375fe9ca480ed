// Stand-in for the native dialog plugin (DialogManager): it prints the dialog, and the host or a test
// answers it with Decide or Cancel, which call the game's callback.
using System;
using UnityEngine;

public class DialogManager : MonoBehaviour
{
	static DialogManager sInstance;
	string mDecide = "OK";
	string mCancel = "Cancel";
	Action<bool> mCallback;
	int mLastId;

	public static DialogManager Instance
	{
		get
		{
			if (sInstance == null)
			{
				sInstance = new GameObject("DialogManager").AddComponent<DialogManager>();
				DontDestroyOnLoad(sInstance.gameObject);
			}
			return sInstance;
		}
	}

	public void SetLabel(string decide, string cancel, string close)
	{
		mDecide = decide;
		mCancel = cancel;
	}

	public int ShowSelectDialog(string msg, Action<bool> del)
	{
		mCallback = del;
		Console.WriteLine("[native dialog] " + msg + " [" + mDecide + " / " + mCancel + "]");
		return ++mLastId;
	}

	public void Decide() { Answer(true); }
	public void Cancel() { Answer(false); }

	void Answer(bool result)
	{
		Action<bool> callback = mCallback;
		mCallback = null;
		if (callback != null) callback(result);
	}
}
