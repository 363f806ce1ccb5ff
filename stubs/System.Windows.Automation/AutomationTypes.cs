// Stand-in for System.Windows.Automation (UIAutomationTypes.dll): Mono has no UI Automation assemblies,
// so the types that the tree's automation providers use are declared here, with the values of the real ones.
namespace System.Windows.Automation
{
	#region ControlType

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

		public static readonly ControlType Button = new ControlType( 50000, "ControlType.Button" );
		public static readonly ControlType CheckBox = new ControlType( 50002, "ControlType.CheckBox" );
		public static readonly ControlType Edit = new ControlType( 50004, "ControlType.Edit" );
		public static readonly ControlType ListItem = new ControlType( 50007, "ControlType.ListItem" );
		public static readonly ControlType List = new ControlType( 50008, "ControlType.List" );
		public static readonly ControlType Text = new ControlType( 50020, "ControlType.Text" );
		public static readonly ControlType Tree = new ControlType( 50023, "ControlType.Tree" );
		public static readonly ControlType TreeItem = new ControlType( 50024, "ControlType.TreeItem" );
		public static readonly ControlType Custom = new ControlType( 50025, "ControlType.Custom" );
		public static readonly ControlType Group = new ControlType( 50026, "ControlType.Group" );
		public static readonly ControlType DataGrid = new ControlType( 50028, "ControlType.DataGrid" );
		public static readonly ControlType DataItem = new ControlType( 50029, "ControlType.DataItem" );
		public static readonly ControlType Pane = new ControlType( 50033, "ControlType.Pane" );
		public static readonly ControlType Header = new ControlType( 50034, "ControlType.Header" );
		public static readonly ControlType HeaderItem = new ControlType( 50035, "ControlType.HeaderItem" );

		#endregion Control types

		#region Id

		public int Id
		{
			get { return this.id; }
		}

		#endregion Id

		#region ProgrammaticName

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

	public enum ExpandCollapseState
	{
		Collapsed = 0,
		Expanded = 1,
		PartiallyExpanded = 2,
		LeafNode = 3,
	}

	#endregion ExpandCollapseState

	#region ToggleState

	public enum ToggleState
	{
		Off = 0,
		On = 1,
		Indeterminate = 2,
	}

	#endregion ToggleState
}
