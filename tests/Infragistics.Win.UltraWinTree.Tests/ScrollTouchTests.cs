/*
 * These tests check four things on a shown TestForm: the tree's animated horizontal scrolling, its
 * gesture hooks, the wider touch-mode indent and the tooltip for cut-off text. Deep builds a
 * nine-level chain on a narrow 150-pixel form, so bringing the deepest node into view needs
 * horizontal scrolling. Animate polls the non-public scroll position by reflection while it pumps
 * messages. Each step calls Application.DoEvents before it measures, so that layout and UI
 * elements exist first.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using Infragistics.Shared;
using Infragistics.Win.Touch;
using Xunit;
using static Infragistics.Win.UltraWinTree.Tests.TestForm;

namespace Infragistics.Win.UltraWinTree.Tests
{
	public class ScrollTouchTests
	{
		/// <summary>
		/// An empty ITouchProvider; assigning one makes the tree widen its displayed indent, as
		/// ATouchProviderWidensTheDisplayedIndent checks.
		/// </summary>
		class Touch : ITouchProvider { }

		static UltraTreeNode Deep( UltraTree tree )
		{
			// Root plus eight children from the loop (1 to 8); the last one, "Level 8", is
			// returned after it is asked into view.
			UltraTreeNode n = tree.Nodes.Add( "r", "Root" );
			for ( int i = 1; i < 9; i++ )
				n = n.Nodes.Add( "n" + i, "Level " + i + " node with a long text" );
			n.BringIntoView();
			return n;
		}

		// Runs the animation; every step goes sign-wards by at most 6 pixels.
		static int Animate( UltraTree tree, int sign )
		{
			int last = (int)Get( Get( tree, "ScrollbarControl" ), "HScrollPosition" );
			// 80 polls 20 ms apart give the animation about 1.6 seconds, and the settled position
			// is returned.
			for ( int i = 0; i < 80; i++, Thread.Sleep( 20 ) )
			{
				Application.DoEvents();
				int pos = (int)Get( Get( tree, "ScrollbarControl" ), "HScrollPosition" );
				// The product catches any step in the wrong direction: with sign 1, a move from 40
				// to 46 gives 6 and passes, but a move back to 38 gives -2 and fails.
				Assert.InRange( ( pos - last ) * sign, 0, 6 );
				last = pos;
			}
			return last;
		}

		static Rectangle Text( UltraTreeNode node )
		{
			return Part<NodeTextUIElement>( node ).Rect;
		}

		[Fact]
		public void BringIntoViewScrollsRightInStepsAndBackLeftForARoot()
		{
			using ( TestForm f = new TestForm( 150 ) )
			{
				UltraTreeNode deep = Deep( f.Tree );
				Assert.True( Animate( f.Tree, 1 ) > 100 );
				// After scrolling, the deep node's text must start inside the visible left 100
				// pixels.
				Assert.InRange( Text( deep ).X, 0, 100 );
				f.Tree.Nodes[ 0 ].BringIntoView();
				Assert.Equal( 0, Animate( f.Tree, -1 ) );

				// with its child nodes hidden, a node is brought into view by its own right edge
				deep.Parent.Expanded = false;
				deep.Parent.BringIntoView( true );
				Assert.True( Animate( f.Tree, 1 ) > 0 );
			}
		}

		[Fact]
		public void GesturesPanTheNodeAreaAndDragSelect()
		{
			using ( TestForm f = new TestForm( 150 ) )
			{
				Deep( f.Tree );
				Application.DoEvents();
				IGestureConsumer g = f.Tree;
				UIElement area = f.Tree.UIElement.GetDescendant( typeof( NodeClientAreaUIElement ) );
				// Only horizontal pan with inertia is reported for the node area, with no vertical
				// pan.
				Assert.Equal( SupportedPanningActions.HorizontalPan | SupportedPanningActions.Inertia, g.GetSupportedPanningActions( area, Point.Empty ) );

				UltraTreeNode root = f.Tree.Nodes[ 0 ];
				root.Selected = true;
				IEnumerable<ISelectableItem> initial;
				Type type;
				// With Control held, the existing selection (the root) seeds the drag; with no
				// modifier, the drag starts empty and clears the root's selection.
				g.StartDragSelection( area, Keys.Control, out initial, out type );
				Assert.Equal( new ISelectableItem[] { root }, initial );
				g.StartDragSelection( area, Keys.None, out initial, out type );
				Assert.Empty( initial );
				Assert.False( root.Selected );
			}
		}

		[Fact]
		public void ATouchProviderWidensTheDisplayedIndent()
		{
			using ( TestForm f = new TestForm() )
			{
				// Six Parent hops from Level 8 reach Level 2, so both measured nodes are non-root
				// neighbours one level apart.
				UltraTreeNode deep = Deep( f.Tree ).Parent.Parent.Parent.Parent.Parent.Parent;
				Application.DoEvents();
				int indent = Text( deep ).X - Text( deep.Parent ).X;
				f.Tree.TouchProvider = new Touch();
				Application.DoEvents();
				Assert.True( Text( deep ).X - Text( deep.Parent ).X > indent );
				// In touch mode the selectable area starts at the text's left edge.
				Assert.Equal( Part<NodeSelectableAreaUIElement>( deep ).Rect.X, Text( deep ).X );
			}
		}

		[Fact]
		public void HoveringACutOffNodeShowsItsTextInTheToolTip()
		{
			using ( TestForm f = new TestForm( 150 ) )
			{
				// Four hops up from Level 8 give Level 4, whose long text runs past the 150-pixel
				// width.
				UltraTreeNode deep = Deep( f.Tree ).Parent.Parent.Parent.Parent;
				Application.DoEvents();
				Rectangle r = Text( deep );
				Cursor.Position = f.Tree.PointToScreen( new Point( r.X + 5, r.Y + 5 ) );
				Mouse( f.Tree, "OnMouseMove", new MouseEventArgs( MouseButtons.None, 0, r.X + 5, r.Y + 5, 0 ) );
				ToolTip tip = (ToolTip)Get( f.Tree, "ToolTip" );
				// Waits up to 50 × 20 ms, one second, for the tooltip window to appear.
				for ( int i = 0; i < 50 && !TipShown; i++, Thread.Sleep( 20 ) )
					Application.DoEvents();
				Assert.True( TipShown );
				Assert.Equal( deep.Text, tip.ToolTipText );
				// Moving the cursor 20 pixels past the tree's bottom-right corner must hide the
				// tip within about 0.6 seconds.
				Cursor.Position = f.Tree.PointToScreen( new Point( f.Tree.Width + 20, f.Tree.Height + 20 ) );
				for ( int i = 0; i < 30 && TipShown; i++, Thread.Sleep( 20 ) )
					Application.DoEvents();
				Assert.False( TipShown );
			}
		}
	}
}
