/*
 * Tests for binary save and load. The first form builds a tree with settings, a level override,
 * columns, a sort, appearances, an image, a selection and a checked option button, then saves it
 * to a stream. A second form that already holds other content loads that stream, and every value
 * is expected to replace the old one. The file also checks that a stream holding another type is
 * refused and that settings left at their defaults are not written.
 */
using System.Drawing;
using System.IO;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using System.Windows.Forms;
using Xunit;

namespace Infragistics.Win.UltraWinTree.Tests
{
	public class SaveLoadTests
	{
		[Fact]
		public void ATreeSavedLoadsIntoAnotherTree()
		{
			// the stream is created outside both using blocks so the second form can read what the
			// first one wrote
			MemoryStream stream = new MemoryStream( );
			using ( TestForm f = new TestForm( ) )
			{
				UltraTree tree = f.Tree;
				tree.Indent = 30;
				tree.ShowRootLines = false;
				tree.NodeLevelOverrides[ 1 ].NodeStyle = NodeStyle.CheckBox;
				UltraTreeColumnSet set = tree.ColumnSettings.RootColumnSet;
				set.Columns.Add( new UltraTreeNodeColumn( "Name" ) );
				set.Columns.Add( new UltraTreeNodeColumn( "Size" ) );
				// a descending SortType on Size is expected to appear after loading as the first
				// entry in SortedColumns
				set.Columns[ 1 ].SortType = SortType.Descending;
				set.Columns[ 0 ].CellAppearance.ForeColor = Color.Red;
				// A gets size 2 and B size 9, so the descending Size sort puts B first
				UltraTreeNode a = tree.Nodes.Add( "a", "A" ), b = tree.Nodes.Add( "b", "B" );
				b.Cells[ 1 ].Value = 9;
				b.LeftImages.Add( new Bitmap( 4, 4 ) );
				b.Selected = true;
				tree.Nodes.Override.NodeAppearance.BackColor = Color.LightYellow;
				tree.Nodes.Tag = "roots";
				a.Cells[ 1 ].Value = 2;
				a.Nodes.Override.NodeStyle = NodeStyle.OptionButton;
				// A's children are option buttons, and A1 is the checked one
				a.Nodes.Add( "a1", "A1" ).CheckedState = CheckState.Checked;
				a.Nodes.Add( "a2", "A2" );
				a.Expanded = true;
				tree.ViewStyle = ViewStyle.Grid;
				tree.SaveAsBinary( stream );
			}

			// rewinds the stream so loading starts at the first byte
			stream.Position = 0;
			using ( TestForm f = new TestForm( ) )
			{
				UltraTree tree = f.Tree;
				tree.Nodes.Add( "old", "Old" );
				tree.Nodes.Override.NodeAppearance.BackColor = Color.Pink;
				// the old node and the pink back color are expected to be gone after this call
				tree.LoadFromBinary( stream );

				Assert.Equal( 2, tree.Nodes.Count );
				// B (size 9) comes before A (size 2) under the saved descending sort, so A sits at
				// index 1
				UltraTreeNode a = tree.Nodes[ 1 ];
				Assert.True( a.Expanded );
				Assert.Equal( 2, a.Cells[ 1 ].Value );
				UltraTreeNode b = tree.Nodes[ 0 ];
				Assert.Equal( 9, b.Cells[ 1 ].Value );
				Assert.True( b.Selected && b.LeftImages.Count == 1 );
				Assert.Equal( "roots", tree.Nodes.Tag );
				Assert.Equal( Color.LightYellow, tree.Nodes.Override.NodeAppearance.BackColor );
				Assert.Same( tree, a.Nodes[ 1 ].Control );
				Assert.Equal( NodeStyle.CheckBox, tree.NodeLevelOverrides[ 1 ].NodeStyle );
				Assert.Same( tree.ColumnSettings.RootColumnSet.Columns[ 1 ], tree.ColumnSettings.RootColumnSet.SortedColumns[ 0 ] );
				Assert.Equal( ViewStyle.Grid, tree.ViewStyle );
				Assert.Equal( Color.Red, tree.ColumnSettings.RootColumnSet.Columns[ 0 ].CellAppearance.ForeColor );
				Assert.Equal( 30, tree.Indent );
				Assert.False( tree.ShowRootLines );
				tree.ViewStyle = ViewStyle.Standard;
				Assert.Equal( NodeStyle.OptionButton, a.Nodes[ 0 ].NodeStyleResolved );
				Assert.Equal( CheckState.Checked, a.Nodes[ 0 ].CheckedState );
				Assert.Equal( CheckState.Unchecked, a.Nodes[ 1 ].CheckedState );

				// a stream of another type is refused before that type is built, and the tree stays
				MemoryStream other = new MemoryStream( );
				// writes a StringCollection with BinaryFormatter, a type the tree stream does not
				// hold
				new BinaryFormatter( ).Serialize( other, new System.Collections.Specialized.StringCollection( ) );
				other.Position = 0;
				Assert.Throws<SerializationException>( () => tree.LoadFromBinary( other ) );
				Assert.Equal( 2, tree.Nodes.Count );
			}
		}

		[Fact]
		public void ASettingLeftAtItsDefaultIsNotWritten()
		{
			using ( TestForm f = new TestForm( ) )
			{
				MemoryStream stream = new MemoryStream( );
				f.Tree.Indent = 25;
				f.Tree.SaveAsBinary( stream );
				// the bytes are decoded as text only to search for member names: Indent, set away
				// from its default, is written, while ImagePadding and the empty Nodes collection
				// are not
				string data = System.Text.Encoding.UTF8.GetString( stream.ToArray( ) );

				Assert.Contains( "Indent", data );
				Assert.DoesNotContain( "ImagePadding", data );
				Assert.DoesNotContain( "Nodes", data );
			}
		}
	}
}
