// Stand-in for System.Windows.Automation (UIAutomationTypes.dll): Mono has no UI Automation assemblies,
// so the types that the tree's automation providers use are declared here, with the values of the real ones.
namespace System.Windows.Automation
{
	#region ControlType

	public sealed class ControlType
	{
		#region Constructor

		private ControlType( int id )
		{
			this.id = id;
		}

		#endregion Constructor

		#region Control types

		public static readonly ControlType Text = new ControlType( 50020 );
		public static readonly ControlType Custom = new ControlType( 50025 );
		public static readonly ControlType Group = new ControlType( 50026 );
		public static readonly ControlType DataItem = new ControlType( 50029 );
		public static readonly ControlType Pane = new ControlType( 50033 );
		public static readonly ControlType Header = new ControlType( 50034 );
		public static readonly ControlType HeaderItem = new ControlType( 50035 );

		#endregion Control types

		#region Id

		public int Id
		{
			get { return this.id; }
		}

		#endregion Id

		#region Private Variables

		private readonly int id;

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
