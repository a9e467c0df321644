using System.Linq.Expressions;
using UIWidgets;
using UIWidgets.Pool;
using UnityEngine;
using UnityEngine.UI;

namespace Issues.Widgets
{
	/// <summary>
	/// TreeGraph component for Animal.
	/// </summary>
	public class TreeGraphComponentAnimal : TreeGraphComponent<Animal>
	{
		/// <summary>
		/// Show name of Animal.
		/// </summary>
		public TextAdapter Name;

		/// <summary>
		/// Show weight of Animal.
		/// </summary>
		public TextAdapter Weight;

		/// <summary>
		/// Show Age of Animal.
		/// </summary>
		public TextAdapter Age;

		/// <summary>
		/// Init foreground graphics.
		/// </summary>
		protected override void GraphicsForegroundInit()
		{
			// Collects the text graphics once. Nulls from text fields that are not set are
			// dropped, and the version is set only when at least one graphic exists.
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

			// The base runs after foregrounds is filled.
			base.GraphicsForegroundInit();
		}

		/// <summary>
		/// Set data to display.
		/// </summary>
		/// <param name="node">TreeNode with data.</param>
		public override void SetData(TreeNode<Animal> node)
		{
			// node and node.Item must be non-null whenever any text field is set, because Item's
			// fields are read directly.
			Node = node;

			if (Name != null)
			{
				Name.text = Node.Item.Name;
			}

			if (Weight != null)
			{
				Weight.text = Node.Item.Weight.ToString();
			}

			if (Age != null)
			{
				Age.text = Node.Item.Age.ToString();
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
