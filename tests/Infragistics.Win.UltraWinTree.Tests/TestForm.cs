using System;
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

		internal TestForm( int width = 300, int height = 200 )
		{
			this.Form = new Form();
			this.Form.ClientSize = new System.Drawing.Size( width, height );
			this.Tree = new UltraTree();
			this.Tree.Dock = DockStyle.Fill;
			this.Form.Controls.Add( this.Tree );
			this.Form.Show();
			Application.DoEvents();
		}

		public void Dispose()
		{
			this.Form.Close();
			this.Form.Dispose();
		}
	}
}
