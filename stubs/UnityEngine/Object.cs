// Stand-in for the Unity engine's objects, components and frame loop: no hierarchy, no scene files.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		static int lastId;

		readonly int id = ++lastId;

		public virtual string name { get; set; }

		public int GetInstanceID()
		{
			return id;
		}

		/// <summary>
		/// The active objects of type T, oldest first.
		/// </summary>
		public static T[] FindObjectsOfType<T>()
			where T : Object
		{
			return MonoBehaviour.All.Where(x => x.gameObject.activeSelf).OfType<T>().ToArray();
		}

		/// <summary>
		/// Copies the original's GameObject with all its components: serialized fields are copied, a reference
		/// to a component of the original GameObject points at its copy, every other field starts fresh.
		/// </summary>
		public static T Instantiate<T>(T original)
			where T : Component
		{
			var source = original.gameObject;
			var copy = new GameObject(source.name + "(Clone)");
			copy.SetActive(source.activeSelf);
			foreach (var component in source.components)
			{
				copy.Attach((Component)Activator.CreateInstance(component.GetType()));
			}

			for (var i = 0; i < source.components.Count; i++)
			{
				for (var type = source.components[i].GetType(); type != typeof(Component); type = type.BaseType)
				{
					foreach (var field in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					{
						if ((field.IsPublic || field.IsDefined(typeof(SerializeField))) && !field.IsInitOnly)
						{
							var value = field.GetValue(source.components[i]);
							var index = value is Component component ? source.components.IndexOf(component) : -1;
							field.SetValue(copy.components[i], index >= 0 ? copy.components[index] : value);
						}
					}
				}
			}

			return (T)copy.components[source.components.IndexOf(original)];
		}
	}

	public sealed class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();

		public GameObject(string name)
		{
			this.name = name;
		}

		public bool activeSelf { get; private set; } = true;

		public void SetActive(bool value)
		{
			activeSelf = value;
		}

		public T AddComponent<T>()
			where T : Component
		{
			return (T)AddComponent(typeof(T));
		}

		Component AddComponent(Type type)
		{
			foreach (RequireComponent require in type.GetCustomAttributes(typeof(RequireComponent), true))
			{
				if (!components.Any(require.Type.IsInstanceOfType))
				{
					AddComponent(require.Type);
				}
			}

			return Attach((Component)Activator.CreateInstance(type));
		}

		internal Component Attach(Component component)
		{
			component.gameObject = this;
			components.Add(component);
			if (component is MonoBehaviour behaviour)
			{
				MonoBehaviour.All.Add(behaviour);
			}

			return component;
		}

		public T GetComponent<T>()
		{
			return components.OfType<T>().FirstOrDefault();
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }

		public override string name
		{
			get => gameObject.name;
			set => gameObject.name = value;
		}

		public T GetComponent<T>()
		{
			return gameObject.GetComponent<T>();
		}

		/// <summary>
		/// Calls the method of that name, whatever its access, as the engine calls its messages.
		/// </summary>
		internal void SendMessage(string method)
		{
			for (var type = GetType(); type != typeof(Component); type = type.BaseType)
			{
				var found = type.GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, Type.EmptyTypes);
				if (found != null)
				{
					found.Invoke(this, null);
					return;
				}
			}
		}
	}

	public class Behaviour : Component
	{
	}

	public class MonoBehaviour : Behaviour
	{
		internal static readonly List<MonoBehaviour> All = new List<MonoBehaviour>();

		bool started;

		/// <summary>
		/// One frame: Start on each active MonoBehaviour not yet started, then Update on each active one.
		/// </summary>
		public static void RunFrame()
		{
			Time.frameCount++;
			foreach (var behaviour in All.ToArray())
			{
				if (!behaviour.started && behaviour.gameObject.activeSelf)
				{
					behaviour.started = true;
					behaviour.SendMessage("Start");
				}
			}

			foreach (var behaviour in All.ToArray())
			{
				if (behaviour.gameObject.activeSelf)
				{
					behaviour.SendMessage("Update");
				}
			}
		}
	}

	public static class Time
	{
		public static int frameCount { get; internal set; }
	}
}
