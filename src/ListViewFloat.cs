/*
 * A list view that shows ListViewFloatFloatItem data in ListViewFloatComponent rows.
 */
using UIWidgets;

namespace Issues
{
	public class ListViewFloat : ListViewCustom<ListViewFloatComponent, ListViewFloatFloatItem>
	{
	}
}
