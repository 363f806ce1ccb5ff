namespace Infragistics.Win.UltraWinTree
{
	/// <summary>
	/// The state of the in-place editing of a node's text: the node being edited and the size of the edit area.
	/// </summary>
	internal class TreeLabelEditNode
	{
		#region Constructor

		/// <summary>
		/// Creates the label edit state of the specified tree.
		/// </summary>
		internal TreeLabelEditNode( UltraTree tree )
		{
			this.tree = tree;
		}

		#endregion Constructor

		#region Tree

		/// <summary>
		/// The tree whose node is edited.
		/// </summary>
		internal UltraTree Tree
		{
			get { return this.tree; }
		}

		#endregion Tree

		#region Node

		/// <summary>
		/// The node being edited, or null.
		/// </summary>
		internal UltraTreeNode Node
		{
			get { return this.node; }
			set { this.node = value; }
		}

		#endregion Node

		#region Active

		/// <summary>
		/// True while a node's text is being edited.
		/// </summary>
		internal bool Active
		{
			get { return null != this.node; }
		}

		#endregion Active

		#region Width

		/// <summary>
		/// The width of the edit area.
		/// </summary>
		internal int Width
		{
			get { return this.width; }
			set { this.width = value; }
		}

		#endregion Width

		#region Height

		/// <summary>
		/// The height of the edit area.
		/// </summary>
		internal int Height
		{
			get { return this.height; }
			set { this.height = value; }
		}

		#endregion Height

		#region Private Variables

		private UltraTree tree;
		private UltraTreeNode node;
		private int width;
		private int height;

		#endregion Private Variables
	}
}
