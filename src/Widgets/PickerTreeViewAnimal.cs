using UIWidgets;

namespace Issues.Widgets
{
	/// <summary>
	/// PickerTreeView.
	/// </summary>
	public class PickerTreeViewAnimal : PickerTreeViewCustom<TreeViewAnimal, TreeViewComponentAnimal, Animal, TreeNode<Animal>, PickerTreeViewAnimal>
	{
	}
}
