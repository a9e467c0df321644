using UIWidgets;

namespace Issues.Widgets
{
	/// <summary>
	/// ListViewAnimal.
	/// </summary>
	public class ListViewAnimal : ListViewCustom<ListViewComponentAnimal, Animal>
	{
		/// <summary>
		/// Starts as None, which is 0 and has no comparer.
		/// </summary>
		ComparersFieldsAnimal currentSortField;

		/// <summary>
		/// Sort by the specified field.
		/// </summary>
		/// <param name="field">Field.</param>
		public void ToggleSort(ComparersFieldsAnimal field)
		{
			// Choosing the same field again reverses the current order instead of sorting again,
			// which toggles between ascending and descending.
			if (field == currentSortField)
			{
				DataSource.Reverse();
				return;
			}

			// A field without a comparer leaves both the order and currentSortField unchanged.
			if (ComparersAnimal.Comparers.ContainsKey((int)field))
			{
				currentSortField = field;
				DataSource.Sort(ComparersAnimal.Comparers[(int)field]);
			}
		}

		/// <summary>
		/// Sort by Name.
		/// </summary>
		public void SortByName()
		{
			ToggleSort(ComparersFieldsAnimal.Name);
		}

		/// <summary>
		/// Sort by Weight.
		/// </summary>
		public void SortByWeight()
		{
			ToggleSort(ComparersFieldsAnimal.Weight);
		}

		/// <summary>
		/// Sort by Age.
		/// </summary>
		public void SortByAge()
		{
			ToggleSort(ComparersFieldsAnimal.Age);
		}
	}
}
