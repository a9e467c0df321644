/*
 * A combobox that lists Animal items through ListViewAnimal and ListViewComponentAnimal rows.
 */
using UIWidgets;

namespace Issues.Widgets
{
	public class ComboboxAnimal : ComboboxCustom<ListViewAnimal, ListViewComponentAnimal, Animal>
	{
	}
}
