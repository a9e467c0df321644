using UIWidgets;
using UnityEngine;

namespace Issues.Widgets
{
	/// <summary>
	/// ListView drop support.
	/// </summary>
	[RequireComponent(typeof(ListViewAnimal))]
	public class ListViewDropSupportAnimal : ListViewCustomDropSupport<ListViewAnimal, ListViewComponentAnimal, Animal>
	{
	}
}
