/*
 * Tests for the check-box and option-button node styles. They cover how a node's NodeStyle
 * resolves through the tree, level, collection and node overrides, and the order of the check
 * events. They also check that option buttons allow one checked node per collection and that
 * synchronized check boxes push state down to children and up to parents. Each test builds its own
 * TestForm and works on the node array from Fill by position.
 */
using System.Drawing;
using System.Windows.Forms;
using Xunit;
using static Infragistics.Win.UltraWinTree.Tests.TestForm;

namespace Infragistics.Win.UltraWinTree.Tests
{
	public class CheckBoxTests
	{
		/// <summary>
		/// sets the tree-wide style, then builds A (children A1 and A2) and root B, with X under
		/// A1; A and A1 are expanded before X and A2 are added; the returned order fixes the
		/// indexes every test uses: 0 A, 1 A1, 2 X, 3 A2, 4 B
		/// </summary>
		static UltraTreeNode[] Fill( UltraTree tree, NodeStyle style )
		{
			tree.Override.NodeStyle = style;
			UltraTreeNode a = tree.Nodes.Add( "a", "A" ), a1 = a.Nodes.Add( "a1", "A1" );
			a.Expanded = a1.Expanded = true;
			return new[] { a, a1, a1.Nodes.Add( "x", "X" ), a.Nodes.Add( "a2", "A2" ), tree.Nodes.Add( "b", "B" ) };
		}

		[Fact]
		public void NodeStyleResolvesNodeCollectionLevelTree()
		{
			using ( TestForm f = new TestForm() )
			{
				UltraTreeNode[] n = Fill( f.Tree, NodeStyle.CheckBox );
				Assert.Equal( NodeStyle.CheckBox, n[ 1 ].NodeStyleResolved );
				// a level-1 override reaches A1 (level 1) but leaves A (level 0) on the tree-wide
				// style
				f.Tree.NodeLevelOverrides[ 1 ].NodeStyle = NodeStyle.OptionButton;
				Assert.Equal( NodeStyle.OptionButton, n[ 1 ].NodeStyleResolved );
				Assert.Equal( NodeStyle.CheckBox, n[ 0 ].NodeStyleResolved );
				// the override on A's child collection wins over the level override for A1, and
				// A1's own override at the next step wins over both
				n[ 0 ].Nodes.Override.NodeStyle = NodeStyle.CheckBoxTriState;
				Assert.Equal( NodeStyle.CheckBoxTriState, n[ 1 ].NodeStyleResolved );
				n[ 1 ].Override.NodeStyle = NodeStyle.Standard;
				Assert.Equal( NodeStyle.Standard, n[ 1 ].NodeStyleResolved );
			}
		}

		[Fact]
		public void CheckedStateRaisesBeforeAndAfterCheck()
		{
			using ( TestForm f = new TestForm() )
			{
				UltraTreeNode[] n = Fill( f.Tree, NodeStyle.CheckBoxTriState );
				string log = "";
				// Before appends the node text and the incoming value, and After appends the
				// stored state, so the expected string shows Before ran first and After saw the
				// committed value
				f.Tree.BeforeCheck += ( s, e ) => log += e.TreeNode.Text + e.NewValue;
				f.Tree.AfterCheck += ( s, e ) => log += "/" + e.TreeNode.CheckedState;
				n[ 1 ].CheckedState = CheckState.Indeterminate;
				Assert.Equal( CheckState.Indeterminate, n[ 1 ].CheckedState );
				Assert.Equal( "A1Indeterminate/Indeterminate", log );
			}
		}

		[Fact]
		public void OptionButtonOneCheckedPerCollection()
		{
			using ( TestForm f = new TestForm() )
			{
				UltraTreeNode[] n = Fill( f.Tree, NodeStyle.OptionButton );
				// the chained assignment sets A1 first, then A; they sit in different collections,
				// so both can be checked until B, A's sibling in the root collection, takes the
				// check from A
				n[ 0 ].CheckedState = n[ 1 ].CheckedState = CheckState.Checked;
				n[ 4 ].CheckedState = CheckState.Checked;
				Assert.Equal( CheckState.Unchecked, n[ 0 ].CheckedState );
				Assert.Equal( CheckState.Checked, n[ 1 ].CheckedState );
				Assert.Equal( CheckState.Checked, n[ 4 ].CheckedState );
				// checking A again and then B leaves B as the single checked root
				n[ 0 ].CheckedState = CheckState.Checked;
				n[ 4 ].CheckedState = CheckState.Checked;
				Assert.Equal( CheckState.Checked, n[ 4 ].CheckedState );
			}
		}

