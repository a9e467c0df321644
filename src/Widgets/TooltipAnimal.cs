using UIWidgets;
using UnityEngine;

namespace Issues.Widgets
{
	/// <summary>
	/// Animal tooltip.
	/// </summary>
	public class TooltipAnimal : Tooltip<Animal, TooltipAnimal>
	{
		/// <summary>
		/// Name.
		/// </summary>
		public TextAdapter Name;

		/// <summary>
		/// Weight.
		/// </summary>
		public TextAdapter Weight;

		/// <summary>
		/// Age.
		/// </summary>
		public TextAdapter Age;

		/// <summary>
		/// Update view.
		/// </summary>
		protected override void UpdateView()
		{
			// With no current data the method returns early and the texts keep their previous
			// values.
			if (Utilities.IsNull(CurrentData))
			{
				return;
			}

			if (Name != null)
			{
				Name.text = CurrentData.Name;
			}

			if (Weight != null)
			{
				Weight.text = CurrentData.Weight.ToString();
			}

			if (Age != null)
			{
				Age.text = CurrentData.Age.ToString();
			}
		}
	}
}
