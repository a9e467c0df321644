// Stand-in for the Unity engine's value types, attributes, cursor, random numbers, log and UI base classes.
using System;

namespace UnityEngine
{
	public struct Vector2
	{
		public float x;

		public float y;

		public Vector2(float x, float y)
		{
			this.x = x;
			this.y = y;
		}

		public static Vector2 zero => new Vector2(0, 0);
	}

	public struct Color
	{
		public float r;

		public float g;

		public float b;

		public float a;

		public Color(float r, float g, float b, float a = 1f)
		{
			this.r = r;
			this.g = g;
			this.b = b;
			this.a = a;
		}
	}

	/// <summary>
	/// Blank placeholder art: it has a size and no pixels.
	/// </summary>
	public class Texture2D : Object
	{
		public Texture2D(int width, int height)
		{
			this.width = width;
			this.height = height;
		}

		public int width { get; }

		public int height { get; }
	}

	public class Canvas : Behaviour
	{
	}

	public class RectTransform : Component
	{
		Vector2 size;

		/// <summary>
		/// A change of size calls OnRectTransformDimensionsChange on each component of the GameObject.
		/// </summary>
		public Vector2 sizeDelta
		{
			get => size;
			set
			{
				if (size.x == value.x && size.y == value.y)
				{
					return;
				}

				size = value;
				foreach (var component in gameObject.components.ToArray())
				{
					component.SendMessage("OnRectTransformDimensionsChange");
				}
			}
		}
	}

	public enum CursorMode
	{
		Auto,
		ForceSoftware,
	}

	/// <summary>
	/// Keeps the cursor that the engine shows, for the host to read; a null texture is the system's default.
	/// </summary>
	public static class Cursor
	{
		public static Texture2D Texture { get; private set; }

		public static CursorMode Mode { get; private set; }

		public static void SetCursor(Texture2D texture, Vector2 hotspot, CursorMode cursorMode)
		{
			Texture = texture;
			Mode = cursorMode;
		}
	}

	public static class Mathf
	{
		public static int CeilToInt(float f)
		{
			return (int)Math.Ceiling(f);
		}
	}

	public static class Random
	{
		static System.Random random = new System.Random();

		public static void InitState(int seed)
		{
			random = new System.Random(seed);
		}

		public static int Range(int minInclusive, int maxExclusive)
		{
			return random.Next(minInclusive, maxExclusive);
		}

		public static float Range(float minInclusive, float maxInclusive)
		{
			return minInclusive + ((float)random.NextDouble() * (maxInclusive - minInclusive));
		}
	}

	public static class Debug
	{
		public static void Log(object message)
		{
			Console.WriteLine(message);
		}
	}

	[AttributeUsage(AttributeTargets.Field)]
	public sealed class SerializeField : Attribute
	{
	}

	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
	public sealed class RequireComponent : Attribute
	{
		public RequireComponent(Type requiredComponent)
		{
			Type = requiredComponent;
		}

		internal Type Type { get; }
	}
}

namespace UnityEngine.Events
{
	public class UnityEvent
	{
		/// <summary>
		/// No caller adds a listener, so there is none to call.
		/// </summary>
		public void Invoke()
		{
		}
	}
}

namespace UnityEngine.EventSystems
{
	public class UIBehaviour : MonoBehaviour
	{
		protected virtual void OnRectTransformDimensionsChange()
		{
		}
	}
}

namespace UnityEngine.UI
{
	public class Graphic : EventSystems.UIBehaviour
	{
		public Color color = new Color(1f, 1f, 1f);
	}

	public class LayoutElement : EventSystems.UIBehaviour
	{
		public float preferredHeight;
	}
}

namespace UnityEngine.UIElements
{
	public class UIDocument : MonoBehaviour
	{
	}
}
