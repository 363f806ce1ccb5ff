using System.Drawing;
using System.Windows.Automation;
using System.Windows.Automation.Provider;
using System.Windows.Forms;
using Xunit;
using A = Infragistics.Win.UIAutomation.AutomationPropertyIds;
using D = System.Windows.Automation.Provider.NavigateDirection;
using T = Infragistics.Win.UIAutomation.AutomationPatternIds;

namespace Infragistics.Win.UltraWinTree.Tests
{
	public class AutomationTests
	{
		/// <summary>
		/// reads a UI Automation property by its id; the enum is cast to int because
		/// GetPropertyValue takes the raw number
		/// </summary>
		static object P( IRawElementProviderSimple p, A id ) { return p.GetPropertyValue( (int)id ); }

		/// <summary>
		/// searches with the tree root's ItemContainer pattern; s is the element to start after,
		/// and null starts from the first node
		/// </summary>
		static IRawElementProviderFragment Find( TestForm f, IRawElementProviderSimple s, A id, object v )
		{
			// the result is cast to a fragment so tests can navigate from the node it returns
			return (IRawElementProviderFragment)((IItemContainerProvider)f.Tree.UIElement.UIAutomationProvider.GetPatternProvider( (int)T.ItemContainer )).FindItemByProperty( s, (int)id, v );
		}

		[Fact]
		public void RootFindsRootNodesByNameAndId()
		{
			using ( var f = new TestForm() )
			{
				f.Tree.Nodes.Add( "a", "A" );
				f.Tree.Nodes.Add( "b", "B" );
				var root = f.Tree.UIElement.UIAutomationProvider;
				// the root's first child is the container of the root nodes, not a node itself
				var nodes = root.Navigate( D.FirstChild );
				Assert.Same( root, nodes.Navigate( D.Parent ) );
				Assert.Equal( "A", P( nodes.Navigate( D.FirstChild ), A.Name ) );
				Assert.Same( nodes.Navigate( D.LastChild ), Find( f, null, A.Name, "B" ) );
				// an int AutomationId matches the node's index, so 1 finds B, the second root node
				Assert.Same( nodes.Navigate( D.LastChild ), Find( f, null, A.AutomationId, 1 ) );
			}
		}

		[Fact]
		public void NodeHasIdNameTypeBoundsAndNavigation()
		{
			using ( var f = new TestForm() )
			{
				var a = f.Tree.Nodes.Add( "a", "A" );
				a.Nodes.Add( "x", "X" );
				var c = a.Nodes.Add( "c", "C" );
				c.Nodes.Add( "d", "D" ).Enabled = false;
				a.Expanded = c.Expanded = true;
				Application.DoEvents();
				// a node's children sit one level down under a container element, so two steps go
				// from A to its last child C
				var pc = Find( f, null, A.Name, "A" ).Navigate( D.FirstChild ).Navigate( D.LastChild );
				Assert.Equal( "X", P( pc.Navigate( D.PreviousSibling ), A.Name ) );
				var pd = pc.Navigate( D.LastChild ).Navigate( D.FirstChild );
				// the id lists the index at each level from the root: A is 0, C is 1 under A, D is
				// 0 under C
				Assert.Equal( "[Node] 0, [Node] 1, [Node] 0", P( pd, A.AutomationId ) );
				Assert.Equal( ControlType.DataItem.Id, P( pd, A.ControlType ) );
				Assert.Equal( false, P( pd, A.IsEnabled ) );
				// provider bounds are in screen coordinates, so the client-relative node bounds
				// are converted first
				Assert.Equal( f.Tree.RectangleToScreen( c.Bounds ), pc.BoundingRectangle );
				Assert.Same( pc, pd.Navigate( D.Parent ).Navigate( D.Parent ) );
			}
		}

