/*
 * Autocomplete for Animal items that matches the typed query against each animal's Name, by prefix
 * or by substring, following the CaseSensitive setting.
 */
using UIWidgets;

namespace Issues.Widgets
{
	public class AutocompleteAnimal : AutocompleteCustom<Animal, ListViewComponentAnimal, ListViewAnimal>
	{
		public override bool Startswith(Animal value)
		{
			return UtilitiesCompare.StartsWith(value.Name, Query, CaseSensitive);
		}

		public override bool Contains(Animal value)
		{
			return UtilitiesCompare.Contains(value.Name, Query, CaseSensitive);
		}
		protected override string GetStringValue(Animal value)
		{
			return value.Name;
		}
	}
}
