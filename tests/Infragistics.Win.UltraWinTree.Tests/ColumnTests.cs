/*
 * Tests for the Grid view columns: reading and writing cell values, sorting by one or two columns,
 * header and cell layout, resizing by dragging a cell edge, and tooltips for cut-off cell text.
 * Fill switches the tree to Grid view, adds Name and Size columns to the root column set and adds
 * one root node per pair of row values. Order reads the root order that the sort assertions
 * compare against.
 */
using System.Drawing;
using System.Windows.Forms;
using Xunit;
using static Infragistics.Win.UltraWinTree.Tests.TestForm;

namespace Infragistics.Win.UltraWinTree.Tests
{
	public class ColumnTests
	{
		/// <summary>
		/// rows come as text/size pairs, so an odd count would make rows[i + 1] run past the end;
		/// each node has a null key and its text copied into cell 0
		/// </summary>
		static UltraTreeColumnSet Fill( UltraTree tree, params object[] rows )
		{
			tree.ViewStyle = ViewStyle.Grid;
			UltraTreeColumnSet cs = tree.ColumnSettings.RootColumnSet;
			cs.Columns.Add( new UltraTreeNodeColumn( "Name" ) );
			cs.Columns.Add( new UltraTreeNodeColumn( "Size" ) );
			for ( int i = 0; i < rows.Length; i += 2 )
			{
				UltraTreeNode n = tree.Nodes.Add( null, (string)rows[ i ] );
				n.Cells[ 0 ].Value = rows[ i ];
				n.Cells[ 1 ].Value = rows[ i + 1 ];
			}
			return cs;
		}

		/// <summary>
		/// joins the texts of the root nodes only; children are left out
		/// </summary>
		static string Order( UltraTree tree )
		{
			string s = "";
			foreach ( UltraTreeNode n in tree.Nodes )
				s += n.Text;
			return s;
		}

		/// <summary>
		/// offsets the x coordinate by dx, so the same start point can be reused for each step of a
		/// drag
		/// </summary>
		static void Mouse( UltraTree tree, string m, Point p, int dx )
		{
			TestForm.Mouse( tree, m, new MouseEventArgs( MouseButtons.Left, 1, p.X + dx, p.Y, 0 ) );
		}

		[Fact]
		public void ViewStyleDecidesWhetherNodesShowColumns()
		{
			using ( TestForm f = new TestForm() )
			{
				Fill( f.Tree, "a", 1 );
				foreach ( ViewStyle v in new[] { ViewStyle.Standard, ViewStyle.OutlookExpress, ViewStyle.FreeForm } )
				{
					f.Tree.ViewStyle = v;
					// Grid, set by Fill, is not in the loop; of the three styles tried, only
					// Standard is expected to hide columns
					Assert.Equal( v != ViewStyle.Standard, Get( f.Tree.Nodes[ 0 ], "ShowColumnsResolved" ) );
				}
			}
		}

		[Fact]
		public void CellValuesAreReadAndWritten()
		{
			using ( TestForm f = new TestForm() )
			{
				UltraTreeColumnSet cs = Fill( f.Tree, "a", 1 );
				UltraTreeNode n = f.Tree.Nodes[ 0 ];
				// indexing Cells by column object or by position reaches the same cell
				n.Cells[ cs.Columns[ 1 ] ].Value = 5;
				Assert.Equal( 5, n.Cells[ 1 ].Value );
				Assert.Equal( "a", n.Cells[ 0 ].Value );
				// the clone carries the cell value 5 once it has been added to the tree
				UltraTreeNode clone = (UltraTreeNode)n.Clone( );
				f.Tree.Nodes.Add( clone );
				Assert.Equal( 5, clone.Cells[ 1 ].Value );
				// Add returns the new column, which then serves as the index; a column added after
				// the node was filled has a null value for it
				Assert.Null( n.Cells[ cs.Columns.Add( new UltraTreeNodeColumn( "New" ) ) ].Value );
			}
		}