		[Fact]
		public void PatternsExpandToggleAndScroll()
		{
			// 60 pixels is too short for ten root nodes, so the last one starts out of view
			using ( var f = new TestForm( 200, 60 ) )
			{
				f.Tree.Override.NodeStyle = NodeStyle.CheckBox;
				var a = f.Tree.Nodes.Add( "a", "A" );
				a.Nodes.Add( "x", "X" );
				for ( int i = 0; i < 9; i++ ) f.Tree.Nodes.Add( "n" + i, "N" );
				var pa = Find( f, null, A.Name, "A" );
				var ec = (IExpandCollapseProvider)pa.GetPatternProvider( (int)T.ExpandCollapse );
				ec.Expand();
				Assert.Equal( ExpandCollapseState.Expanded, P( pa, A.ExpandCollapseState ) );
				ec.Collapse();
				Assert.False( a.Expanded );
				((IToggleProvider)pa.GetPatternProvider( (int)T.Toggle )).Toggle();
				Assert.Equal( CheckState.Checked, a.CheckedState );
				Assert.Equal( ToggleState.On, P( pa, A.ToggleState ) );
				((IScrollItemProvider)Find( f, null, A.AutomationId, 9 ).GetPatternProvider( (int)T.ScrollItem )).ScrollIntoView();
				Assert.True( f.Tree.Nodes[ 9 ].IsInView );
				Application.DoEvents();
				// the root nodes container reports bounds that stay inside the tree's client area
				// after scrolling
				Assert.True( f.Tree.RectangleToScreen( f.Tree.ClientRectangle ).Contains( pa.Navigate( D.Parent ).BoundingRectangle ) );
				f.Tree.Override.NodeStyle = NodeStyle.Standard;
				// the toggle pattern follows the current node style, so it disappears once check
				// boxes are turned off
				Assert.Null( pa.GetPatternProvider( (int)T.Toggle ) );
			}
		}

		[Fact]
		public void ColumnsNodeExposesHeadersAndCells()
		{
			using ( var f = new TestForm() )
			{
				var set = f.Tree.ColumnSettings.RootColumnSet;
				set.Columns.Add( new UltraTreeNodeColumn( "k" ) );
				set.Columns.Add( new UltraTreeNodeColumn( "v" ) );
				set.Columns[ 0 ].Text = "Key";
				f.Tree.ViewStyle = ViewStyle.Grid;
				var a = f.Tree.Nodes.Add( "a", "A" );
				a.Cells[ 1 ].Value = "1";
				Application.DoEvents();
				// in grid view a node's first child is its column header row
				var header = Find( f, null, A.Name, "A" ).Navigate( D.FirstChild );
				Assert.Equal( "Key", P( header.Navigate( D.LastChild ).Navigate( D.PreviousSibling ), A.Name ) );
				// the header row's next sibling is the cell row, and its last child is the cell of
				// column v
				var cell = header.Navigate( D.NextSibling ).Navigate( D.LastChild );
				Assert.Equal( "1", P( cell, A.Name ) );
				// a cell row's bounds are the union of its two cells
				Assert.Equal( Rectangle.Union( cell.Navigate( D.PreviousSibling ).BoundingRectangle, cell.BoundingRectangle ), cell.Navigate( D.Parent ).BoundingRectangle );
				Assert.True( header.Navigate( D.Parent ).Navigate( D.Parent ).BoundingRectangle.Contains( header.BoundingRectangle ) );
				// the cell element hands out the same provider instance that navigation reached
				Assert.Same( cell, f.Tree.UIElement.GetDescendant( typeof( UltraTreeNodeCellUIElement ), a, set.Columns[ 1 ] ).UIAutomationProvider );
			}
		}

		[Fact]
		public void FindItemByPropertySearchesAfterStartAfter()
		{
			using ( var f = new TestForm() )
			{
				f.Tree.Nodes.Add( "1", "S" );
				f.Tree.Nodes.Add( "2", "S" );
				var p1 = Find( f, null, A.Name, "S" );
				var p2 = Find( f, p1, A.Name, "S" );
				// starting after p1 skips it, so the next match is the node at index 1
				Assert.Equal( "[Node] 1", P( p2, A.AutomationId ) );
				// after the last match the search answers null instead of wrapping to the first
				// node
				Assert.Null( Find( f, p2, A.Name, "S" ) );
				Assert.Null( Find( f, p1, A.AutomationId, "0" ) );
			}
		}

		[Fact]
		public void FindItemByPropertyAnswersNullForAMissingNode()
		{
			using ( var f = new TestForm() )
			{
				f.Tree.Nodes.Add( "1", "One" );
				Assert.Null( Find( f, null, A.Name, "Two" ) );
				// there is only one root node, so index 1 has nothing to match
				Assert.Null( Find( f, null, A.AutomationId, 1 ) );
			}
		}
	}
}
