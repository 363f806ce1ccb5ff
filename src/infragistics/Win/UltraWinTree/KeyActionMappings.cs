using System.Windows.Forms;

namespace Infragistics.Win.UltraWinTree
{
	/// <summary>
	/// The tree's mappings of keys to actions, filled with the default mappings.
	/// </summary>
	public class KeyActionMappings : KeyActionMappingsBase
	{
		#region Constructor

		/// <summary>
		/// Creates the collection with the default mappings.
		/// </summary>
		public KeyActionMappings( )
		{
			foreach ( TreeKeyActionMapping mapping in KeyActionMappings.CreateDefaultMappings( ) )
				this.Add( mapping );
		}

		#endregion Constructor

		#region CreateDefaultMappings

		// The default keys: arrows move the active node, Right/Left expand and collapse (or move into
		// the child nodes and up to the parent), +/- expand and collapse, Space toggles the check box,
		// Ctrl+C and Ctrl+X copy and cut the selected nodes.
		private static TreeKeyActionMapping[] CreateDefaultMappings( )
		{
			const UltraTreeState none = (UltraTreeState)0;
			SpecialKeys noKeys = SpecialKeys.None;

			return new TreeKeyActionMapping[]
			{
				new TreeKeyActionMapping( Keys.Down, UltraTreeAction.NextNode, none, none, noKeys, noKeys ),
				new TreeKeyActionMapping( Keys.Up, UltraTreeAction.PrevNode, none, none, noKeys, noKeys ),
				new TreeKeyActionMapping( Keys.Home, UltraTreeAction.FirstNode, none, none, noKeys, noKeys ),
				new TreeKeyActionMapping( Keys.End, UltraTreeAction.LastNode, none, none, noKeys, noKeys ),
				new TreeKeyActionMapping( Keys.Right, UltraTreeAction.ExpandNode, UltraTreeState.NodeExpanded, UltraTreeState.NodeHasChildren, noKeys, noKeys ),
				new TreeKeyActionMapping( Keys.Right, UltraTreeAction.NextNode, none, UltraTreeState.NodeExpanded, noKeys, noKeys ),
				new TreeKeyActionMapping( Keys.Left, UltraTreeAction.CollapseNode, none, UltraTreeState.NodeExpanded, noKeys, noKeys ),
				new TreeKeyActionMapping( Keys.Left, UltraTreeAction.ParentNode, UltraTreeState.NodeExpanded | UltraTreeState.RootNode, UltraTreeState.Node, noKeys, noKeys ),
				new TreeKeyActionMapping( Keys.Add, UltraTreeAction.ExpandNode, UltraTreeState.NodeExpanded, UltraTreeState.NodeHasChildren, noKeys, noKeys ),
				new TreeKeyActionMapping( Keys.Subtract, UltraTreeAction.CollapseNode, none, UltraTreeState.NodeExpanded, noKeys, noKeys ),
				new TreeKeyActionMapping( Keys.Space, UltraTreeAction.ToggleCheckbox, none, UltraTreeState.NodeCheckBox, noKeys, noKeys ),
				new TreeKeyActionMapping( Keys.C, UltraTreeAction.CopyNodes, none, none, SpecialKeys.Alt, SpecialKeys.Ctrl ),
				new TreeKeyActionMapping( Keys.X, UltraTreeAction.CutNodes, none, none, SpecialKeys.Alt, SpecialKeys.Ctrl ),
			};
		}

		#endregion CreateDefaultMappings
	}
}