		[Fact]
		public void SynchronizedParentChecksChildrenAndReportsThem()
		{
			using ( TestForm f = new TestForm() )
			{
				UltraTreeNode[] n = Fill( f.Tree, NodeStyle.SynchronizedCheckBox );
				// starts null, so the Length asserts below throw if the completion event never
				// fires
				string changed = null;
				f.Tree.AfterCheckSynchronizationComplete += ( s, e ) =>
				{
					changed = "";
					foreach ( UltraTreeNode c in e.AffectedNodes )
						changed += c.Text;
				};
				// checking A checks its whole subtree; the affected texts A, A1, X and A2 join to
				// 1+2+1+2 = 6 characters
				n[ 0 ].CheckedState = CheckState.Checked;
				Assert.Equal( CheckState.Checked, n[ 2 ].CheckedState );
				Assert.Equal( 6, changed.Length );
				// unchecking X reports X and A1 (3 characters) plus one single-letter text, 4 in
				// all
				n[ 2 ].CheckedState = CheckState.Unchecked;
				Assert.Equal( 4, changed.Length );
				Assert.Contains( "X", changed );
				Assert.Contains( "A1", changed );
			}
		}

		[Fact]
		public void ClickOnGlyphToggles()
		{
			using ( TestForm f = new TestForm() )
			{
				UltraTreeNode[] n = Fill( f.Tree, NodeStyle.CheckBox );
				f.Tree.Update();
				// r is A2's selectable area; x+6 lands on the glyph at its left edge, which
				// toggles the node
				Rectangle r = Part<NodeSelectableAreaUIElement>( n[ 3 ] ).Rect;
				Mouse( f.Tree, "OnMouseDown", new MouseEventArgs( MouseButtons.Left, 1, r.X + 6, r.Y + r.Height / 2, 0 ) );
				Assert.Equal( CheckState.Checked, n[ 3 ].CheckedState );
				// a press near the right edge falls on the text, and the state is expected to stay
				// Checked rather than toggle back
				Mouse( f.Tree, "OnMouseDown", new MouseEventArgs( MouseButtons.Left, 1, r.Right - 2, r.Y + r.Height / 2, 0 ) );
				Assert.Equal( CheckState.Checked, n[ 3 ].CheckedState );
			}
		}

		[Fact]
		public void CancelInBeforeCheckKeepsTheState()
		{
			using ( TestForm f = new TestForm() )
			{
				UltraTreeNode[] n = Fill( f.Tree, NodeStyle.SynchronizedCheckBox );
				bool after = false;
				// cancels only for X, so any change to other nodes would still go through
				f.Tree.BeforeCheck += ( s, e ) => e.Cancel = e.TreeNode == n[ 2 ];
				f.Tree.AfterCheck += ( s, e ) => after = true;
				n[ 2 ].CheckedState = CheckState.Checked;
				// with the change to X refused, its parent A1 is not re-synchronized and
				// AfterCheck is never raised
				Assert.Equal( CheckState.Unchecked, n[ 2 ].CheckedState );
				Assert.Equal( CheckState.Unchecked, n[ 1 ].CheckedState );
				Assert.False( after );
			}
		}

		[Fact]
		public void ParentResolvesFromSynchronizedChildren()
		{
			using ( TestForm f = new TestForm() )
			{
				UltraTreeNode[] n = Fill( f.Tree, NodeStyle.SynchronizedCheckBox );
				// X is A1's only child, so A1 becomes Checked; A turns Indeterminate because A2 is
				// still unchecked
				n[ 2 ].CheckedState = CheckState.Checked;
				Assert.Equal( CheckState.Checked, n[ 1 ].CheckedState );
				Assert.Equal( CheckState.Indeterminate, n[ 0 ].CheckedState );
				// with A2 checked as well, every child of A is checked, so A becomes Checked
				n[ 3 ].CheckedState = CheckState.Checked;
				Assert.Equal( CheckState.Checked, n[ 0 ].CheckedState );
				// after A2 is switched to a plain CheckBox it no longer takes part in
				// synchronization, so unchecking it leaves A Checked
				n[ 3 ].Override.NodeStyle = NodeStyle.CheckBox;
				n[ 3 ].CheckedState = CheckState.Unchecked;
				Assert.Equal( CheckState.Checked, n[ 0 ].CheckedState );
			}
		}
	}
}