		[Fact]
		public void SortedColumnsReorderTheNodes()
		{
			using ( TestForm f = new TestForm() )
			{
				// sizes are d 3, a 40, c 7, b 12
				UltraTreeColumnSet cs = Fill( f.Tree, "d", 3, "a", 40, "c", 7, "b", 12 );
				UltraTreeNode a = f.Tree.Nodes[ 1 ];
				a.Nodes.Add( null, "x" ).Cells[ 1 ].Value = 2;
				a.Nodes.Add( null, "y" ).Cells[ 1 ].Value = 1;
				// a one-argument Add sorts ascending by Size: 3, 7, 12, 40 gives dcba, and A's
				// children order y (1) before x (2)
				cs.SortedColumns.Add( cs.Columns[ 1 ] );
				Assert.Equal( "dcba", Order( f.Tree ) );
				a.Expanded = true;
				Assert.Equal( "y", a.Nodes[ 0 ].Text );
				// adding Size again with false sorts it descending: 40, 12, 7, 3 gives abcd
				cs.SortedColumns.Add( cs.Columns[ 1 ], false );
				Assert.Equal( "abcd", Order( f.Tree ) );
				// Remove works by column key; Name descending then gives dcba
				cs.SortedColumns.Remove( "Size" );
				cs.SortedColumns.Add( cs.Columns[ 0 ], false );
				Assert.Equal( "dcba", Order( f.Tree ) );
				// clearing the sorted list also resets each column's SortType to None
				cs.SortedColumns.Clear( );
				Assert.Empty( cs.SortedColumns );
				Assert.Equal( SortType.None, cs.Columns[ 0 ].SortType );
			}
		}

		[Fact]
		public void SortKeepsThePickedOptionButton()
		{
			using ( TestForm f = new TestForm() )
			{
				// sizes are irrelevant here; the view goes back to Standard but the column set
				// still sorts the roots
				UltraTreeColumnSet cs = Fill( f.Tree, "c", 1, "a", 2, "b", 3 );
				f.Tree.ViewStyle = ViewStyle.Standard;
				f.Tree.Override.NodeStyle = NodeStyle.OptionButton;
				UltraTreeNode a = f.Tree.Nodes[ 1 ];
				a.CheckedState = CheckState.Checked;
				// Name descending turns c, a, b into c, b, a; the check moves with node a to index
				// 2 and does not stay at index 1
				cs.SortedColumns.Add( cs.Columns[ 0 ], false );
				Assert.Equal( "cba", Order( f.Tree ) );
				Assert.Equal( CheckState.Checked, a.CheckedState );
				Assert.Equal( CheckState.Unchecked, f.Tree.Nodes[ 1 ].CheckedState );
			}
		}

		[Fact]
		public void HeadersAndCellsAreOnScreen()
		{
			using ( TestForm f = new TestForm() )
			{
				Fill( f.Tree, "a", 1, "b", 2 );
				// pumps messages so layout runs and the UI elements exist
				Application.DoEvents();
				UIElement area = f.Tree.UIElement.GetDescendant( typeof( NodeClientAreaUIElement ) );
				// the client area's children are the header, then the first row, then the second
				// row
				UIElement header = area.ChildElements[ 0 ], row = area.ChildElements[ 2 ].GetDescendant( typeof( NodeSelectableAreaUIElement ) );
				Assert.Equal( header.Rect.Bottom, area.ChildElements[ 1 ].Rect.Top );
				Assert.Equal( "Size", ( (ColumnHeaderAreaUIElement.ColumnHeaderUIElement)header.ChildElements[ 1 ] ).Column.Key );
				// the second cell starts 100 pixels after the first, matching the starting column
				// width that the resize test also builds on
				Assert.Equal( 100, row.ChildElements[ 1 ].Rect.Left - ( (UltraTreeNodeCellUIElement)row.ChildElements[ 0 ] ).Rect.Left );
			}
		}

