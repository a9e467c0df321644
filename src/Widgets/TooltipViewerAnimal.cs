using UIWidgets;

namespace Issues.Widgets
{
	/// <summary>
	/// Animal tooltip viewer.
	/// </summary>
	public class TooltipViewerAnimal : TooltipViewer<Animal, TooltipAnimal>
	{
	}
}
