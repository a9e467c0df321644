using UIWidgets;
using UnityEngine;
using UnityEngine.UI;

namespace Issues.Widgets
{
	/// <summary>
	/// ListView component for Animal.
	/// </summary>
	[UIWidgets.Attributes.DataBindSupport]
	public class ListViewComponentAnimal : ListViewItem, IViewData<Animal>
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

		Animal item;

		[SerializeField]
		protected TooltipSettings TooltipSettings = new TooltipSettings(TooltipPosition.TopCenter, 0.3f, null, true);

		protected override void GraphicsBackgroundInit()
		{
			base.GraphicsBackgroundInit();
			// Version 0 means the backgrounds have not been set here yet. Once it is set to 1,
			// later calls skip this block.
			if (CellsBackgroundVersion == 0)
			{
				using (UIWidgets.Pool.ListPool<Graphic>.Get(out var list))
				{
					list.Add(GetComponent<Graphic>());

					if (list.Count > 0)
					{
						cellsBackgrounds.Clear();
						cellsBackgrounds.AddRange(list);
						CellsBackgroundVersion = 1;
					}
				}
			}
		}

		protected override void GraphicsForegroundInit()
		{
			if (GraphicsForegroundVersion == 0)
			{
				// A text field that is not set gives a null graphic. Nulls are removed, and the
				// version stays 0 only when all three are null.
				foregrounds.Add(UtilitiesUI.GetGraphic(Name));
				foregrounds.Add(UtilitiesUI.GetGraphic(Weight));
				foregrounds.Add(UtilitiesUI.GetGraphic(Age));

				if (!UtilitiesCollections.AllNull(foregrounds))
				{
					foregrounds.RemoveAll(x => x == null);
					GraphicsForegroundVersion = 1;
				}
			}

			// The base runs after foregrounds is filled, so it sees the collected graphics.
			base.GraphicsForegroundInit();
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
				// Tooltip registration follows the item: a new item registers this object again,
				// and a null item unregisters it.
				if (Tooltip != null)
				{
					if (item != null)
					{
						Tooltip.Register(gameObject, item, TooltipSettings);
					}
					else
					{
						Tooltip.Unregister(gameObject);
					}
				}

				// Runs on every assignment, even when the same item is set again.
				UpdateView();
				OnItemChanged.Invoke();
			}
		}

		[SerializeField]
		protected TooltipAnimal tooltip;

		/// <summary>
		/// Tooltip.
		/// </summary>
		public TooltipAnimal Tooltip
		{
			get
			{
				return tooltip;
			}

			set
			{
				// Unregisters from the old tooltip before switching, so the old tooltip stops
				// showing for this object.
				if (tooltip != null)
				{
					Tooltip.Unregister(gameObject);
				}

				tooltip = value;
				// Registration with the new tooltip waits until there is an item to show.
				if (tooltip != null && Item != null)
				{
					Tooltip.Register(gameObject, Item, TooltipSettings);
				}
			}
		}

		/// <summary>
		/// Set data to display.
		/// </summary>
		/// <param name="item">Item with data.</param>
		public virtual void SetData(Animal item)
		{
			Item = item;
		}

		/// <summary>
		/// Called when locale changed.
		/// </summary>
		public override void LocaleChanged()
		{
			// Redraws so the numbers are formatted again.
			UpdateView();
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
			// A pooled component keeps its tooltip reference but stops showing the tooltip for
			// this object.
			if (Tooltip != null)
			{
				Tooltip.Unregister(gameObject);
			}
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
