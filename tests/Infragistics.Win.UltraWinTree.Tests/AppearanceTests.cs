using System.Drawing;
using System.Windows.Forms;
using Xunit;
using static Infragistics.Win.UltraWinTree.Tests.TestForm;

namespace Infragistics.Win.UltraWinTree.Tests
{
	public class AppearanceTests
	{
		static AppearanceData Resolve( UltraTreeNode n )
		{
			AppearanceData d = new AppearanceData();
			AppearancePropFlags p = AppearancePropFlags.AllRender;
			n.ResolveAppearance( ref d, ref p );
			return d;
		}

		[Fact]
		public void SettingsResolveFromTheNearestOverride()
		{
			using ( TestForm f = new TestForm() )
			{
				UltraTreeNode a = f.Tree.Nodes.Add( "a", "A" );
				f.Tree.Override.ItemHeight = 30;
				f.Tree.NodeLevelOverrides[ 0 ].GlyphPadding = 7;
				f.Tree.Override.ReserveCheckBoxSpace = DefaultableBoolean.True;
				a.Override.ItemHeight = 22;
				Assert.Equal( 22, a.ItemHeightResolved );
				Assert.Equal( 7, a.GlyphPaddingResolved );
				Assert.True( a.ReserveCheckBoxSpaceResolved );
				a.Override.ResetItemHeight();
				Assert.Equal( 30, a.ItemHeightResolved );
			}
		}

		[Theory]
		[InlineData( UltraTreeDisplayStyle.Standard )]
		[InlineData( UltraTreeDisplayStyle.WindowsVista )]
		public void HoveringANodeHotTracksIt( UltraTreeDisplayStyle style )
		{
			using ( TestForm f = new TestForm() )
			{
				f.Tree.DisplayStyle = style;
				UltraTreeNode a = f.Tree.Nodes.Add( "a", "A" );
				Application.DoEvents();
				Mouse( f.Tree, "OnMouseMove", new MouseEventArgs( MouseButtons.None, 0, 25, a.ItemHeightResolved / 2, 0 ) );
				Assert.True( a.IsHotTracking );
				AppearanceData d = Resolve( a );
				if ( style == UltraTreeDisplayStyle.Standard )
					Assert.Equal( SystemColors.HotTrack.ToArgb() + "" + DefaultableBoolean.True, d.ForeColor.ToArgb() + "" + d.FontData.Underline );
				else
				{
					// the rounded border: the outer colour runs down the left edge but leaves the corner out
					Bitmap b = Shot( f.Tree );
					int outer = WindowsVistaColorTable.Colors.TreeNodeHotTrackBorderColorOuter.ToArgb(), x = 0;
					while ( b.GetPixel( x, 1 ).ToArgb() != outer )
						x++;
					Assert.NotEqual( outer, b.GetPixel( x, 0 ).ToArgb() );
					Assert.Equal( outer, b.GetPixel( x + 1, 0 ).ToArgb() );
				}
				Mouse( f.Tree, "OnMouseLeave", System.EventArgs.Empty );
				Assert.False( a.IsHotTracking );
			}
		}

		[Fact]
		public void NodesAreDrawnWithTheirResolvedBackColor()
		{
			using ( TestForm f = new TestForm() )
			{
				UltraTreeNode a = f.Tree.Nodes.Add( "a", "A" );
				a.Nodes.Add( "a1", "A1" );
				f.Tree.Override.NodeAppearance.BackColor = Color.Yellow;
				Assert.Equal( Color.Yellow.ToArgb(), Shot( f.Tree ).GetPixel( 24, 1 ).ToArgb() );
				f.Tree.Override.ExpandedNodeAppearance.BackColor = Color.Red;
				a.Expanded = true;
				Assert.Equal( Color.Red.ToArgb(), Shot( f.Tree ).GetPixel( 24, 1 ).ToArgb() );
			}
		}

		[Fact]
		public void NodeWinsOverCollectionOverLevelOverTree()
		{
			using ( TestForm f = new TestForm() )
			{
				UltraTreeNode a = f.Tree.Nodes.Add( "a", "A" ), a1 = a.Nodes.Add( "a1", "A1" );
				Override[] order = { a1.Override, a.Nodes.Override, f.Tree.NodeLevelOverrides[ 1 ], f.Tree.Override };
				Color[] colors = { Color.Red, Color.Green, Color.Blue, Color.Yellow };
				for ( int i = 3; i >= 0; i-- )
				{
					order[ i ].NodeAppearance.BackColor = colors[ i ];
					Assert.Equal( colors[ i ], Resolve( a1 ).BackColor );
				}
			}
		}
	}
}
