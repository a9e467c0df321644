using UIWidgets;
using UnityEngine;

namespace Issues.Widgets
{
	/// <summary>
	/// TreeView drop support.
	/// </summary>
	[RequireComponent(typeof(TreeViewAnimal))]
	public class TreeViewDropSupportAnimal : TreeViewCustomDropSupport<TreeViewAnimal, TreeViewComponentAnimal, Animal>
	{
	}
}
