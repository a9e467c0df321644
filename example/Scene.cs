/*
 * Builds a set of GameObjects that hold the widget components and wires their templates, drag and
 * drop supports and pickers together. It then runs the first frames. Execute splits a command into
 * words and drives a widget with the same calls a user's input would cause. Where a change can
 * wait for Updater, it runs more frames, then prints the rows of the widgets involved through Show
 * and Rows. Execute and its helpers share three pieces of state: objects, keyed by GameObject
 * name; lists, keyed by the word a command uses; and treePicker, which decides what "picker" and
 * "cancel" refer to.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Issues;
using Issues.Widgets;
using UIWidgets;
using UnityEngine;
using UnityEngine.UI;

namespace Example
{
	/// <summary>
	/// Does the engine's part: builds the objects of the test scenes, runs the frames, and turns each command
	/// into what a user does, then prints what the command names.
	/// </summary>
	public class Scene
	{
		/// <summary>
		/// Every GameObject made by Add, keyed by its name. Adding a second object under the same
		/// name replaces the entry. The "id" command, drag targets and the combobox branch of Show
		/// look objects up here.
		/// </summary>
		readonly Dictionary<string, GameObject> objects = new Dictionary<string, GameObject>();

		/// <summary>
		/// List views keyed by command word. An autocomplete name maps to its results list and a
		/// combobox name to its ListView, and "picker" maps to a list picker's list once pick-list
		/// has run.
		/// </summary>
		readonly Dictionary<string, ListViewBase<ListViewComponentAnimal>> lists = new Dictionary<string, ListViewBase<ListViewComponentAnimal>>();

		readonly ListViewFloat floats;

		readonly TestListViewFloat testFloats;

		readonly TooltipAnimal tooltip;

		readonly TooltipViewerAnimal viewer;

		/// <summary>
		/// One row shared by every drag support. BeginDrag copies the dragged item into it, and
		/// Drag prints its texts.
		/// </summary>
		readonly ListViewComponentAnimal dragInfo;

		readonly TestCursor testCursor;

		readonly RectTransform resize;

		/// <summary>
		/// Set only by pick-tree and cleared by pick-list. While it is non-null, "picker" means its
		/// tree in Tree, Select and Show, and cancel closes it.
		/// </summary>
		PickerTreeViewAnimal treePicker;

		/// <summary>
		/// Builds the scene, then runs the first frames: Start, and the work it leaves for the next frame.
		/// </summary>
		public Scene()
		{
			// A fixed seed makes any use of UnityEngine.Random give the same values on each run.
			UnityEngine.Random.InitState(1);
			floats = Add<ListViewFloat>("floats");
			floats.Template = new GameObject("float row").AddComponent<ListViewFloatComponent>();
			floats.Template.Text = floats.Template.gameObject.AddComponent<TextAdapter>();
			// The template is inactive so that only its clones are shown; ShowRows activates each
			// clone it takes.
			floats.Template.gameObject.SetActive(false);
			testFloats = Add<TestListViewFloat>("test floats");
			// Sets the non-public field by reflection, as the inspector would have assigned it.
			Serialize(testFloats, "ListViewFloat", floats);

			tooltip = Add<TooltipAnimal>("tooltip");
			AddTexts(tooltip.gameObject, out tooltip.Name, out tooltip.Weight, out tooltip.Age);
			tooltip.gameObject.SetActive(false);
			viewer = Add<TooltipViewerAnimal>("viewer");
			viewer.Tooltip = tooltip;
			viewer.Data = new Animal { Name = "Viewer animal", Weight = 12.5f, Age = 7 };
			// Not a template: this row stays active and only shows the item being dragged.
			dragInfo = AnimalRow("draginfo");

			Animals = Add<TestAnimal>("animals");
			Animals.LeftListView = AnimalList("left");
			Animals.RightListView = AnimalList("right");
			// Only the right list takes dropped items. EndDrag finds no IDropSupport on the other
			// lists, so a drop on them is refused and the source keeps its item.
			Animals.RightListView.gameObject.AddComponent<ListViewDropSupportAnimal>();
			Animals.TileView = AnimalList("tile");
			Animals.Table = AnimalList("table");
			Animals.TreeView = TreeRows(Add<TreeViewAnimal>("tree"));
			// The tree itself takes dropped items as new root nodes. Its rows, made by TreeRows,
			// take dropped nodes as children.
			Animals.TreeView.gameObject.AddComponent<TreeViewDropSupportAnimal>();
			Animals.TreeGraph = Add<TreeGraphAnimal>("graph");
			Animals.TreeGraph.Template = new GameObject("graph node").AddComponent<TreeGraphComponentAnimal>();
			AddTexts(Animals.TreeGraph.Template.gameObject, out Animals.TreeGraph.Template.Name, out Animals.TreeGraph.Template.Weight, out Animals.TreeGraph.Template.Age);
			Animals.TreeGraph.Template.gameObject.SetActive(false);
			Animals.Autocomplete = Autocomplete("auto", AutocompleteFilter.Startswith);
			Animals.AutoCombobox = Autocomplete("autocombo", AutocompleteFilter.Contains).gameObject.AddComponent<AutoComboboxAnimal>();
			// The AutoComboboxAnimal sits on the same object as the autocomplete it joins, and
			// gets a combobox of its own.
			Animals.AutoCombobox.Autocomplete = Animals.AutoCombobox.GetComponent<AutocompleteAnimal>();
			Animals.AutoCombobox.Combobox = Combobox("autocombo combobox", false);
			Animals.Combobox = Combobox("combo", false);
			Animals.ComboboxMultiselect = Combobox("multi", true);
			Animals.PickerListView = new GameObject("list picker").AddComponent<PickerListViewAnimal>();
			Animals.PickerListView.ListView = Animals.PickerListView.gameObject.AddComponent<ListViewAnimal>();
			Animals.PickerListView.ListView.Template = AnimalTemplate();
			// The picker stays inactive; ShowAsync activates it when it is opened.
			Animals.PickerListView.gameObject.SetActive(false);
			Animals.PickerTreeView = new GameObject("tree picker").AddComponent<PickerTreeViewAnimal>();
			Animals.PickerTreeView.TreeView = TreeRows(Animals.PickerTreeView.gameObject.AddComponent<TreeViewAnimal>());
			Animals.PickerTreeView.gameObject.SetActive(false);

			testCursor = Add<TestCursor>("cursor");
			// A named 32 by 32 texture, so that the cursor command can print a name and a size.
			Serialize(testCursor, "cursor", new Texture2D(32, 32) { name = "placeholder" });
			resize = Add<RectTransform>("resize");
			resize.gameObject.AddComponent<ResizeUI>();
			resize.gameObject.AddComponent<TestResizeMono>();
			Add<TestInputField>("input");
			// All the components must be set up before these frames, in which their Start runs.
			Frames();
		}

		/// <summary>
		/// The TestAnimal scene.
		/// </summary>
		public TestAnimal Animals { get; }

		/// <summary>
		/// Runs one command, as a user gives it, and prints what it names.
		/// </summary>
		public void Execute(string command)
		{
			// Words are split on single spaces, so a double space gives an empty word. A missing
			// word throws IndexOutOfRangeException, which the command loop reports.
			var words = command.Split(' ');
			switch (words[0])
			{
				case "show":
					Show(words[1]);
					return;
				case "insert":
					testFloats.Insert();
					Frames();
					Show("floats");
					return;
				// Any second word other than name or weight sorts by age.
				case "sort":
					(words[1] == "name" ? Animals.Table.SortByName : words[1] == "weight" ? Animals.Table.SortByWeight : (Action)Animals.Table.SortByAge)();
					Show("table");
					return;
				case "select":
					// int.Parse throws FormatException on a non-number. The frames let deferred
					// work from the selection finish before the rows are printed.
					Select(words[1], int.Parse(words[2]));
					Frames();
					Show(words[1]);
					return;
				case "type":
					// The query is every word after the widget name, joined back with single
					// spaces. Only "auto" and "autocombo" hold an AutocompleteAnimal.
					lists[words[1]].GetComponent<AutocompleteAnimal>().TextChanged(string.Join(" ", words.Skip(2)));
					Show(words[1]);
					return;
				case "pick-list":
					// Cleared first so that "picker" and cancel refer to the list picker. Each
					// pick-list replaces lists["picker"] with the last picker found.
					treePicker = null;
					Animals.ShowPickerListView();
					lists["picker"] = UnityEngine.Object.FindObjectsOfType<PickerListViewAnimal>().Last().ListView;
					Show("picker");
					return;
				case "pick-tree":
					Animals.ShowPickerTreeView();
					treePicker = UnityEngine.Object.FindObjectsOfType<PickerTreeViewAnimal>().Last();
					Show("picker");
					return;
				case "cancel":
					if (treePicker != null)
					{
						treePicker.Close();
					}
					else
					{
						lists["picker"].GetComponent<PickerListViewAnimal>().Close();
					}

					// treePicker is not reset here, so after a tree picker is cancelled, "picker"
					// still names its tree.
					Show(treePicker != null ? "tree" : "left");
					return;
				case "hover":
					tooltip.PointerEnter(words[1] == "viewer" ? viewer.gameObject : Row(words[1], int.Parse(words[2])));
					Show("tooltip");
					return;
				case "leave":
					tooltip.PointerExit();
					Show("tooltip");
					return;
				case "drag":
					// The form is drag, source, row index, then a target name or "none", and
					// optionally a tree row index. With a fifth word the target is that tree row
					// and the fourth word is used only for printing. For example, "drag tree 2
					// tree 0" drops tree row 2 on tree row 0, which refuses it when node 2 holds
					// row 0's node.
					var target = words[3] == "none" ? null : words.Length > 4 ? Row("tree", int.Parse(words[4])) : objects[words[3]];
					if (words[1] == "tree")
					{
						// Tree rows drag their node, and list rows drag their item.
						Drag(Row("tree", int.Parse(words[2])).GetComponent<TreeViewNodeDragSupportAnimal>(), target);
					}
					else
					{
						Drag(Row(words[1], int.Parse(words[2])).GetComponent<ListViewDragSupportAnimal>(), target);
					}

					Frames();
					Show(words[1]);
					// The target widget is printed too, unless there is no target or it is the
					// source widget.
					if (target != null && words[3] != words[1])
					{
						Show(words[3]);
					}

					return;
				case "cursor":
					if (words[1] == "software")
					{
						testCursor.SoftwareCursor();
					}
					else
					{
						testCursor.HardwareCursor();
					}

					Console.WriteLine(UnityEngine.Cursor.Texture == null ? "cursor: system default, " + UnityEngine.Cursor.Mode : $"cursor: {UnityEngine.Cursor.Texture.name} {UnityEngine.Cursor.Texture.width}x{UnityEngine.Cursor.Texture.height}, {UnityEngine.Cursor.Mode}");
					return;
				case "resize":
					// Prints nothing itself.
					resize.sizeDelta = new Vector2(float.Parse(words[1]), float.Parse(words[2]));
					return;
				case "id":
					// An unknown name throws KeyNotFoundException, which the command loop reports.
					var a = new InstanceID(objects[words[1]]);
					var b = new InstanceID(objects[words[2]]);
					Console.WriteLine($"{words[1]}: {a}, {words[2]}: {b}, equal: {a == b}");
					return;
				default:
					Console.WriteLine("unknown command: " + command);
					return;
			}
		}

		/// <summary>
		/// Two frames are run because Updater runs a queued action only in an Update of a later
		/// frame than the one that queued it.
		/// </summary>
		static void Frames()
		{
			MonoBehaviour.RunFrame();
			MonoBehaviour.RunFrame();
		}

		static void Serialize(object target, string field, object value)
		{
			// GetField gives null for a missing or public field, so a wrong name fails here with
			// NullReferenceException.
			target.GetType().GetField(field, BindingFlags.Instance | BindingFlags.NonPublic).SetValue(target, value);
		}

		static void AddTexts(GameObject gameObject, out TextAdapter name, out TextAdapter weight, out TextAdapter age)
		{
			// All three adapters are on one GameObject; only the out fields tell them apart.
			name = gameObject.AddComponent<TextAdapter>();
			weight = gameObject.AddComponent<TextAdapter>();
			age = gameObject.AddComponent<TextAdapter>();
		}

		static string Texts(params TextAdapter[] texts)
		{
			// For example, texts "a", "b" and "c" give "a | b | c".
			return string.Join(" | ", texts.Select(x => x.text));
		}

		T Add<T>(string name)
			where T : Component
		{
			objects[name] = new GameObject(name);
			return objects[name].AddComponent<T>();
		}

		ListViewComponentAnimal AnimalRow(string name)
		{
			// The row gets a Graphic before its adapters. It serves both as the shared drag info
			// row and as the base of every animal template.
			var row = new GameObject(name).AddComponent<Graphic>().gameObject.AddComponent<ListViewComponentAnimal>();
			AddTexts(row.gameObject, out row.Name, out row.Weight, out row.Age);
			return row;
		}

		/// <summary>
		/// Each call makes a new template. Every list gets its own, linked to the tooltip and to
		/// the shared dragInfo.
		/// </summary>
		ListViewComponentAnimal AnimalTemplate()
		{
			var row = AnimalRow("animal row");
			Serialize(row, "tooltip", tooltip);
			row.gameObject.AddComponent<ListViewDragSupportAnimal>().DragInfo = dragInfo;
			row.gameObject.SetActive(false);
			return row;
		}

		ListViewAnimal AnimalList(string name)
		{
			var list = Add<ListViewAnimal>(name);
			list.Template = AnimalTemplate();
			// Registered under the same name in both objects and lists.
			lists[name] = list;
			return list;
		}

		TreeViewAnimal TreeRows(TreeViewAnimal tree)
		{
			tree.Template = new GameObject("tree row").AddComponent<TreeViewComponentAnimal>();
			AddTexts(tree.Template.gameObject, out tree.Template.Name, out tree.Template.Weight, out tree.Template.Age);
			// Tree rows drag nodes and take dropped nodes, unlike list rows, which drag items.
			tree.Template.gameObject.AddComponent<TreeViewNodeDragSupportAnimal>().DragInfo = dragInfo;
			tree.Template.gameObject.AddComponent<TreeViewNodeDropSupportAnimal>();
			tree.Template.gameObject.SetActive(false);
			return tree;
		}

		AutocompleteAnimal Autocomplete(string name, AutocompleteFilter filter)
		{
			var autocomplete = Add<AutocompleteAnimal>(name);
			autocomplete.Filter = filter;
			// The results list lives on the autocomplete's own GameObject, so
			// lists[name].GetComponent<AutocompleteAnimal>() finds the autocomplete again.
			autocomplete.ResultsListView = autocomplete.gameObject.AddComponent<ListViewAnimal>();
			autocomplete.ResultsListView.Template = AnimalTemplate();
			lists[name] = autocomplete.ResultsListView;
			return autocomplete;
		}

		ComboboxAnimal Combobox(string name, bool multipleSelect)
		{
			var combobox = Add<ComboboxAnimal>(name);
			// Two templates: one for the combobox's own rows, which show the selected items, and
			// one for the rows of its ListView.
			combobox.Template = AnimalTemplate();
			combobox.ListView = combobox.gameObject.AddComponent<ListViewAnimal>();
			combobox.ListView.Template = AnimalTemplate();
			combobox.ListView.MultipleSelect = multipleSelect;
			lists[name] = combobox.ListView;
			return combobox;
		}

		GameObject Row(string widget, int index)
		{
			// The index is the row's place among the rows shown. An index past them throws
			// ArgumentOutOfRangeException, an ArgumentException that the command loop reports.
			return widget == "tree" ? Animals.TreeView.Components[index].gameObject : lists[widget].Components[index].gameObject;
		}

		void Select(string widget, int index)
		{
			if (Tree(widget) != null)
			{
				Tree(widget).Select(index);
			}
			else
			{
				// Before any pick-list, "picker" without a tree picker is missing here and throws
				// KeyNotFoundException.
				lists[widget].Select(index);
			}
		}

		/// <summary>
		/// The tree that widget names: the tree, or the picker when the last one opened shows a tree.
		/// </summary>
		TreeViewAnimal Tree(string widget)
		{
			return widget == "tree" ? Animals.TreeView : widget == "picker" && treePicker != null ? treePicker.TreeView : null;
		}

		void Drag<T>(DragSupport<T> support, GameObject target)
		{
			// BeginDrag fills dragInfo, so the print must come between it and EndDrag to show the
			// dragged item.
			support.BeginDrag();
			Console.WriteLine("draginfo: " + Texts(dragInfo.Name, dragInfo.Weight, dragInfo.Age));
			support.EndDrag(target);
		}

		void Show(string widget)
		{
			Console.WriteLine(widget + ":");
			switch (widget)
			{
				case "floats":
					Rows(floats, x => $"{x.Text.text} (height {x.LayoutElement.preferredHeight})");
					return;
				case "tree":
				// Without a tree picker, "picker" falls to the default branch and prints the list
				// picker's list.
				case "picker" when treePicker != null:
					// Each level of depth indents by two spaces, so a node at depth 2 starts with
					// four spaces.
					Rows(Tree(widget), x => new string(' ', 2 * x.Depth) + Texts(x.Name, x.Weight, x.Age));
					return;
				case "graph":
					Rows(Animals.TreeGraph, x => Texts(x.Name, x.Weight, x.Age));
					return;
				case "tooltip":
					Console.WriteLine(tooltip.gameObject.activeSelf ? Texts(tooltip.Name, tooltip.Weight, tooltip.Age) : "hidden");
					return;
				case "auto":
				case "autocombo":
					var autocomplete = lists[widget].GetComponent<AutocompleteAnimal>();
					Console.WriteLine("input: " + autocomplete.InputText);
					Rows(autocomplete.ResultsListView, x => Texts(x.Name, x.Weight, x.Age));
					if (widget == "autocombo")
					{
						// An autocombo also prints its combobox, whose rows show what the chosen
						// result selected.
						Show("autocombo combobox");
					}

					return;
				case "autocombo combobox":
				case "combo":
				case "multi":
					Rows(objects[widget].GetComponent<ComboboxAnimal>(), x => Texts(x.Name, x.Weight, x.Age));
					return;
				default:
					Rows(lists[widget], x => Texts(x.Name, x.Weight, x.Age));
					return;
			}
		}

		static void Rows<T>(ListViewBase<T> list, Func<T, string> text)
			where T : ListViewItem
		{
			foreach (var row in list.Components)
			{
				// The index is right-aligned in four columns, with " *" marking a selected row.
				// For example, selected row 3 prints "   3 * " followed by its text.
				Console.WriteLine($"{row.Index,4}{(list.SelectedIndices.Contains(row.Index) ? " *" : "  ")} {text(row)}");
			}
		}
	}
}
