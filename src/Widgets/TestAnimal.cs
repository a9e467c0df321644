/*
 * A demo scene that fills every Animal widget with random data at start. On demand it shows a
 * clone of a list or tree picker and inserts the chosen animal or node at the top of the left list
 * or the tree. The picker data is also built in Start, so the Show methods expect Start to have
 * run.
 */
using System.Collections.Generic;
using System.Linq;
using UIWidgets;
using UIWidgets.Attributes;
using UIWidgets.WidgetGeneration;
using UnityEngine;

namespace Issues.Widgets
{
	/// <summary>
	/// TestAnimal.
	/// </summary>
	public class TestAnimal : TestBase<Animal>
	{
		public ListViewAnimal LeftListView;
		public ListViewAnimal RightListView;
		public ListViewAnimal TileView;
		public TreeViewAnimal TreeView;
		public ListViewAnimal Table;
		public TreeGraphAnimal TreeGraph;
		public AutocompleteAnimal Autocomplete;
		public AutoComboboxAnimal AutoCombobox;
		public ComboboxAnimal Combobox;
		public ComboboxAnimal ComboboxMultiselect;
		public PickerListViewAnimal PickerListView;
		public PickerTreeViewAnimal PickerTreeView;

		protected virtual void Start()
		{
			// LeftListView and TileView share this one list, so an insert through one, such as the
			// one ShowPickerListView makes, changes the other's data too.
			var defaultList = GenerateList(8);
			LeftListView.DataSource = defaultList;
			TileView.DataSource = defaultList;
			RightListView.DataSource = GenerateList(15);
			Table.DataSource = GenerateList(50);
			TreeView.Nodes = GenerateNodes(new List<int> { 10, 5, 5 }, "Node ");
			TreeGraph.Nodes = GenerateNodes(new List<int> { 2, 3, 2 }, "Node ");
			// ToList gives Autocomplete its own plain List copy of the generated items.
			Autocomplete.DataSource = GenerateList(50).ToList();
			var autocompleteList = GenerateList(50);
			AutoCombobox.Combobox.ListView.DataSource = autocompleteList;
			AutoCombobox.Autocomplete.DataSource = autocompleteList.ListReference();
			Combobox.ListView.DataSource = GenerateList(20);
			ComboboxMultiselect.ListView.DataSource = GenerateList(20);

			// Built once here and given to every picker clone, so all clones show the same list.
			pickerListViewData = GenerateList(20);
			pickerTreeViewNodes = GenerateNodes(new List<int> { 10, 5, 3 }, "Node ");
		}

		ObservableList<Animal> pickerListViewData;
		ObservableList<TreeNode<Animal>> pickerTreeViewNodes;

		/// <summary>
		/// Show PickerListView.
		/// </summary>
		public async void ShowPickerListView()
		{
			// Each call shows a new clone; PickerListView itself is used only as the template
			// here.
			var picker = PickerListView.Clone();
			picker.ListView.DataSource = pickerListViewData;
			var result = await picker.ShowAsync();
			if (result.Success)
			{
				LeftListView.DataSource.Insert(0, result.Value);
			}
		}

		/// <summary>
		/// Show PickerTreeView.
		/// </summary>
		public async void ShowPickerTreeView()
		{
			var picker = PickerTreeView.Clone();
			picker.TreeView.Nodes = pickerTreeViewNodes;
			var result = await picker.ShowAsync();
			if (result.Success)
			{
				TreeView.Nodes.Insert(0, result.Value);
			}
		}

		/// <inheritdoc/>
		protected override Animal GenerateItem(int index)
		{
			// Index 7 gives the name Name 0007. Age is an int in [0, 100000) and Weight is a float
			// in [-1000, 1000].
			return new Animal
			{
				Name = "Name " + index.ToString("0000"),
				Age = Random.Range(0, 100000),
				Weight = Random.Range(-1000f, 1000f),
			};
		}

		/// <inheritdoc/>
		protected override Animal GenerateItem(string name, int index)
		{
			// Keeps the random age and weight from the index-based overload and replaces only the
			// name.
			var animal = GenerateItem(index);
			animal.Name = name;
			return animal;
		}
	}
}
