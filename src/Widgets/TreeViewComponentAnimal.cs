using UIWidgets;
using UnityEngine;
using UnityEngine.UI;

namespace Issues.Widgets
{
	/// <summary>
	/// TreeView component for Animal.
	/// </summary>
	[UIWidgets.Attributes.DataBindSupport]
	public class TreeViewComponentAnimal : TreeViewComponentBase<Animal>
	{
		/// <summary>
		/// Show name of animal.
		/// </summary>
		public TextAdapter Name;

		/// <summary>
		/// Show weight of animal.
		/// </summary>
		public TextAdapter Weight;

		/// <summary>
		/// Show age of animal.
		/// </summary>
		public TextAdapter Age;

		/// <summary>
		/// Init foreground graphics.
		/// </summary>
		protected override void GraphicsForegroundInit()
		{
			// Same collection as the list component: nulls are dropped, and the version is set
			// only when at least one graphic exists.
			if (GraphicsForegroundVersion == 0)
			{
				foregrounds.Add(UtilitiesUI.GetGraphic(Name));
				foregrounds.Add(UtilitiesUI.GetGraphic(Weight));
				foregrounds.Add(UtilitiesUI.GetGraphic(Age));

				if (!UtilitiesCollections.AllNull(foregrounds))
				{
					foregrounds.RemoveAll(x => x == null);
					GraphicsForegroundVersion = 1;
				}
			}
		}

		/// <summary>
		/// Item.
		/// </summary>
		[UIWidgets.Attributes.DataBindField]
		public Animal Item
		{
			get
			{
				return item;
			}

			set
			{
				item = value;

				UpdateView();
				OnItemChanged.Invoke();
			}
		}

		Animal item;

		/// <summary>
		/// Set data to display.
		/// </summary>
		/// <param name="node">Node.</param>
		/// <param name="depth">Depth.</param>
		public override void SetData(TreeNode<Animal> node, int depth)
		{
			Node = node;
			// Node is assigned first, so the base receives the new node before Item is updated.
			base.SetData(Node, depth);

			// A null node gives a null Item. Setting Item always runs UpdateView and
			// OnItemChanged.
			Item = Node == null ? null : Node.Item;
		}

		/// <summary>
		/// Update view.
		/// </summary>
		protected virtual void UpdateView()
		{
			// With no item, the texts keep their previous values.
			if (Item == null)
			{
				return;
			}

			if (Name != null)
			{
				Name.text = Item.Name;
			}

			if (Weight != null)
			{
				Weight.text = Item.Weight.ToString();
			}

			if (Age != null)
			{
				Age.text = Item.Age.ToString();
			}
		}

		/// <summary>
		/// Called after component moved to pool.
		/// </summary>
		public override void MovedToCache()
		{
		}

		/// <summary>
		/// Set the theme properties to owner.
		/// </summary>
		/// <param name="owner">Owner.</param>
		public override void SetThemeImagesPropertiesOwner(Component owner)
		{
			base.SetThemeImagesPropertiesOwner(owner);
		}
	}
}
