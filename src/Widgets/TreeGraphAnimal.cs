using UIWidgets;

namespace Issues.Widgets
{
	/// <summary>
	/// TreeGraph for Animal.
	/// </summary>
	public class TreeGraphAnimal : TreeGraphCustom<Animal, TreeGraphComponentAnimal>
	{
	}
}
