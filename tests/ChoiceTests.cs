/*
 * Tests the choosing widgets: combobox, multiselect combobox, autocomplete, auto-combobox and the
 * list and tree pickers. Each test runs console commands in a new Scene and reads the rows printed
 * back, or sets the autocomplete directly and reads its results list.
 */
using System.Linq;
using Example;
using UIWidgets;
using Xunit;

namespace Tests
{
	public class ChoiceTests
	{
		readonly Scene scene = new Scene();

		static string[] Names(string[] rows)
		{
			// The name is the first " | " column of a row.
			return rows.Select(x => x.Split(" | ")[0]).ToArray();
		}

		[Fact]
		public void ComboboxShowsTheSelectedItemAndMultiselectKeepsAll()
		{
			var chosen = scene.Animals.Combobox.ListView.DataSource[5];
			// A combobox prints only the selected item, as "name | weight | age".
			Assert.Equal(new[] { $"{chosen.Name} | {chosen.Weight} | {chosen.Age}" }, Commands.Rows(scene, "select combo 5"));
			Commands.Run(scene, "select multi 1");
			// Selecting item 3 after item 1 keeps both in the multiselect.
			Assert.Equal(new[] { "Name 0001", "Name 0003" }, Names(Commands.Rows(scene, "select multi 3")));
		}

		[Fact]
		public void AutocompleteShowsMatchesIgnoringCaseAndPutsTheChoiceIntoTheInput()
		{
			var expected = Enumerable.Range(10, 10).Select(x => "Name 00" + x);
			// After Commands.Rows strips seven characters, "input: Name 001" becomes a line
			// without its label. Skip(1) drops that line, leaving the ten matches Name 0010 to
			// Name 0019.
			Assert.Equal(expected, Names(Commands.Rows(scene, "type auto Name 001").Skip(1).ToArray()));
			Assert.Equal(expected, Names(Commands.Rows(scene, "type auto name 001").Skip(1).ToArray()));
			// Only the input line is printed when no animal matches.
			Assert.Equal(new[] { "input: xyz" }, Commands.Run(scene, "type auto xyz").Skip(1));
			Commands.Run(scene, "type auto Name 001");
			Assert.Equal("input: Name 0010", Commands.Run(scene, "select auto 0")[1]);
		}

		[Fact]
		public void FiltersFollowTheirSettingAndCaseSensitivity()
		{
			var autocomplete = scene.Animals.Autocomplete;
			autocomplete.CaseSensitive = true;
			// Under case sensitivity, lower-case "name" matches no animal.
			autocomplete.TextChanged("name 001");
			Assert.Empty(autocomplete.ResultsListView.DataSource);
			autocomplete.TextChanged("001");
			// Before Filter is set to Contains, "001" in the middle of a name matches nothing.
			Assert.Empty(autocomplete.ResultsListView.DataSource);
			autocomplete.Filter = AutocompleteFilter.Contains;
			autocomplete.TextChanged("001");
			// With Contains, Name 0001 comes first, followed by Name 0010 to Name 0019, in data
			// order.
			Assert.Equal(new[] { "Name 0001" }.Concat(Enumerable.Range(10, 10).Select(x => "Name 00" + x)), autocomplete.ResultsListView.DataSource.Select(x => x.Name));
		}

		[Fact]
		public void AutoComboboxSelectsTheChosenResultInItsCombobox()
		{
			Assert.Equal(new[] { "Name 0042" }, Names(Commands.Rows(scene, "type autocombo 042").Skip(1).Take(1).ToArray()));
			var output = Commands.Run(scene, "select autocombo 0");
			Assert.Equal(new[] { "input: Name 0042" }, output.Skip(1).Take(1));
			Assert.Equal(new[] { "autocombo combobox:" }, output.Skip(3).Take(1));
			Assert.Equal("Name 0042", output[4].Substring(7).Split(" | ")[0]);
		}

		[Fact]
		public void ListPickerPutsThePickedAnimalOnTopOfLeftAndCancelChangesNothing()
		{
			var picked = Commands.Rows(scene, "pick-list")[4];
			Assert.Equal(20, Commands.Rows(scene, "show picker").Length);
			Commands.Run(scene, "select picker 4");
			// The animal picked from the picker's twenty rows becomes the first row of the left
			// list.
			Assert.Equal(picked, Commands.Rows(scene, "show left")[0]);
			var left = Commands.Rows(scene, "show left");
			Commands.Run(scene, "pick-list");
			Assert.Equal(left, Commands.Rows(scene, "cancel"));
			// FindObjectsOfType counts only active objects, so this shows that no picker is left
			// active after cancel.
			Assert.False(UnityEngine.Object.FindObjectsOfType<Issues.Widgets.PickerListViewAnimal>().Any());
		}

		[Fact]
		public void TreePickerPutsThePickedNodeOnTopOfTreeAndCancelChangesNothing()
		{
			var picked = Commands.Rows(scene, "pick-tree");
			// The tree picker prints 210 rows: 10 top nodes, 50 below them and 150 below those.
			Assert.Equal(10 + 50 + 150, picked.Length);
			Commands.Run(scene, "select picker 0");
			var tree = Commands.Rows(scene, "show tree");
			Assert.Equal(picked.Take(21), tree.Take(21));
			Commands.Run(scene, "pick-tree");
			Assert.Equal(tree, Commands.Rows(scene, "cancel"));
		}
	}
}
