// Stand-in for Unity's uGUI (UnityEngine.UI, UnityEngine.EventSystems, UnityEngine.Events) and
// RectTransform: the parts the game uses, which keep their values. Nothing is drawn and no pointer
// reaches them; a UnityEvent calls its listeners when it is invoked.
using System.Collections.Generic;

namespace UnityEngine
{
	/// <summary>Takes the place of an object's Transform when it is added (AddComponent), as in Unity.</summary>
	public sealed class RectTransform : Transform
	{
		[SerializeField]
		Vector2 m_SizeDelta;

		public Vector2 sizeDelta { get { return m_SizeDelta; } set { m_SizeDelta = value; } }
	}
}

namespace UnityEngine.EventSystems
{
	public abstract class UIBehaviour : MonoBehaviour { }
}

namespace UnityEngine.Events
{
	public delegate void UnityAction<T0, T1>(T0 arg0, T1 arg1);

	public abstract class UnityEventBase { }

	[System.Serializable]
	public abstract class UnityEvent<T0, T1> : UnityEventBase
	{
		readonly List<UnityAction<T0, T1>> mCalls = new List<UnityAction<T0, T1>>();

		public void AddListener(UnityAction<T0, T1> call) { mCalls.Add(call); }
		public void Invoke(T0 arg0, T1 arg1)
		{
			foreach (UnityAction<T0, T1> call in mCalls.ToArray()) call(arg0, arg1);
		}
	}
}

namespace UnityEngine.UI
{
	using UnityEngine.EventSystems;

	public class Text : UIBehaviour
	{
		[SerializeField]
		string m_Text = string.Empty;

		public string text { get { return m_Text; } set { m_Text = value; } }
	}

	public class Selectable : UIBehaviour
	{
		[SerializeField]
		bool m_Interactable = true;

		public bool interactable { get { return m_Interactable; } set { m_Interactable = value; } }
	}

	public class InputField : Selectable
	{
		[SerializeField]
		string m_Text = string.Empty;

		public string text { get { return m_Text; } set { m_Text = value; } }
	}

	public class ScrollRect : UIBehaviour
	{
		public enum MovementType { Unrestricted, Elastic, Clamped }

		[SerializeField]
		MovementType m_MovementType = MovementType.Elastic;

		public MovementType movementType { get { return m_MovementType; } set { m_MovementType = value; } }
	}
}
