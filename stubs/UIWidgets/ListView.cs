// Replacement of the UI library's lists, trees and tree graphs, written from what src/ calls.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

namespace UIWidgets
{
	/// <summary>
	/// A row of a list.
	/// </summary>
	public class ListViewItem : MonoBehaviour
	{
		public static readonly Color DefaultColor = new Color(0f, 0f, 0f);

		public static readonly Color SelectedColor = new Color(1f, 1f, 1f);

		public static readonly Color DefaultBackgroundColor = new Color(1f, 1f, 1f);

		public static readonly Color SelectedBackgroundColor = new Color(0f, 0f, 1f);

		public UnityEvent OnItemChanged = new UnityEvent();

		protected List<Graphic> foregrounds = new List<Graphic>();

		protected List<Graphic> cellsBackgrounds = new List<Graphic>();

		protected int GraphicsForegroundVersion;

		protected int CellsBackgroundVersion;

		bool graphicsCollected;

		public int Index { get; set; }

		/// <summary>
		/// The list that shows this row.
		/// </summary>
		public MonoBehaviour Owner { get; internal set; }

		public LayoutElement LayoutElement => GetComponent<LayoutElement>();

		protected virtual void GraphicsForegroundInit()
		{
		}

		protected virtual void GraphicsBackgroundInit()
		{
		}

		public virtual void LocaleChanged()
		{
		}

		public virtual void MovedToCache()
		{
		}

		public virtual void SetThemeImagesPropertiesOwner(Component owner)
		{
		}

		internal void Colorize(bool selected)
		{
			if (!graphicsCollected)
			{
				graphicsCollected = true;
				GraphicsBackgroundInit();
				GraphicsForegroundInit();
			}

			foregrounds.ForEach(x => x.color = selected ? SelectedColor : DefaultColor);
			cellsBackgrounds.ForEach(x => x.color = selected ? SelectedBackgroundColor : DefaultBackgroundColor);
		}
	}

	/// <summary>
	/// Shows rows copied from Template and selects them.
	/// </summary>
	public abstract class ListViewBase<TComponent> : MonoBehaviour
		where TComponent : ListViewItem
	{
		public TComponent Template;

		public bool MultipleSelect;

		readonly List<TComponent> components = new List<TComponent>();

		readonly List<TComponent> cache = new List<TComponent>();

		public event Action<int> OnSelect;

		/// <summary>
		/// The rows shown, in order.
		/// </summary>
		public IReadOnlyList<TComponent> Components => components;

		public List<int> SelectedIndices { get; } = new List<int>();

		public void Select(int index)
		{
			if (!MultipleSelect)
			{
				SelectedIndices.Clear();
			}

			if (!SelectedIndices.Contains(index))
			{
				SelectedIndices.Add(index);
			}

			components.ForEach(x => x.Colorize(SelectedIndices.Contains(x.Index)));
			OnSelect?.Invoke(index);
		}

		/// <summary>
		/// Shows count rows, each given its Index and then its data.
		/// </summary>
		protected void ShowRows(int count, Action<TComponent, int> setData)
		{
			while (components.Count < count)
			{
				var row = cache.Count > 0 ? cache[cache.Count - 1] : Instantiate(Template);
				cache.Remove(row);
				row.Owner = this;
				row.gameObject.SetActive(true);
				components.Add(row);
			}

			while (components.Count > count)
			{
				var row = components[components.Count - 1];
				components.Remove(row);
				row.gameObject.SetActive(false);
				row.MovedToCache();
				cache.Add(row);
			}

			for (var i = 0; i < count; i++)
			{
				components[i].Index = i;
				setData(components[i], i);
				components[i].Colorize(SelectedIndices.Contains(i));
			}
		}
	}

	public class ListViewCustom<TComponent, TItem> : ListViewBase<TComponent>
		where TComponent : ListViewItem, IViewData<TItem>
	{
		ObservableList<TItem> dataSource;

		public ObservableList<TItem> DataSource
		{
			get => dataSource;
			set
			{
				if (dataSource != null)
				{
					dataSource.OnChange -= UpdateView;
				}

				dataSource = value;
				dataSource.OnChange += UpdateView;
				UpdateView();
			}
		}

		void UpdateView()
		{
			ShowRows(DataSource.Count, (row, i) => row.SetData(DataSource[i]));
		}
	}

