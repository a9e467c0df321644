/*
 * Tests dragging: an animal row from the left list to the right list, to nowhere or into the tree,
 * and a tree node onto another tree row. Each test runs drag commands in a new Scene and compares
 * printed rows and node lists before and after.
 */
using System.Linq;
using Example;
using Xunit;

namespace Tests
{
	public class DragTests
	{
		readonly Scene scene = new Scene();

		[Fact]
		public void DraggedAnimalMovesFromLeftToTheEndOfRight()
		{
			var dragged = Commands.Rows(scene, "show left")[2];
			// The first output line is the drag info, which carries the dragged row's text.
			var output = Commands.Run(scene, "drag left 2 right");
			Assert.Equal("draginfo: " + dragged, output[0]);
			Assert.Equal(7, scene.Animals.LeftListView.DataSource.Count);
			Assert.DoesNotContain(dragged, Commands.Rows(scene, "show left"));
			// Right held 15 rows, so the dropped animal lands at index 15, the end.
			Assert.Equal(dragged, Commands.Rows(scene, "show right")[15]);

			var left = Commands.Rows(scene, "show left");
			// A drop on no target leaves both lists as they were.
			Commands.Run(scene, "drag left 2 none");
			Assert.Equal(left, Commands.Rows(scene, "show left"));
			Assert.Equal(16, Commands.Rows(scene, "show right").Length);
		}

		[Fact]
		public void DraggedAnimalBecomesATopLevelNodeOfTree()
		{
			var dragged = Commands.Rows(scene, "show left")[0];
			Commands.Run(scene, "drag left 0 tree");
			Assert.Equal(11, scene.Animals.TreeView.Nodes.Count);
			Assert.Equal(dragged, Commands.Rows(scene, "show tree").Last());
		}

		[Fact]
		public void DroppedNodeBecomesAChildOfTheTargetNodeButNotOfItsOwnDescendant()
		{
			var nodes = scene.Animals.TreeView.Nodes;
			var first = nodes[0];
			var second = nodes[1];
			// Row 31 is expected to show node 1. Node 0 leaves the top level and becomes the last
			// child of that node, one indent deep.
			Commands.Run(scene, "drag tree 0 tree 31");
			Assert.Equal(new[] { second }, nodes.Take(1));
			Assert.Same(first, second.Nodes.Last());
			Assert.Equal("  Node 0", Commands.Rows(scene, "show tree")[31].Split(" | ")[0]);

			var tree = Commands.Rows(scene, "show tree");
			// Row 1 is a child of node 0, so the drop is refused and the tree is unchanged.
			Commands.Run(scene, "drag tree 0 tree 1");
			Assert.Equal(tree, Commands.Rows(scene, "show tree"));
		}
	}
}
