using System;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using Infragistics.Win.UltraWinTree;
using Xunit;

// WinForms under Mono: one test at a time.
[assembly: CollectionBehavior( DisableTestParallelization = true )]

namespace Infragistics.Win.UltraWinTree.Tests
{
	/// <summary>
	/// A shown Form with an UltraTree docked in it, as a program puts the control on its form.
	/// </summary>
	internal sealed class TestForm : IDisposable
	{
		internal readonly Form Form;
		internal readonly UltraTree Tree;

		/// <summary>
		/// Defaults to a 300×200 client area; tests pass 150 as the width to get a narrow tree.
		/// </summary>
		internal TestForm( int width = 300, int height = 200 )
		{
			this.Form = new Form();
			this.Form.ClientSize = new System.Drawing.Size( width, height );
			this.Tree = new UltraTree();
			this.Tree.Dock = DockStyle.Fill;
			this.Form.Controls.Add( this.Tree );
			// Showing the form and pumping messages creates the handle and layout before tests
			// read UI elements.
			this.Form.Show();
			Application.DoEvents();
		}

		public void Dispose()
		{
			this.Form.Close();
			this.Form.Dispose();
		}

		// Calls one of the tree's protected Control handlers (OnMouseDown, OnMouseMove, OnClick, ...).
		internal static void Mouse( UltraTree tree, string handler, params object[] args )
		{
			// Looked up on Control so the protected method is found; the call still runs the
			// tree's override. A wrong name gives a NullReferenceException.
			typeof( Control ).GetMethod( handler, BindingFlags.Instance | BindingFlags.NonPublic ).Invoke( tree, args );
		}

		// Reads a non-public instance property.
		internal static object Get( object o, string name )
		{
			return o.GetType().GetProperty( name, BindingFlags.Instance | BindingFlags.NonPublic ).GetValue( o, null );
		}

		// The first element of the given type in the node's row.
		internal static UIElement Part<T>( UltraTreeNode node )
		{
			// Returns null when the row has no element of that type.
			return node.UIElement.GetDescendant( typeof( T ) );
		}

		// Whether a tooltip window is shown.
		internal static bool TipShown
		{
			get
			{
				foreach ( Form window in Application.OpenForms )
					if ( window.Visible && window.GetType( ).Name == "ToolTipForm" )
						return true;
				return false;
			}
		}

		// The tree drawn into a bitmap of its size.
		internal static Bitmap Shot( UltraTree tree )
		{
			// The caller owns the bitmap and must dispose it.
			Bitmap b = new Bitmap( tree.Width, tree.Height );
			tree.DrawToBitmap( b, new Rectangle( Point.Empty, b.Size ) );
			return b;
		}
	}
}
