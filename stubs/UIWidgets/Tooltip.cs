// Replacement of the UI library's tooltips, written from what src/ calls.
using System.Collections.Generic;
using UnityEngine;

namespace UIWidgets
{
	public enum TooltipPosition
	{
		TopCenter,
	}

	public class TooltipSettings
	{
		/// <summary>
		/// The replacement places no tooltip on screen, so it keeps none of these settings.
		/// </summary>
		public TooltipSettings(TooltipPosition position, float showDelay, Vector2? offset, bool keepOnScreen)
		{
		}
	}

	/// <summary>
	/// Shows the data of the registered target that the pointer is over, and hides when the pointer leaves.
	/// </summary>
	public abstract class Tooltip<TData, TTooltip> : MonoBehaviour
		where TTooltip : Tooltip<TData, TTooltip>
	{
		readonly Dictionary<GameObject, TData> targets = new Dictionary<GameObject, TData>();

		public TData CurrentData { get; private set; }

		public void Register(GameObject target, TData data, TooltipSettings settings)
		{
			targets[target] = data;
		}

		public void Unregister(GameObject target)
		{
			targets.Remove(target);
		}

		/// <summary>
		/// The host's event: the pointer enters target.
		/// </summary>
		public void PointerEnter(GameObject target)
		{
			var registered = targets.TryGetValue(target, out var data);
			gameObject.SetActive(registered);
			if (registered)
			{
				CurrentData = data;
				UpdateView();
			}
		}

		/// <summary>
		/// The host's event: the pointer leaves.
		/// </summary>
		public void PointerExit()
		{
			gameObject.SetActive(false);
		}

		protected abstract void UpdateView();
	}

	/// <summary>
	/// Registers its own GameObject with Tooltip, to show Data.
	/// </summary>
	public class TooltipViewer<TData, TTooltip> : MonoBehaviour
		where TTooltip : Tooltip<TData, TTooltip>
	{
		public TTooltip Tooltip;

		public TData Data;

		protected virtual void Start()
		{
			Tooltip.Register(gameObject, Data, null);
		}
	}
}
