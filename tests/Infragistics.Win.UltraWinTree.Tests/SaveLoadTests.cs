using System.IO;
using System.Windows.Forms;
using Xunit;

namespace Infragistics.Win.UltraWinTree.Tests
{
	public class SaveLoadTests
	{
		[Fact]
		public void ATreeSavedLoadsIntoAnotherTree()
		{
			MemoryStream stream = new MemoryStream( );
			using ( TestForm f = new TestForm( ) )
			{
				UltraTree tree = f.Tree;
				tree.ViewStyle = ViewStyle.Grid;
				tree.Indent = 30;
				tree.ShowRootLines = false;
				tree.NodeLevelOverrides[ 1 ].NodeStyle = NodeStyle.CheckBox;
				UltraTreeColumnSet set = tree.ColumnSettings.RootColumnSet;
				set.Columns.Add( "Name" );
				set.Columns.Add( "Size" ).SortType = SortType.Descending;
				UltraTreeNode a = tree.Nodes.Add( "a", "A" );
				tree.Nodes.Add( "b", "B" ).Cells[ "Size" ].Value = 9;
				a.Cells[ "Size" ].Value = 2;
				a.Nodes.Add( "a1", "A1" ).CheckedState = CheckState.Checked;
				a.Nodes.Add( "a2", "A2" );
				a.Expanded = true;
				tree.SaveAsBinary( stream );
			}

			stream.Position = 0;
			using ( TestForm f = new TestForm( ) )
			{
				UltraTree tree = f.Tree;
				tree.Nodes.Add( "old" );
				tree.LoadFromBinary( stream );

				Assert.Equal( 2, tree.Nodes.Count );
				UltraTreeNode a = tree.Nodes[ "a" ];
				Assert.True( a.Expanded );
				Assert.Equal( 2, a.Cells[ "Size" ].Value );
				Assert.Equal( 9, tree.Nodes[ "b" ].Cells[ "Size" ].Value );
				Assert.Equal( CheckState.Checked, a.Nodes[ "a1" ].CheckedState );
				Assert.Equal( CheckState.Unchecked, a.Nodes[ "a2" ].CheckedState );
				Assert.Same( tree, a.Nodes[ "a2" ].Control );
				Assert.Equal( NodeStyle.CheckBox, tree.NodeLevelOverrides[ 1 ].NodeStyle );
				Assert.Same( tree.ColumnSettings.RootColumnSet.Columns[ "Size" ], tree.ColumnSettings.RootColumnSet.SortedColumns[ 0 ] );
				Assert.Equal( ViewStyle.Grid, tree.ViewStyle );
				Assert.Equal( 30, tree.Indent );
				Assert.False( tree.ShowRootLines );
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
				string data = System.Text.Encoding.UTF8.GetString( stream.ToArray( ) );

				Assert.Contains( "Indent", data );
				Assert.DoesNotContain( "ImagePadding", data );
				Assert.DoesNotContain( "Nodes", data );
			}
		}
	}
}
