/*
 * A list row that shows one float item. It names itself by its index and the item's height, and
 * sets that height as its preferred layout height one frame later.
 */
using System;
using UIWidgets;
using UnityEngine;
using UnityEngine.UI;

namespace Issues
{
	[RequireComponent(typeof(LayoutElement))]
	public class ListViewFloatComponent : ListViewItem, IViewData<ListViewFloatFloatItem>
	{
		public ListViewFloatFloatItem Item { get; protected set; }

		[SerializeField]
		public TextAdapter Text;

		public virtual void SetData(ListViewFloatFloatItem item)
		{
			Item = item;

			name = "Item " + Index + ": " + item.Height;

			if (Text != null)
			{
				Text.text = name;
			}
			// The lambda reads Item when it runs next frame, so the newest item set before then
			// decides the height.
			Updater.RunOnceNextFrame(this, () => LayoutElement.preferredHeight = Item.Height);
		}
	}
}
