// Replacement of the UI library's comboboxes, autocompletes and pickers, written from what src/ calls.
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using UnityEngine;

namespace UIWidgets
{
	/// <summary>
	/// Shows, in rows of its own, the items selected in ListView.
	/// </summary>
	public class ComboboxCustom<TListView, TComponent, TItem> : ListViewBase<TComponent>
		where TListView : ListViewCustom<TComponent, TItem>
		where TComponent : ListViewItem, IViewData<TItem>
	{
		public TListView ListView;

		protected virtual void Start()
		{
			ListView.OnSelect += index => ShowRows(ListView.SelectedIndices.Count, (row, i) => row.SetData(ListView.DataSource[ListView.SelectedIndices[i]]));
		}
	}

	public enum AutocompleteFilter
	{
		Startswith,
		Contains,
	}

	/// <summary>
	/// Shows in ResultsListView the items of DataSource that the filter accepts for the typed text; a chosen
	/// result goes into the input and is selected in TargetListView, when there is one.
	/// </summary>
	public abstract class AutocompleteCustom<TItem, TComponent, TListView> : MonoBehaviour
		where TComponent : ListViewItem, IViewData<TItem>
		where TListView : ListViewCustom<TComponent, TItem>
	{
		public List<TItem> DataSource;

		public AutocompleteFilter Filter;

		public bool CaseSensitive;

		public TListView ResultsListView;

		public TListView TargetListView;

		public string Query { get; private set; }

		public string InputText { get; internal set; }

		public abstract bool Startswith(TItem value);

		public abstract bool Contains(TItem value);

		protected abstract string GetStringValue(TItem value);

		/// <summary>
		/// The host's event: the text of the input is now text.
		/// </summary>
		public void TextChanged(string text)
		{
			InputText = Query = text;
			ResultsListView.DataSource = new ObservableList<TItem>(DataSource.Where(x => Filter == AutocompleteFilter.Startswith ? Startswith(x) : Contains(x)));
		}

		protected virtual void Start()
		{
			ResultsListView.OnSelect += index =>
			{
				var item = ResultsListView.DataSource[index];
				InputText = GetStringValue(item);
				TargetListView?.Select(TargetListView.DataSource.IndexOf(item));
			};
		}
	}

	/// <summary>
	/// Joins Autocomplete to Combobox: a chosen result is selected in the combobox and shown in the input.
	/// </summary>
	public abstract class AutoCombobox<TItem, TListView, TComponent, TAutocomplete, TCombobox> : MonoBehaviour
		where TListView : ListViewCustom<TComponent, TItem>
		where TComponent : ListViewItem, IViewData<TItem>
		where TAutocomplete : AutocompleteCustom<TItem, TComponent, TListView>
		where TCombobox : ComboboxCustom<TListView, TComponent, TItem>
	{
		public TCombobox Combobox;

		public TAutocomplete Autocomplete;

		protected abstract string GetStringValue(TItem item);

		protected virtual void Start()
		{
			Autocomplete.TargetListView = Combobox.ListView;
			Combobox.ListView.OnSelect += index => Autocomplete.InputText = GetStringValue(Combobox.ListView.DataSource[index]);
		}
	}

	public readonly struct PickerResult<T>
	{
		public PickerResult(T value)
		{
			Success = true;
			Value = value;
		}

		public bool Success { get; }

		public T Value { get; }
	}

	/// <summary>
	/// A picker: ShowAsync shows it and completes when a row is clicked, or when it is closed without a choice.
	/// </summary>
	public abstract class PickerCustom<TPicker, TComponent, TValue> : MonoBehaviour
		where TPicker : PickerCustom<TPicker, TComponent, TValue>
		where TComponent : ListViewItem
	{
		TaskCompletionSource<PickerResult<TValue>> completion;

		protected abstract ListViewBase<TComponent> Rows { get; }

		protected abstract TValue GetValue(int index);

		public TPicker Clone()
		{
			return Instantiate((TPicker)this);
		}

		public Task<PickerResult<TValue>> ShowAsync()
		{
			gameObject.SetActive(true);
			completion = new TaskCompletionSource<PickerResult<TValue>>();
			Rows.OnSelect += Picked;
			return completion.Task;
		}

		/// <summary>
		/// Closes the picker without a choice.
		/// </summary>
		public void Close()
		{
			Close(default);
		}

		void Picked(int index)
		{
			Close(new PickerResult<TValue>(GetValue(index)));
		}

		void Close(PickerResult<TValue> result)
		{
			Rows.OnSelect -= Picked;
			gameObject.SetActive(false);
			completion.TrySetResult(result);
		}
	}

	public class PickerListViewCustom<TListView, TComponent, TItem, TPicker> : PickerCustom<TPicker, TComponent, TItem>
		where TListView : ListViewCustom<TComponent, TItem>
		where TComponent : ListViewItem, IViewData<TItem>
		where TPicker : PickerListViewCustom<TListView, TComponent, TItem, TPicker>
	{
		public TListView ListView;

		protected override ListViewBase<TComponent> Rows => ListView;

		protected override TItem GetValue(int index)
		{
			return ListView.DataSource[index];
		}
	}

	public class PickerTreeViewCustom<TTreeView, TComponent, TItem, TNode, TPicker> : PickerCustom<TPicker, TComponent, TNode>
		where TTreeView : TreeViewCustom<TComponent, TItem>
		where TComponent : TreeViewComponentBase<TItem>
		where TNode : TreeNode<TItem>
		where TPicker : PickerTreeViewCustom<TTreeView, TComponent, TItem, TNode, TPicker>
	{
		public TTreeView TreeView;

		protected override ListViewBase<TComponent> Rows => TreeView;

		protected override TNode GetValue(int index)
		{
			return (TNode)TreeView.Components[index].Node;
		}
	}
}
