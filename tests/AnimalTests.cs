/*
 * Tests that the animal widgets fill with data at start, show and colour their rows, sort, list
 * tree nodes and show tooltips. Each test builds its own Scene, then checks either the text a
 * console command prints, through Commands, or the widgets' state directly.
 */
using System.Linq;
using Example;
using Issues.Widgets;
using UIWidgets;
using UnityEngine.UI;
using Xunit;

namespace Tests
{
	public class AnimalTests
	{
		/// <summary>
		/// A field initializer runs once per test, because xUnit makes a new class instance for
		/// each test, so no test sees another's changes.
		/// </summary>
		readonly Scene scene = new Scene();

		static string Name(string row)
		{
			// The row's first column, before the first " | ", is the name, as in "Name 0002 | ...
			// | ...".
			return row.Split(" | ")[0];
		}

		[Fact]
		public void StartFillsEveryWidget()
		{
			var animals = scene.Animals;
			// Left list and tile view share one data source object, so a change made through one
			// shows in the other.
			Assert.Same(animals.LeftListView.DataSource, animals.TileView.DataSource);
			Assert.Equal(new[] { 8, 15, 50, 50, 50, 20, 20 }, new[] { animals.LeftListView.DataSource.Count, animals.RightListView.DataSource.Count, animals.Table.DataSource.Count, animals.Autocomplete.DataSource.Count, animals.AutoCombobox.Autocomplete.DataSource.Count, animals.Combobox.ListView.DataSource.Count, animals.ComboboxMultiselect.ListView.DataSource.Count });
			// The auto-combobox's list reads the same list object as its autocomplete.
			Assert.Same(animals.AutoCombobox.Combobox.ListView.DataSource.ListReference(), animals.AutoCombobox.Autocomplete.DataSource);
			Assert.Equal(10, animals.TreeView.Nodes.Count);
			Assert.Equal(2, animals.TreeGraph.Nodes.Count);
		}

		[Fact]
		public void ListsShowTheirAnimalsAndSelectionColoursTheRow()
		{
			var left = Commands.Rows(scene, "show left");
			Assert.Equal(Enumerable.Range(0, 8).Select(x => "Name 000" + x), left.Select(Name));
			Assert.Equal(left, Commands.Rows(scene, "show tile"));
			Assert.Equal(15, Commands.Rows(scene, "show right").Length);
			Assert.Equal(50, Commands.Rows(scene, "show table").Length);

			Assert.Equal("   2 * Name 0002", Commands.Run(scene, "select left 2")[3].Split(" | ")[0]);
			var rows = scene.Animals.LeftListView.Components;
			// Selection recolours both the row's background and each of its three texts. Rows that
			// are not selected keep the default colours.
			Assert.Equal(ListViewItem.SelectedBackgroundColor, rows[2].GetComponent<Graphic>().color);
			Assert.All(new[] { rows[2].Name, rows[2].Weight, rows[2].Age }, x => Assert.Equal(ListViewItem.SelectedColor, x.color));
			Assert.Equal(ListViewItem.DefaultBackgroundColor, rows[1].GetComponent<Graphic>().color);
			Assert.Equal(ListViewItem.DefaultColor, rows[1].Name.color);
		}

		[Fact]
		public void SortingAFieldTwiceReversesIt()
		{
			// The age is the third column, index 2. Sorting by age a second time reverses the
			// order that the first sort gave.
			var ages = Commands.Rows(scene, "sort age").Select(x => int.Parse(x.Split(" | ")[2])).ToArray();
			Assert.Equal(ages.OrderBy(x => x), ages);
			Assert.Equal(ages.Reverse(), Commands.Rows(scene, "sort age").Select(x => int.Parse(x.Split(" | ")[2])));
			var names = Commands.Rows(scene, "sort name").Select(Name).ToArray();
			Assert.Equal(names.OrderBy(x => x), names);
		}

		[Fact]
		public void SortingAFieldWithoutComparerChangesNothing()
		{
			var table = scene.Animals.Table;
			table.SortByWeight();
			var order = table.DataSource.ToArray();
			// Toggling the None field leaves the order as it was. The next SortByWeight still
			// gives the reverse, so the weight direction outlives the toggle.
			table.ToggleSort(ComparersFieldsAnimal.None);
			Assert.Equal(order, table.DataSource);
			table.SortByWeight();
			Assert.Equal(order.Reverse(), table.DataSource);
		}

		[Fact]
		public void TreeShowsNodesDepthFirstIndentedByDepth()
		{
			var rows = Commands.Rows(scene, "show tree");
			Assert.Equal(310, rows.Length);
			// Children follow their parent depth first, with two spaces of indent for each level.
			Assert.Equal(new[] { "Node 0", "  Node 0.0", "    Node 0.0.0", "    Node 0.0.1" }, rows.Take(4).Select(Name));
			Assert.Equal("  Node 9.4", Name(rows[304]));
			var row = scene.Animals.TreeView.Components[0];
			// Clearing the row's data clears Item but leaves the text it showed before.
			row.SetData(null, 0);
			Assert.Null(row.Item);
			Assert.Equal("Node 0", row.Name.text);
		}

		[Fact]
		public void TreeGraphShowsEveryNode()
		{
			var rows = Commands.Rows(scene, "show graph").Select(Name).ToArray();
			Assert.Equal(20, rows.Length);
			Assert.Equal(new[] { "Node 0", "Node 0.0", "Node 0.0.0", "Node 0.0.1", "Node 0.1" }, rows.Take(5));
		}

		[Fact]
		public void TooltipShowsTheHoveredRowOrViewerAndHidesOnLeave()
		{
			var row = Commands.Rows(scene, "show left")[3];
			Assert.Equal(row, Commands.Run(scene, "hover left 3")[1]);
			Assert.Equal("hidden", Commands.Run(scene, "leave")[1]);
			Assert.Equal("Viewer animal | 12.5 | 7", Commands.Run(scene, "hover viewer")[1]);

			// Removing the first animal shortens the list from 8 to 7, so row 7 no longer has an
			// item. It must have left its tooltip's targets, because PointerEnter then finds no
			// registration and hides the tooltip.
			var cached = scene.Animals.LeftListView.Components[7];
			scene.Animals.LeftListView.DataSource.RemoveAt(0);
			cached.Tooltip.PointerEnter(cached.gameObject);
			Assert.False(cached.Tooltip.gameObject.activeSelf);
		}

		[Fact]
		public void RowRegistersWithItsTooltipOnlyWhileItHasAnItem()
		{
			var row = scene.Animals.RightListView.Components[0];
			var tooltip = row.Tooltip;
			// Clearing Item must unregister the row, so PointerEnter hides the tooltip.
			row.Item = null;
			tooltip.PointerEnter(row.gameObject);
			Assert.False(tooltip.gameObject.activeSelf);

			row.Item = scene.Animals.Table.DataSource[0];
			tooltip.PointerEnter(row.gameObject);
			// Setting Item registers the row again with that animal, which becomes CurrentData on
			// hover.
			Assert.Same(scene.Animals.Table.DataSource[0], tooltip.CurrentData);

			// Replacing Tooltip must unregister the row from the old tooltip.
			row.Tooltip = null;
			tooltip.PointerEnter(row.gameObject);
			Assert.False(tooltip.gameObject.activeSelf);
		}
	}
}
