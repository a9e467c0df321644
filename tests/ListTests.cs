/*
 * Tests float rows, cursor switching, resize messages and instance ids, and holds Commands, the
 * helper that every test class uses. Commands captures console output while scene commands run and
 * splits it into lines. Rows drops the heading line and the seven-character index-and-mark prefix
 * of each line.
 */
using System;
using System.IO;
using System.Linq;
using Example;
using Issues.Widgets;
using UIWidgets;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Tests
{
	/// <summary>
	/// Runs commands in a scene as the start does, and gives back what they print.
	/// </summary>
	static class Commands
	{
		/// <summary>
		/// Each command runs in order against the same scene, and all their printed output is
		/// collected together.
		/// </summary>
		public static string[] Run(Scene scene, params string[] commands)
		{
			var console = Console.Out;
			var output = new StringWriter();
			// Console.SetOut is process-wide, which is why the assembly turns off parallel tests:
			// otherwise output from several tests would mix.
			Console.SetOut(output);
			try
			{
				Array.ForEach(commands, scene.Execute);
			}
			finally
			{
				// Restoring in finally keeps the console working after a command throws.
				Console.SetOut(console);
			}

			// Empty lines are dropped, so a command that prints nothing gives an empty array.
			return output.ToString().Split(Environment.NewLine, StringSplitOptions.RemoveEmptyEntries);
		}

		/// <summary>
		/// The texts of the rows that a command prints, without index and selection mark.
		/// </summary>
		public static string[] Rows(Scene scene, string command)
		{
			return Run(scene, command).Skip(1).Select(x => x.Substring(7)).ToArray();
		}
	}

	public class ListTests
	{
		[Fact]
		public void FloatRowsTakeTheirHeightsAndInsertAddsThreeOnTop()
		{
			var scene = new Scene();
			var rows = Commands.Rows(scene, "show floats");
			Assert.Equal(49, rows.Length);
			Assert.Equal("Item 0: 772.22 (height 772.22)", rows[0]);
			// Every row's height matches its value, for example 772.22 (height 772.22).
			Assert.All(rows, x => Assert.EndsWith("(height " + x.Split(": ")[1].Split(' ')[0] + ")", x));

			var changes = 0;
			// FindObjectsOfType lists objects oldest first, so Last takes the newest active float
			// list.
			UnityEngine.Object.FindObjectsOfType<Issues.ListViewFloat>().Last().DataSource.OnChange += () => changes++;
			Commands.Run(scene, "insert");
			Assert.Equal(1, changes);
			// Each insert adds three rows: 49 + 3 + 3 = 55, with the newest three rows, 311, 211
			// and 111, on top.
			rows = Commands.Rows(scene, "insert");
			Assert.Equal(55, rows.Length);
			Assert.Equal(new[] { "Item 0: 311 (height 311)", "Item 1: 211 (height 211)", "Item 2: 111 (height 111)", "Item 3: 300 (height 300)" }, rows.Take(4));
		}

		[Fact]
		public void CursorButtonsSwitchBetweenPlaceholderAndSystemCursor()
		{
			var scene = new Scene();
			Assert.Equal("cursor: placeholder 32x32, ForceSoftware", Commands.Run(scene, "cursor software").Single());
			// Hardware mode sets a null texture, which is the system default cursor.
			Assert.Equal("cursor: system default, Auto", Commands.Run(scene, "cursor hardware").Single());
		}

		[Fact]
		public void ResizeCallsBothBehavioursOnlyWhenTheSizeChanges()
		{
			var scene = new Scene();
			// The resize message reaches the UIBehaviour component and the MonoBehaviour
			// component. Each one prints its own name.
			Assert.Equal(new[] { "UIBehaviour", "MonoBehaviour" }, Commands.Run(scene, "resize 300 200"));
			// The sizeDelta setter returns early when the size is unchanged, so no message is sent
			// and nothing is printed.
			Assert.Empty(Commands.Run(scene, "resize 300 200"));
		}

		[Fact]
		public void InstanceIdIsStableAndUniqueAndMatchesOnlyAnInstanceId()
		{
			var scene = new Scene();
			Assert.EndsWith("equal: False", Commands.Run(scene, "id left right").Single());
			var same = Commands.Run(scene, "id left left").Single();
			// The backreference \1 requires the same number twice.
			Assert.Matches(@"^left: (\d+), left: \1, equal: True$", same);

			var left = scene.Animals.LeftListView.gameObject;
			Assert.True(new InstanceID(left).Equals((object)new InstanceID(left)));
			// An InstanceID equals only another InstanceID, not the raw int id.
			Assert.False(new InstanceID(left).Equals((object)left.GetInstanceID()));
		}
	}
}
