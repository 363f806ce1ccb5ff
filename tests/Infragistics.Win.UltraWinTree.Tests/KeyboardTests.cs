/*
 * Tests for keyboard handling: custom key action mappings, PerformAction, incremental typing
 * search, clipboard copy and cut, and how mappings match tree state and modifier keys. Keys go
 * straight to the tree's non-public ProcessKeyMessage through reflection, so focus and window
 * messages play no part. Fill gives four nodes whose texts all start with C, which the search test
 * depends on.
 */
using System;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace Infragistics.Win.UltraWinTree.Tests
{
	public class KeyboardTests
	{
		/// <summary>
		/// returns Canada (expanded), its child C1, Chile and Cameroon
		/// </summary>
		static UltraTreeNode[] Fill( UltraTree tree )
		{
			UltraTreeNode a = tree.Nodes.Add( "a", "Canada" ), a1 = a.Nodes.Add( "a1", "C1" );
			a.Expanded = true;
			return new[] { a, a1, tree.Nodes.Add( "b", "Chile" ), tree.Nodes.Add( "c", "Cameroon" ) };
		}

		static void Send( UltraTree tree, KeyMessageType type, EventArgs e )
		{
			// the parameter types pick the overload taking a KeyMessageType and an EventArgs
			typeof( UltraTree ).GetMethod( "ProcessKeyMessage", BindingFlags.Instance | BindingFlags.NonPublic, null, new[] { typeof( KeyMessageType ), typeof( EventArgs ) }, null ).Invoke( tree, new object[] { type, e } );
		}

		static void Key( UltraTree tree, Keys key )
		{
			Send( tree, KeyMessageType.KeyDown, new KeyEventArgs( key ) );
		}

		static void Press( UltraTree tree, char c )
		{
			Send( tree, KeyMessageType.KeyPress, new KeyPressEventArgs( c ) );
		}

		// the first mapping that matches, as the tree looks for one
		static TreeKeyActionMapping Mapping( KeyActionMappings m, Keys key, long state, SpecialKeys keys )
		{
			foreach ( TreeKeyActionMapping mapping in m )
				if ( mapping.IsMatch( key, state, keys ) )
					return mapping;
			return null;
		}

		[Fact]
		public void UserMappingsAddKeys()
		{
			using ( TestForm f = new TestForm() )
			{
				UltraTreeNode[] n = Fill( f.Tree );
				KeyActionMappings m = f.Tree.KeyActionMappings;
				// the mapping has zero required and disallowed state, so N is expected to move to
				// the next node in any state
				m.Add( new TreeKeyActionMapping( Keys.N, UltraTreeAction.NextNode, 0, 0, SpecialKeys.None, SpecialKeys.None ) );
				Key( f.Tree, Keys.Down );
				Key( f.Tree, Keys.N );
				Assert.Same( n[ 1 ], f.Tree.ActiveNode );
				Assert.True( n[ 1 ].Selected );
			}
		}

		[Fact]
		public void PerformActionMovesExpandsCollapsesAndToggles()
		{
			using ( TestForm f = new TestForm() )
			{
				UltraTreeNode[] n = Fill( f.Tree );
				UltraTree t = f.Tree;
				// LastNode reaches Cameroon and PrevNode steps back to Chile; each call reports
				// that it acted
				Assert.True( t.PerformAction( UltraTreeAction.LastNode, false, false ) );
				Assert.True( t.PerformAction( UltraTreeAction.PrevNode, false, false ) );
				Assert.Same( n[ 2 ], t.ActiveNode );
				t.PerformAction( UltraTreeAction.FirstNode, false, false );
				Assert.True( t.PerformAction( UltraTreeAction.CollapseNode, false, false ) );
				Assert.False( n[ 0 ].Expanded );
				Assert.True( t.PerformAction( UltraTreeAction.ExpandNode, false, false ) );
				Assert.True( n[ 0 ].Expanded );
				// C1 becomes a check box, so Right moves from expanded Canada into C1, Space
				// checks it and Left returns to the parent
				n[ 1 ].Override.NodeStyle = NodeStyle.CheckBox;
				Key( t, Keys.Right );
				Key( t, Keys.Space );
				Assert.Equal( CheckState.Checked, n[ 1 ].CheckedState );
				Key( t, Keys.Left );
				Assert.Same( n[ 0 ], t.ActiveNode );
			}
		}

		[Fact]
		public void TypedKeysWithinTheIntervalSearchOnePrefix()
		{
			using ( TestForm f = new TestForm() )
			{
				UltraTreeNode[] n = Fill( f.Tree );
				// from Canada, typing c finds the next node starting with c, which is C1
				f.Tree.ActiveNode = n[ 0 ];
				Press( f.Tree, 'c' );
				Assert.Same( n[ 1 ], f.Tree.ActiveNode );
				// inside the interval the prefix grows to ca; Chile does not match it, so the
				// search lands on Cameroon
				Press( f.Tree, 'a' );
				Assert.Same( n[ 3 ], f.Tree.ActiveNode );
				// a 1 ms interval with a 30 ms pause means the next key starts a new c search,
				// which wraps from Cameroon to Canada
				f.Tree.KeyboardSearchInterval = 1;
				Thread.Sleep( 30 );
				Press( f.Tree, 'c' );
				Assert.Same( n[ 0 ], f.Tree.ActiveNode );
				ArgumentOutOfRangeException e = Assert.Throws<ArgumentOutOfRangeException>( () => f.Tree.KeyboardSearchInterval = 0 );
				Assert.StartsWith( "KeyboardSearchInterval must be greater than zero.", e.Message );
			}
		}

		[Fact]
		public void CtrlCCopiesAndCtrlXCutsTheSelectedNodes()
		{
			using ( TestForm f = new TestForm() )
			{
				UltraTreeNode[] n = Fill( f.Tree );
				f.Tree.ActiveNode = n[ 2 ];
				f.Tree.Override.SelectionType = SelectType.Extended;
				f.Tree.SelectedNodes.AddRange( new[] { n[ 2 ], n[ 3 ] }, true );
				// Ctrl+C puts copies of Chile and Cameroon on the clipboard, in selection order,
				// and leaves the three roots in place
				Key( f.Tree, Keys.C | Keys.Control );
				TreeNodesCollection copies = (TreeNodesCollection)Clipboard.GetDataObject().GetData( typeof( TreeNodesCollection ) );
				Assert.Equal( "Chile", copies[ 0 ].Text );
				Assert.Equal( "Cameroon", copies[ 1 ].Text );
				Assert.NotSame( n[ 2 ], copies[ 0 ] );
				Assert.Equal( 3, f.Tree.Nodes.Count );
				// Ctrl+X removes both selected roots, leaving only Canada, and activation moves to
				// C1
				Key( f.Tree, Keys.X | Keys.Control );
				Assert.Equal( 1, f.Tree.Nodes.Count );
				Assert.Same( n[ 1 ], f.Tree.ActiveNode );
			}
		}

		[Fact]
		public void MappingsMatchRequiredAndDisallowedStateAndKeys()
		{
			using ( TestForm f = new TestForm() )
			{
				UltraTreeNode[] n = Fill( f.Tree );
				KeyActionMappings m = f.Tree.KeyActionMappings;
				// the lambda reads CurrentState on each call, so its result follows the active
				// node set before it
				Func<TreeKeyActionMapping> left = () => Mapping( m, Keys.Left, (long)f.Tree.CurrentState, SpecialKeys.None );
				f.Tree.ActiveNode = n[ 0 ];
				Assert.Equal( UltraTreeAction.CollapseNode, left( ).ActionCode );
				f.Tree.ActiveNode = n[ 1 ];
				Assert.Equal( UltraTreeAction.ParentNode, left( ).ActionCode );
				f.Tree.ActiveNode = n[ 2 ];
				// Chile is a root with no children and is not expanded, so no Left mapping fits
				// its state
				Assert.Null( left( ) );
				// with Ctrl and Alt both down, C matches no mapping
				Assert.Null( Mapping( m, Keys.C, (long)f.Tree.CurrentState, SpecialKeys.Ctrl | SpecialKeys.Alt ) );
			}
		}

		[Fact]
		public void ActionCodeMustBeAnUltraTreeAction()
		{
			// needs no form; 99 lies outside the action enum, so the setter throws
			TreeKeyActionMapping m = new TreeKeyActionMapping( Keys.A, UltraTreeAction.NextNode, 0, 0, SpecialKeys.None, SpecialKeys.None );
			Assert.Throws<ArgumentException>( () => m.ActionCode = (UltraTreeAction)99 );
		}
	}
}
