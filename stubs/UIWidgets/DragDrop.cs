// Replacement of the UI library's drag and drop, written from what src/ calls and the host's drag events.
using System.Linq;
using UnityEngine;

namespace UIWidgets
{
	/// <summary>
	/// Takes data of type T dropped on its GameObject.
	/// </summary>
	public interface IDropSupport<T>
	{
		bool CanReceiveDrop(T data);

		void Drop(T data);
	}

	/// <summary>
	/// Drags data from its GameObject to a GameObject with an IDropSupport for that data.
	/// </summary>
	public abstract class DragSupport<T> : MonoBehaviour
	{
		public T Data { get; private set; }

		protected abstract T DragData();

		protected virtual void Dropped(bool success)
		{
		}

		/// <summary>
		/// The host's event: a drag begins.
		/// </summary>
		public void BeginDrag()
		{
			Data = DragData();
		}

		/// <summary>
		/// The host's event: the drag ends over target, or over nothing when target is null.
		/// </summary>
		public void EndDrag(GameObject target)
		{
			var drop = target == null ? null : target.GetComponent<IDropSupport<T>>();
			var taken = drop != null && drop.CanReceiveDrop(Data);
			if (taken)
			{
				drop.Drop(Data);
			}

			Dropped(taken);
		}
	}

	/// <summary>
	/// Drags the item of a list row; a taken drop removes it from that list.
	/// </summary>
	public abstract class ListViewCustomDragSupport<TListView, TComponent, TItem> : DragSupport<TItem>
		where TListView : ListViewCustom<TComponent, TItem>
		where TComponent : ListViewItem, IViewData<TItem>
	{
		public TComponent DragInfo;

		protected abstract TItem GetData(TComponent component);

		protected abstract void SetDragInfoData(TItem data);

		protected override TItem DragData()
		{
			var data = GetData(GetComponent<TComponent>());
			if (DragInfo != null)
			{
				SetDragInfoData(data);
			}

			return data;
		}

		protected override void Dropped(bool success)
		{
			if (success)
			{
				((TListView)GetComponent<TComponent>().Owner).DataSource.Remove(Data);
			}
		}
	}

	public class ListViewCustomDropSupport<TListView, TComponent, TItem> : MonoBehaviour, IDropSupport<TItem>
		where TListView : ListViewCustom<TComponent, TItem>
		where TComponent : ListViewItem, IViewData<TItem>
	{
		public bool CanReceiveDrop(TItem data)
		{
			return true;
		}

		public void Drop(TItem data)
		{
			GetComponent<TListView>().DataSource.Add(data);
		}
	}

	public class TreeViewCustomDropSupport<TTreeView, TComponent, TItem> : MonoBehaviour, IDropSupport<TItem>
		where TTreeView : TreeViewCustom<TComponent, TItem>
		where TComponent : TreeViewComponentBase<TItem>
	{
		public bool CanReceiveDrop(TItem data)
		{
			return true;
		}

		public void Drop(TItem data)
		{
			GetComponent<TTreeView>().Nodes.Add(new TreeNode<TItem>(data, new ObservableList<TreeNode<TItem>>()));
		}
	}

	/// <summary>
	/// Drags the node of a tree row, shown in DragInfo by its item.
	/// </summary>
	public class TreeViewCustomNodeDragSupport<TComponent, TListViewComponent, TItem> : DragSupport<TreeNode<TItem>>
		where TComponent : TreeViewComponentBase<TItem>
		where TListViewComponent : ListViewItem, IViewData<TItem>
	{
		public TListViewComponent DragInfo;

		protected override TreeNode<TItem> DragData()
		{
			var node = GetComponent<TComponent>().Node;
			if (DragInfo != null)
			{
				DragInfo.SetData(node.Item);
			}

			return node;
		}
	}

	/// <summary>
	/// Makes a node dropped on a tree row a child of that row's node, unless it is that node or holds it.
	/// </summary>
	public class TreeViewCustomNodeDropSupport<TTreeView, TComponent, TItem> : MonoBehaviour, IDropSupport<TreeNode<TItem>>
		where TTreeView : TreeViewCustom<TComponent, TItem>
		where TComponent : TreeViewComponentBase<TItem>
	{
		public bool CanReceiveDrop(TreeNode<TItem> node)
		{
			return !Holds(node, GetComponent<TComponent>().Node);
		}

		public void Drop(TreeNode<TItem> node)
		{
			var row = GetComponent<TComponent>();
			var target = row.Node;
			Remove(((TTreeView)row.Owner).Nodes, node);
			target.Nodes.Add(node);
		}

		static bool Holds(TreeNode<TItem> root, TreeNode<TItem> node)
		{
			return root == node || root.Nodes.Any(x => Holds(x, node));
		}

		static bool Remove(ObservableList<TreeNode<TItem>> nodes, TreeNode<TItem> node)
		{
			return nodes.Remove(node) || nodes.Any(x => Remove(x.Nodes, node));
		}
	}
}
