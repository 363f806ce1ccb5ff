/*
 * Tests for the node hierarchy model: parent, level, index and control links, sibling lookup,
 * child counts, removal, generated default text, visible-node navigation, FullPath and Clone.
 */
using Infragistics.Win.UltraWinTree;
using Xunit;

namespace Infragistics.Win.UltraWinTree.Tests
{
	public class NodeModelTests
	{
		[Fact]
		public void NodesAddedThroughTheTreeKnowTheirPlaceAndCount()
		{
			using ( TestForm f = new TestForm() )
			{
				UltraTree tree = f.Tree;
				UltraTreeNode a = tree.Nodes.Add( "a", "A" );
				UltraTreeNode b = tree.Nodes.Add( "b", "B" );
				UltraTreeNode a1 = a.Nodes.Add( "a1", "A1" );
				UltraTreeNode a2 = a.Nodes.Add( "a2", "A2" );
				UltraTreeNode a21 = a2.Nodes.Add( "a21", "A21" );

				// a node three levels down still points back to the tree through Control
				Assert.Same( tree, a21.Control );
				Assert.Same( a2, a21.Parent );
				Assert.Equal( 2, a21.Level );
				Assert.Equal( 1, a2.Index );
				Assert.Same( a2, tree.Nodes[ 0 ].Nodes[ 1 ] );
				Assert.Same( b, a.GetSibling( NodePosition.Next ) );
				Assert.Null( b.GetSibling( NodePosition.Next ) );
				Assert.Same( a1, a2.GetSibling( NodePosition.First ) );
				Assert.False( a1.HasSibling( NodePosition.Previous ) );
				// false counts only the direct children A1 and A2; true also counts A21, giving 3
				Assert.Equal( 2, a.GetNodeCount( false ) );
				Assert.Equal( 3, a.GetNodeCount( true ) );

				// removing A2 takes A21 with it, so the deep count drops to 1
				a2.Remove();
				Assert.Equal( 1, a.GetNodeCount( true ) );
				Assert.Null( a2.Parent );
				Assert.Same( a1, a.Nodes[ 0 ] );
				Assert.False( a1.HasSibling( NodePosition.Next ) );

				// Add with no arguments generates a text starting with Node, different for each
				// call
				UltraTreeNode n0 = tree.Nodes.Add( ), n1 = tree.Nodes.Add( );
				Assert.StartsWith( "Node", n0.Text );
				Assert.NotEqual( n0.Text, n1.Text );
			}
		}

		[Fact]
		public void VisibleNodeNavigationFollowsExpansion()
		{
			using ( TestForm f = new TestForm() )
			{
				UltraTreeNode a = f.Tree.Nodes.Add( "a", "A" );
				UltraTreeNode a1 = a.Nodes.Add( "a1", "A1" );
				UltraTreeNode b = f.Tree.Nodes.Add( "b", "B" );

				// while A is collapsed its child is skipped, so B follows A directly
				Assert.Same( b, a.NextVisibleNode );
				a.Expanded = true;
				Assert.Same( a1, a.NextVisibleNode );
				Assert.Same( b, a1.NextVisibleNode );
				Assert.Same( a1, b.PrevVisibleNode );
				// FullPath joins the texts from the root down with PathSeparator
				Assert.Equal( "A" + f.Tree.PathSeparator + "A1", a1.FullPath );
			}
		}

		[Fact]
		public void CloneCopiesTheNodeAndItsChildren()
		{
			using ( TestForm f = new TestForm() )
			{
				UltraTreeNode a = f.Tree.Nodes.Add( "a", "A" );
				a.Nodes.Add( "a1", "A1" );

				// the clone is detached from any parent and holds its own copies of the children
				UltraTreeNode clone = (UltraTreeNode)a.Clone();

				Assert.Equal( "A", clone.Text );
				Assert.Equal( 1, clone.Nodes.Count );
				Assert.Equal( "A1", clone.Nodes[ 0 ].Text );
				Assert.Null( clone.Parent );
				Assert.NotSame( a.Nodes[ 0 ], clone.Nodes[ 0 ] );
			}
		}
	}
}
