namespace Infragistics.Win.UltraWinTree
{
	internal class TreeLabelEditNode
	{
		#region Constructor

		internal TreeLabelEditNode( UltraTree tree )
		{
			this.tree = tree;
		}

		#endregion Constructor

		#region Tree

		internal UltraTree Tree
		{
			get { return this.tree; }
		}

		#endregion Tree

		#region Node

		internal UltraTreeNode Node
		{
			get { return this.node; }
			set { this.node = value; }
		}

		#endregion Node

		#region Active

		internal bool Active
		{
			get { return null != this.node; }
		}

		#endregion Active

		#region Width

		internal int Width
		{
			get { return this.width; }
			set { this.width = value; }
		}

		#endregion Width

		#region Height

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
