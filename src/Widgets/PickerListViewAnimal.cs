using UIWidgets;

namespace Issues.Widgets
{
	/// <summary>
	/// PickerListView - PickerCustom + ListView specialization.
	/// </summary>
	public class PickerListViewAnimal : PickerListViewCustom<ListViewAnimal, ListViewComponentAnimal, Animal, PickerListViewAnimal>
	{
	}
}
