using UIWidgets;
using UnityEngine;

namespace Issues.Widgets
{
	/// <summary>
	/// TreeView drop support.
	/// </summary>
	[RequireComponent(typeof(TreeViewComponentAnimal))]
	public class TreeViewNodeDropSupportAnimal : TreeViewCustomNodeDropSupport<TreeViewAnimal, TreeViewComponentAnimal, Animal>
	{
	}
}
