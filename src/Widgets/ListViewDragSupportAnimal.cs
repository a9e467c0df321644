using UIWidgets;
using UnityEngine;

namespace Issues.Widgets
{
	/// <summary>
	/// ListView drag support.
	/// </summary>
	[RequireComponent(typeof(ListViewComponentAnimal))]
	public class ListViewDragSupportAnimal : ListViewCustomDragSupport<ListViewAnimal, ListViewComponentAnimal, Animal>
	{
		/// <summary>
		/// Get data associated with component.
		/// </summary>
		/// <param name="component">Component.</param>
		/// <returns>Associated data.</returns>
		protected override Animal GetData(ListViewComponentAnimal component)
		{
			// The dragged data is the component's current Item, which is null when no item is set.
			return component.Item;
		}

		/// <summary>
		/// Sets data to DragInfo.
		/// </summary>
		/// <param name="data">Data.</param>
		protected override void SetDragInfoData(Animal data)
		{
			DragInfo.SetData(data);
		}
	}
}
