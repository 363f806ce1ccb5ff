/*
 * Opens a 400 by 300 form with a tree docked to fill it. The tree has three countries as top-level
 * nodes, and each country has its three cities as child nodes.
 */
using System;
using System.Windows.Forms;
using Infragistics.Win.UltraWinTree;

namespace TreeExample
{
	/// <summary>
	/// The one short example: a Form with an UltraTree docked in it, filled with nodes.
	/// </summary>
	public static class Program
	{
		[STAThread]
		public static void Main()
		{
			Application.EnableVisualStyles();

			Form form = new Form();
			form.Text = "UltraTree example";
			form.ClientSize = new System.Drawing.Size( 400, 300 );

			UltraTree tree = new UltraTree();
			tree.Dock = DockStyle.Fill;

			string[] countries = { "Canada", "France", "Japan" };
			string[][] cities = {
				new string[] { "Montreal", "Toronto", "Vancouver" },
				new string[] { "Lyon", "Marseille", "Paris" },
				new string[] { "Kyoto", "Osaka", "Tokyo" } };

			// cities[i] holds the children of countries[i], so the two arrays must have the same
			// length.
			for ( int i = 0; i < countries.Length; i++ )
			{
				// A country's key is its own name. Each city's key adds its country as a prefix,
				// as in "France/Paris", so two cities with the same name under different countries
				// would still get different keys.
				UltraTreeNode country = tree.Nodes.Add( countries[ i ], countries[ i ] );
				foreach ( string city in cities[ i ] )
					country.Nodes.Add( countries[ i ] + "/" + city, city );
			}

			// Only the first node, Canada, starts expanded.
			tree.Nodes[ 0 ].Expanded = true;

			form.Controls.Add( tree );
			Application.Run( form );
		}
	}
}
