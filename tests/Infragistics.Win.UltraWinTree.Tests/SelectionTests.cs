/*
 * These tests exercise node selection on a four-node tree. They cover how SelectionType gates the
 * Selected property, and the AddRange, sort, copy, clone and clear operations of
 * SelectedNodesCollection. They also check the handoff of the active node on removal, click
 * selection, the highlight back colour and AddRange's input checks. Fill sets the selection type
 * before it adds nodes. Sel joins the selected texts in collection order, so "BC" means B and then
 * C are selected.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Xunit;
using static Infragistics.Win.UltraWinTree.Tests.TestForm;

namespace Infragistics.Win.UltraWinTree.Tests
{
	public class SelectionTests
	{
		/// <summary>
		/// Returned indices: 0 = A, 1 = A1 (A's child, shown because A is expanded), 2 = B, 3 = C.
		/// </summary>
		static UltraTreeNode[] Fill( UltraTree tree, SelectType type )
		{
			tree.Override.SelectionType = type;
			UltraTreeNode a = tree.Nodes.Add( "a", "A" ), a1 = a.Nodes.Add( "a1", "A1" );
			a.Expanded = true;
			return new[] { a, a1, tree.Nodes.Add( "b", "B" ), tree.Nodes.Add( "c", "C" ) };
		}

		static string Sel( UltraTree tree )
		{
			string s = "";
			foreach ( UltraTreeNode n in tree.SelectedNodes )
				s += n.Text;
			return s;
		}

		static Color Back( UltraTreeNode n )
		{
			AppearanceData d = new AppearanceData();
			AppearancePropFlags p = AppearancePropFlags.BackColor;
			// Only BackColor is requested through the flags, so only that field of d is resolved.
			n.ResolveAppearance( ref d, ref p );
			return d.BackColor;
		}

		[Fact]
		public void SelectedFollowsTheSelectionType()
		{
			using ( TestForm f = new TestForm() )
			{
				UltraTreeNode[] n = Fill( f.Tree, SelectType.Single );
				n[ 0 ].Selected = true;
				n[ 2 ].Selected = true;
				// Under Single, selecting B drops A.
				Assert.False( n[ 0 ].Selected );
				f.Tree.Override.SelectionType = SelectType.Extended;
				n[ 3 ].Selected = true;
				Assert.Equal( "BC", Sel( f.Tree ) );
				// After B is reset, only C stays selected; under None, setting A.Selected then has
				// no effect, leaving "C".
				n[ 2 ].ResetSelected();
				f.Tree.Override.SelectionType = SelectType.None;
				n[ 0 ].Selected = true;
				Assert.Equal( "C", Sel( f.Tree ) );
			}
		}

		[Fact]
		public void SelectedNodesAddRangeSortCloneClear()
		{
			using ( TestForm f = new TestForm() )
			{
				UltraTreeNode[] n = Fill( f.Tree, SelectType.Extended );
				SelectedNodesCollection sel = f.Tree.SelectedNodes;
				// Added in the order C, A, B; SortByPosition reorders them to tree order A, B, C,
				// which CopyTo confirms.
				sel.AddRange( new List<UltraTreeNode> { n[ 3 ], n[ 0 ], n[ 2 ] }, false );
				sel.SortByPosition();
				var copy = new UltraTreeNode[ 3 ];
				sel.CopyTo( copy, 0 );
				Assert.Equal( new[] { n[ 0 ], n[ 2 ], n[ 3 ] }, copy );
				Assert.True( n[ 2 ].Selected && sel.Contains( n[ 2 ] ) && sel[ 0 ] == n[ 0 ] );
				var clone = (SelectedNodesCollection)sel.Clone();
				// The clone refuses Clear and keeps its three nodes after the original is cleared
				// (checked below), so it acts as a detached snapshot.
				Assert.Throws<NotSupportedException>( () => clone.Clear() );
				sel.Clear();
				Assert.Empty( sel );
				// Clearing the collection also unselects its nodes.
				Assert.False( n[ 0 ].Selected || sel.Contains( n[ 0 ] ) );
				Assert.Equal( 3, clone.Count );
			}
		}

		[Fact]
		public void RemovingTheActiveNodeActivatesTheNextOne()
		{
			using ( TestForm f = new TestForm() )
			{
				UltraTreeNode[] n = Fill( f.Tree, SelectType.Single );
				f.Tree.ActiveNode = n[ 2 ];
				Assert.True( n[ 2 ].IsActive );
				n[ 3 ].Selected = true;
				// B is active and C is selected; removing B hands activation to C.
				n[ 2 ].Remove();
				Assert.Same( n[ 3 ], f.Tree.ActiveNode );
			}
		}

		[Fact]
		public void ClickSelectsTheNodeAlone()
		{
			using ( TestForm f = new TestForm() )
			{
				UltraTreeNode[] n = Fill( f.Tree, SelectType.Extended );
				// A and C start selected; the click must replace them rather than add to them.
				f.Tree.SelectedNodes.AddRange( new[] { n[ 0 ], n[ 3 ] }, true );
				Application.DoEvents();
				Rectangle r = Part<NodeSelectableAreaUIElement>( n[ 2 ] ).Rect;
				// A plain left click 2 pixels inside B's selectable area, sent through the
				// protected OnMouseDown.
				Mouse( f.Tree, "OnMouseDown", new MouseEventArgs( MouseButtons.Left, 1, r.X + 2, r.Y + 2, 0 ) );
				Assert.Equal( "B", Sel( f.Tree ) );
				Assert.Same( n[ 2 ], f.Tree.ActiveNode );
			}
		}

		[Fact]
		public void SelectedNodesDrawSelectedUnlessHidden()
		{
			using ( TestForm f = new TestForm() )
			{
				UltraTreeNode[] n = Fill( f.Tree, SelectType.Single );
				n[ 2 ].Selected = true;
				Assert.Equal( SystemColors.Highlight, Back( n[ 2 ] ) );
				Assert.NotEqual( SystemColors.Highlight, Back( n[ 3 ] ) );
				TextBox t = new TextBox();
				f.Form.Controls.Add( t );
				t.Focus();
				// With focus on the text box, the selected node loses its highlight until
				// HideSelection is turned off.
				Assert.NotEqual( SystemColors.Highlight, Back( n[ 2 ] ) );
				f.Tree.HideSelection = false;
				Assert.Equal( SystemColors.Highlight, Back( n[ 2 ] ) );
			}
		}

		[Fact]
		public void AddRangeRejectsBadInput()
		{
			using ( TestForm f = new TestForm() )
			using ( TestForm g = new TestForm() )
			{
				UltraTreeNode[] n = Fill( f.Tree, SelectType.Extended );
				SelectedNodesCollection sel = f.Tree.SelectedNodes;
				// A null array gives ArgumentNullException; a null element or a node from another
				// tree gives a plain Exception.
				Assert.Throws<ArgumentNullException>( () => sel.AddRange( (UltraTreeNode[])null, false ) );
				Assert.Throws<Exception>( () => sel.AddRange( new[] { n[ 0 ], null }, false ) );
				Assert.Throws<Exception>( () => sel.AddRange( new[] { n[ 0 ], g.Tree.Nodes.Add( "x", "X" ) }, false ) );
				// The failed calls leave nothing selected, not even A, which came before the bad
				// item.
				Assert.False( sel.Contains( n[ 0 ] ) );
			}
		}

		[Fact]
		public void AddRangeKeepsOneCollectionUnlessAcross()
		{
			using ( TestForm f = new TestForm() )
			{
				UltraTreeNode[] n = Fill( f.Tree, SelectType.Extended );
				UltraTreeNode[] picked = { n[ 0 ], n[ 1 ], n[ 2 ] };
				f.Tree.SelectedNodes.AddRange( picked, true );
				// A1 sits in A's child collection, so with the default behaviour it is skipped and
				// only the root nodes A and B are selected.
				Assert.Equal( "AB", Sel( f.Tree ) );
				// The caller's array is left unchanged.
				Assert.Same( n[ 1 ], picked[ 1 ] );
				f.Tree.SelectionBehavior = SelectionBehavior.AcrossCollections;
				f.Tree.SelectedNodes.AddRange( new[] { n[ 1 ] }, false );
				// Under AcrossCollections, A1 is appended and the existing A and B stay selected.
				Assert.Equal( "ABA1", Sel( f.Tree ) );
			}
		}
	}
}
