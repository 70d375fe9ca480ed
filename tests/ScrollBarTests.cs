using UnityEngine;
using Xunit;

/// <summary>A scroll list with a bar, as the eraser lists have: the knob is found under the finger and drags the list.</summary>
public class ScrollBarTests : GameTestBase
{
	[Fact]
	public void ADragStartedOnTheKnobMovesTheListTowardItsEndByTheBarsScale()
	{
		ScrollManager scroll = EngineHost.CreateBlank(typeof(ScrollManager), "Scroll").GetComponent<ScrollManager>();
		GameObject knob = Get<GameObject>(scroll, "scrollBarKnob");
		knob.AddComponent<BoxCollider>().size = new Vector3(40f, 40f, 1f);
		Set(scroll, "scrollBarLength", 400f);
		scroll.SetEndAnchorPos(-2000f, 0f, 0f);

		EngineHost.Touch(new Vector3(10f, 0f, 0f), true);
		EngineHost.Step(FRAME);
		EngineHost.Touch(new Vector3(110f, 0f, 0f), true);
		EngineHost.Step(FRAME);
		Assert.True(scroll.IsTouchScrollBarKnob() && scroll.GetScrollFlg());
		Assert.Equal(-500f, scroll.GetScrollObj().localPosition.x, 1);
		Assert.Equal(100f, knob.transform.localPosition.x, 1);

		// Away from the knob, a drag moves the list with the finger.
		EngineHost.Touch(Input.mousePosition, false);
		EngineHost.Step(FRAME);
		EngineHost.Touch(new Vector3(300f, 0f, 0f), true);
		EngineHost.Step(FRAME);
		EngineHost.Touch(new Vector3(250f, 0f, 0f), true);
		EngineHost.Step(FRAME);
		Assert.False(scroll.IsTouchScrollBarKnob());
		Assert.Equal(-550f, scroll.GetScrollObj().localPosition.x, 1);
	}
}
