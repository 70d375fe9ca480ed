// Stand-in for 2D Toolkit's legacy button: a tap sends its message to its target object.
using UnityEngine;

public class tk2dButton : MonoBehaviour
{
	public GameObject targetObject;
	public string messageName = string.Empty;

	/// <summary>What a tap does: the message goes to the target.</summary>
	public void OnClick()
	{
		if (targetObject != null && messageName != string.Empty) targetObject.SendMessage(messageName);
	}
}
