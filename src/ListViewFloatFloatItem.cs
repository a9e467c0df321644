/*
 * The data item for the float list: a height plus text with one numbered line per line count, each
 * line showing the height.
 */
using UnityEngine;

namespace Issues
{
	public class ListViewFloatFloatItem
	{
		public float Height;

		public string Text;

		public ListViewFloatFloatItem(float height)
		{
			Height = height;
			// One line per started 100 units, so a height of 230 gives CeilToInt(2.3) = 3 lines.
			SetText(Mathf.CeilToInt(height / 100f));
		}

		public ListViewFloatFloatItem(float height, int lines)
		{
			Height = height;
			SetText(lines);
		}

		void SetText(int lines)
		{
			Text = string.Empty;
			for (var i = 0; i < lines; i++)
			{
				Text += string.Format("{0}. {1}\r\n", i, Height);
			}
		}
	}
}
