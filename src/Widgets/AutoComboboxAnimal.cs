/*
 * A combobox with autocomplete for Animal items, where each item appears as text by its Name.
 */
using UIWidgets;
using UIWidgets.Attributes;
using UIWidgets.Pool;
using UnityEngine;
using UnityEngine.UI;

namespace Issues.Widgets
{
	public class AutoComboboxAnimal : AutoCombobox<Animal, ListViewAnimal, ListViewComponentAnimal, AutocompleteAnimal, ComboboxAnimal>
	{
		protected override string GetStringValue(Animal item)
		{
			return item.Name;
		}
	}
}