	public class TreeNode<TItem>
	{
		public TreeNode(TItem item, ObservableList<TreeNode<TItem>> nodes)
		{
			Item = item;
			Nodes = nodes;
		}

		public TItem Item { get; set; }

		public ObservableList<TreeNode<TItem>> Nodes { get; }
	}

	/// <summary>
	/// Shows one row for each node of Nodes, depth first; a change of any node list on view shows them again.
	/// </summary>
	public abstract class TreeBase<TComponent, TItem> : ListViewBase<TComponent>
		where TComponent : ListViewItem
	{
		readonly List<ObservableList<TreeNode<TItem>>> observed = new List<ObservableList<TreeNode<TItem>>>();

		ObservableList<TreeNode<TItem>> nodes;

		public ObservableList<TreeNode<TItem>> Nodes
		{
			get => nodes;
			set
			{
				nodes = value;
				UpdateView();
			}
		}

		void UpdateView()
		{
			observed.ForEach(x => x.OnChange -= UpdateView);
			observed.Clear();
			var flat = new List<(TreeNode<TItem> Node, int Depth)>();
			Flatten(Nodes, 0, flat);
			ShowRows(flat.Count, (row, i) => SetData(row, flat[i].Node, flat[i].Depth));
		}

		void Flatten(ObservableList<TreeNode<TItem>> list, int depth, List<(TreeNode<TItem>, int)> flat)
		{
			list.OnChange += UpdateView;
			observed.Add(list);
			foreach (var node in list)
			{
				flat.Add((node, depth));
				Flatten(node.Nodes, depth + 1, flat);
			}
		}

		protected abstract void SetData(TComponent row, TreeNode<TItem> node, int depth);
	}

	public class TreeViewCustom<TComponent, TItem> : TreeBase<TComponent, TItem>
		where TComponent : TreeViewComponentBase<TItem>
	{
		protected override void SetData(TComponent row, TreeNode<TItem> node, int depth)
		{
			row.SetData(node, depth);
		}
	}

	public class TreeViewComponentBase<TItem> : ListViewItem
	{
		public TreeNode<TItem> Node { get; protected set; }

		public int Depth { get; private set; }

		public virtual void SetData(TreeNode<TItem> node, int depth)
		{
			Node = node;
			Depth = depth;
		}
	}

	public class TreeGraphCustom<TItem, TComponent> : TreeBase<TComponent, TItem>
		where TComponent : TreeGraphComponent<TItem>
	{
		protected override void SetData(TComponent row, TreeNode<TItem> node, int depth)
		{
			row.SetData(node);
		}
	}

	public abstract class TreeGraphComponent<TItem> : ListViewItem
	{
		public TreeNode<TItem> Node { get; protected set; }

		public abstract void SetData(TreeNode<TItem> node);
	}
}

namespace UIWidgets.WidgetGeneration
{
	/// <summary>
	/// Generates the items and nodes of a test scene.
	/// </summary>
	public abstract class TestBase<T> : MonoBehaviour
	{
		protected abstract T GenerateItem(int index);

		protected abstract T GenerateItem(string name, int index);

		protected ObservableList<T> GenerateList(int count)
		{
			return new ObservableList<T>(Enumerable.Range(0, count).Select(GenerateItem));
		}

		/// <summary>
		/// counts[0] nodes, each with counts[1] children, and so on; a node's name is the prefix and its place.
		/// </summary>
		protected ObservableList<TreeNode<T>> GenerateNodes(List<int> counts, string prefix)
		{
			var nodes = new ObservableList<TreeNode<T>>();
			for (var i = 0; counts.Count > 0 && i < counts[0]; i++)
			{
				var name = prefix + i;
				nodes.Add(new TreeNode<T>(GenerateItem(name, i), GenerateNodes(counts.Skip(1).ToList(), name + ".")));
			}

			return nodes;
		}
	}
}
