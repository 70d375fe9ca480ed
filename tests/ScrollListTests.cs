/*
 * Builds a ScrollRect whose content carries one of the three item controllers and gives the
 * InfiniteScroll a 100-high item prototype. It then checks the movement type the controller sets,
 * the texts of the first nine rows, and what sits at row 30 once the content is scrolled.
 */
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>The scroll lists: the sample's item controllers on an InfiniteScroll of nine items.</summary>
public class ScrollListTests : GameTestBase
{
	[Theory]
	[InlineData(typeof(ItemControllerInfinite), ScrollRect.MovementType.Unrestricted, "31", true)]
	[InlineData(typeof(ItemControllerLimited), ScrollRect.MovementType.Elastic, null, false)]
	[InlineData(typeof(ItemControllerLoop), ScrollRect.MovementType.Unrestricted, "04", true)]
	public void ItemsAreFilledAtSetUpAndAsTheListScrolls(Type controller, ScrollRect.MovementType movement, string row30, bool shown)
	{
		ScrollRect scroll = new GameObject("Scroll").AddComponent<ScrollRect>();
		GameObject content = new GameObject("Content");
		content.transform.SetParent(scroll.transform, false);
		RectTransform rect = content.AddComponent<RectTransform>();
		content.AddComponent(controller);
		GameObject prototype = EngineHost.CreateBlank(typeof(Item), "Item");
		prototype.GetComponent<RectTransform>().sizeDelta = new Vector2(0, 100);
		Set(content.GetComponent<InfiniteScroll>(), "mItemBase", prototype.GetComponent<RectTransform>());
		EngineHost.Step(FRAME);
		Assert.Equal(movement, scroll.movementType);
		// Row r is the content child at local y -100 * r, since each item is 100 high; Single
		// fails the test if no child, or more than one, sits at that height.
		Func<int, GameObject> row = r => content.transform.Cast<Transform>().Single(t => t.localPosition.y == -100 * r).gameObject;
		Func<int, string> text = r => Get<Text>(row(r).GetComponent<Item>(), "mText").text;
		Assert.Equal("01", text(0));
		Assert.Equal("09", text(8));

		// Scrolled down 28 rows: the rows that left the top come in at the bottom.
		content.transform.localPosition = new Vector3(0, 2800, 0);
		EngineHost.Step(FRAME);
		Assert.Equal(shown, row(30).activeSelf);
		if (row30 != null) Assert.Equal(row30, text(30));
		if (controller == typeof(ItemControllerLimited))
		{
			// The limited list ends at 30 items, so row 29 holds the last one and the content
			// grows to 30 × 100 = 3000 high.
			Assert.Equal("30", text(29));
			Assert.Equal(3000, rect.sizeDelta.y);
		}
	}
}
