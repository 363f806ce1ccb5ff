namespace Infragistics.Win.UltraWinTree
{
	/// <summary>
	/// An element that shows a node: its row, its selectable area or its column header area.
	/// </summary>
	public abstract class NodeUIElementBase : UIElement
	{
		#region Constructor

		/// <summary>
		/// Creates the element inside the specified parent element.
		/// </summary>
		protected NodeUIElementBase( UIElement parent ) : base( parent )
		{
		}

		#endregion Constructor

		#region Node

		/// <summary>
		/// The node the element shows.
		/// </summary>
		public UltraTreeNode Node
		{
			get { return this.node; }
		}

		#endregion Node

		#region InitializeNode

		internal void InitializeNode( UltraTreeNode node )
		{
			this.node = node;
			this.PrimaryContext = node;
			this.DirtyChildElements( false );
		}

		#endregion InitializeNode

		#region Private Variables

		private UltraTreeNode node;

		#endregion Private Variables
	}
}