		[Fact]
		public void DraggingACellEdgeResizesTheColumn()
		{
			using ( TestForm f = new TestForm() )
			{
				UltraTreeColumnSet cs = Fill( f.Tree, "a", 1 );
				Application.DoEvents();
				UIElement cell = f.Tree.UIElement.GetDescendant( typeof( UltraTreeNodeCellUIElement ) );
				// a point one pixel inside the right edge of the first cell picks up its edge
				Point p = new Point( cell.Rect.Right - 1, cell.Rect.Top + 5 );
				Mouse( f.Tree, "OnMouseDown", p, 0 );
				Mouse( f.Tree, "OnMouseMove", p, 20 );
				// a drag of 20 makes the width 100 + 20 = 120 while the button is still down, and
				// the final 30 gives 130 after release
				Assert.Equal( 120, cs.Columns[ 0 ].Width );
				Mouse( f.Tree, "OnMouseMove", p, 30 );
				Mouse( f.Tree, "OnMouseUp", p, 30 );
				Assert.Equal( 130, cs.Columns[ 0 ].Width );
			}
		}

		[Fact]
		public void HoveringACutOffCellShowsItsText()
		{
			using ( TestForm f = new TestForm() )
			{
				// the text is far wider than the column, so the cell shows it cut off
				Fill( f.Tree, "a name far too long for its cell", 1 );
				Application.DoEvents();
				UIElement cell = f.Tree.UIElement.GetDescendant( typeof( UltraTreeNodeCellUIElement ) );
				Point p = new Point( cell.Rect.Left + 5, cell.Rect.Top + 5 );
				// the real pointer is moved over the cell as well as the simulated move, so both
				// agree
				Cursor.Position = f.Tree.PointToScreen( p );
				Mouse( f.Tree, "OnMouseMove", p, 0 );
				// polls up to 50 times with 20 ms sleeps, about one second, pumping messages until
				// the tooltip appears
				for ( int i = 0; i < 50 && !TipShown; i++, System.Threading.Thread.Sleep( 20 ) )
					Application.DoEvents();
				Assert.True( TipShown );
				// the leave onto the tooltip under the pointer keeps the tooltip and the node's hot tracking
				object[] leave = { Message.Create( f.Tree.Handle, 0x02A3, System.IntPtr.Zero, System.IntPtr.Zero ) };
				// calls the protected WndProc through reflection so the message reaches the tree
				// directly
				typeof( Control ).GetMethod( "WndProc", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance ).Invoke( f.Tree, leave );
				Assert.True( TipShown && f.Tree.Nodes[ 0 ].IsHotTracking );
				// with the pointer moved outside the control, polls up to 30 × 20 ms for the
				// tooltip to close
				Cursor.Position = f.Tree.PointToScreen( new Point( f.Tree.Width + 20, f.Tree.Height + 20 ) );
				for ( int i = 0; i < 30 && TipShown; i++, System.Threading.Thread.Sleep( 20 ) )
					Application.DoEvents();
				Assert.False( TipShown || f.Tree.Nodes[ 0 ].IsHotTracking );
			}
		}

		[Fact]
		public void SortingByTwoColumns()
		{
			using ( TestForm f = new TestForm() )
			{
				// Size descending, then Name ascending: size 2 gives a, d and size 1 gives b, c,
				// so adbc
				UltraTreeColumnSet cs = Fill( f.Tree, "b", 1, "a", 2, "c", 1, "d", 2 );
				cs.SortedColumns.Add( cs.Columns[ 1 ], false );
				cs.SortedColumns.Add( cs.Columns[ 0 ] );
				Assert.Equal( "adbc", Order( f.Tree ) );
				// inserting Name descending at position 0 makes it the primary key, so dcba
				cs.SortedColumns.Insert( 0, cs.Columns[ 0 ], false );
				Assert.Equal( "dcba", Order( f.Tree ) );
			}
		}
	}
}
