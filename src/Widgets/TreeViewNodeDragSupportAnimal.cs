using UIWidgets;
using UnityEngine;

namespace Issues.Widgets
{
	/// <summary>
	/// TreeView drag support.
	/// </summary>
	[RequireComponent(typeof(TreeViewComponentAnimal))]
	public class TreeViewNodeDragSupportAnimal : TreeViewCustomNodeDragSupport<TreeViewComponentAnimal, ListViewComponentAnimal, Animal>
	{
	}
}
