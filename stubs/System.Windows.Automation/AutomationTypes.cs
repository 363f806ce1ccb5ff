// Stand-in for System.Windows.Automation (UIAutomationTypes.dll): Mono has no UI Automation assemblies,
// so the types that the tree's automation providers use are declared here, with the values of the real ones.
namespace System.Windows.Automation
{
	#region ControlType

	/// <summary>
	/// Identifies the type of a UI Automation element.
	/// </summary>
	public sealed class ControlType
	{
		#region Constructor

		private ControlType( int id, string programmaticName )
		{
			this.id = id;
			this.programmaticName = programmaticName;
		}

		#endregion Constructor

		#region Control types

		/// <summary>A button.</summary>
		public static readonly ControlType Button = new ControlType( 50000, "ControlType.Button" );
		/// <summary>A check box.</summary>
		public static readonly ControlType CheckBox = new ControlType( 50002, "ControlType.CheckBox" );
		/// <summary>An edit control.</summary>
		public static readonly ControlType Edit = new ControlType( 50004, "ControlType.Edit" );
		/// <summary>A list item.</summary>
		public static readonly ControlType ListItem = new ControlType( 50007, "ControlType.ListItem" );
		/// <summary>A list.</summary>
		public static readonly ControlType List = new ControlType( 50008, "ControlType.List" );
		/// <summary>A text element.</summary>
		public static readonly ControlType Text = new ControlType( 50020, "ControlType.Text" );
		/// <summary>A tree.</summary>
		public static readonly ControlType Tree = new ControlType( 50023, "ControlType.Tree" );
		/// <summary>A tree item.</summary>
		public static readonly ControlType TreeItem = new ControlType( 50024, "ControlType.TreeItem" );
		/// <summary>A custom element.</summary>
		public static readonly ControlType Custom = new ControlType( 50025, "ControlType.Custom" );
		/// <summary>A group.</summary>
		public static readonly ControlType Group = new ControlType( 50026, "ControlType.Group" );
		/// <summary>A data grid.</summary>
		public static readonly ControlType DataGrid = new ControlType( 50028, "ControlType.DataGrid" );
		/// <summary>A data item (a row).</summary>
		public static readonly ControlType DataItem = new ControlType( 50029, "ControlType.DataItem" );
		/// <summary>A pane.</summary>
		public static readonly ControlType Pane = new ControlType( 50033, "ControlType.Pane" );
		/// <summary>A header.</summary>
		public static readonly ControlType Header = new ControlType( 50034, "ControlType.Header" );
		/// <summary>A header item.</summary>
		public static readonly ControlType HeaderItem = new ControlType( 50035, "ControlType.HeaderItem" );

		#endregion Control types

		#region Id

		/// <summary>
		/// The UI Automation identifier of the control type.
		/// </summary>
		public int Id
		{
			get { return this.id; }
		}

		#endregion Id

		#region ProgrammaticName

		/// <summary>
		/// The programmatic name of the control type.
		/// </summary>
		public string ProgrammaticName
		{
			get { return this.programmaticName; }
		}

		#endregion ProgrammaticName

		#region Private Variables

		private readonly int id;
		private readonly string programmaticName;

		#endregion Private Variables
	}

	#endregion ControlType

	#region ExpandCollapseState

	/// <summary>
	/// The expand/collapse state of an element.
	/// </summary>
	public enum ExpandCollapseState
	{
		/// <summary>No child elements are shown.</summary>
		Collapsed = 0,
		/// <summary>All child elements are shown.</summary>
		Expanded = 1,
		/// <summary>Some child elements are shown.</summary>
		PartiallyExpanded = 2,
		/// <summary>The element has no child elements to expand.</summary>
		LeafNode = 3,
	}

	#endregion ExpandCollapseState

	#region ToggleState

	/// <summary>
	/// The toggle state of an element.
	/// </summary>
	public enum ToggleState
	{
		/// <summary>Not checked.</summary>
		Off = 0,
		/// <summary>Checked.</summary>
		On = 1,
		/// <summary>Neither checked nor unchecked.</summary>
		Indeterminate = 2,
	}

	#endregion ToggleState
}
