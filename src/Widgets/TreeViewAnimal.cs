using UIWidgets;

namespace Issues.Widgets
{
	/// <summary>
	/// TreeView.
	/// </summary>
	public class TreeViewAnimal : TreeViewCustom<TreeViewComponentAnimal, Animal>
	{
	}
}
