// Replacement of the UI library's collections and utilities, written from what src/ calls.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

namespace UIWidgets
{
	/// <summary>
	/// A list that raises OnChange after each change, or once for the changes grouped by BeginUpdate.
	/// </summary>
	public class ObservableList<T> : IList<T>
	{
		readonly List<T> items;

		int updating;

		bool changed;

		public ObservableList()
			: this(Enumerable.Empty<T>())
		{
		}

		public ObservableList(IEnumerable<T> items)
		{
			this.items = new List<T>(items);
		}

		public event Action OnChange;

		public int Count => items.Count;

		public bool IsReadOnly => false;

		public T this[int index]
		{
			get => items[index];
			set
			{
				items[index] = value;
				Changed();
			}
		}

		public void Add(T item)
		{
			items.Add(item);
			Changed();
		}

		public void Insert(int index, T item)
		{
			items.Insert(index, item);
			Changed();
		}

		public bool Remove(T item)
		{
			var removed = items.Remove(item);
			if (removed)
			{
				Changed();
			}

			return removed;
		}

		public void RemoveAt(int index)
		{
			items.RemoveAt(index);
			Changed();
		}

		public void Clear()
		{
			items.Clear();
			Changed();
		}

		public void Reverse()
		{
			items.Reverse();
			Changed();
		}

		public void Sort(Comparison<T> comparison)
		{
			items.Sort(comparison);
			Changed();
		}

		public bool Contains(T item) => items.Contains(item);

		public int IndexOf(T item) => items.IndexOf(item);

		public void CopyTo(T[] array, int arrayIndex) => items.CopyTo(array, arrayIndex);

		public IEnumerator<T> GetEnumerator() => items.GetEnumerator();

		IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();

		/// <summary>
		/// The List that this list wraps.
		/// </summary>
		public List<T> ListReference()
		{
			return items;
		}

		/// <summary>
		/// Groups the changes until the result is disposed, then raises OnChange once if anything changed.
		/// </summary>
		public IDisposable BeginUpdate()
		{
			updating++;
			return new Update(this);
		}

		void Changed()
		{
			if (updating > 0)
			{
				changed = true;
			}
			else
			{
				OnChange?.Invoke();
			}
		}

		sealed class Update : IDisposable
		{
			readonly ObservableList<T> list;

			public Update(ObservableList<T> list)
			{
				this.list = list;
			}

			public void Dispose()
			{
				list.updating--;
				if (list.updating == 0 && list.changed)
				{
					list.changed = false;
					list.OnChange?.Invoke();
				}
			}
		}
	}

	public interface IViewData<T>
	{
		void SetData(T item);
	}

	public class TextAdapter : Graphic
	{
		public string text;
	}

	/// <summary>
	/// Runs actions once, in the frame after the one in which they were asked for.
	/// </summary>
	public class Updater : MonoBehaviour
	{
		static readonly List<(int Frame, Action Action)> Actions = new List<(int, Action)>();

		static Updater instance;

		public static void RunOnceNextFrame(Component owner, Action action)
		{
			if (instance == null)
			{
				instance = new GameObject("Updater").AddComponent<Updater>();
			}

			Actions.Add((Time.frameCount, action));
		}

		void Update()
		{
			var due = Actions.FindAll(x => x.Frame < Time.frameCount);
			Actions.RemoveAll(x => x.Frame < Time.frameCount);
			foreach (var x in due)
			{
				x.Action();
			}
		}
	}

	public static class Utilities
	{
		public static bool IsNull<T>(T obj)
		{
			return obj == null;
		}
	}

	public static class UtilitiesCompare
	{
		public static bool StartsWith(string value, string query, bool caseSensitive)
		{
			return value.StartsWith(query, caseSensitive ? StringComparison.Ordinal : StringComparison.OrdinalIgnoreCase);
		}

		public static bool Contains(string value, string query, bool caseSensitive)
		{
			return value.Contains(query, caseSensitive ? StringComparison.Ordinal : StringComparison.OrdinalIgnoreCase);
		}

		public static int Compare<T>(T x, T y)
		{
			return Comparer<T>.Default.Compare(x, y);
		}
	}

	public static class UtilitiesUI
	{
		public static Graphic GetGraphic(TextAdapter adapter)
		{
			return adapter;
		}
	}

	public static class UtilitiesCollections
	{
		public static bool AllNull<T>(List<T> list)
			where T : class
		{
			return list.All(x => x == null);
		}
	}
}

namespace UIWidgets.Pool
{
	/// <summary>
	/// Lends lists; a list goes back to the pool, emptied, when the result of Get is disposed.
	/// </summary>
	public static class ListPool<T>
	{
		static readonly Stack<List<T>> Pool = new Stack<List<T>>();

		public static Lease Get(out List<T> list)
		{
			list = Pool.Count > 0 ? Pool.Pop() : new List<T>();
			return new Lease(list);
		}

		public readonly struct Lease : IDisposable
		{
			readonly List<T> list;

			public Lease(List<T> list)
			{
				this.list = list;
			}

			public void Dispose()
			{
				list.Clear();
				Pool.Push(list);
			}
		}
	}
}

namespace UIWidgets.Attributes
{
	[AttributeUsage(AttributeTargets.Class)]
	public sealed class DataBindSupport : Attribute
	{
	}

	[AttributeUsage(AttributeTargets.Property | AttributeTargets.Field)]
	public sealed class DataBindField : Attribute
	{
	}
}
