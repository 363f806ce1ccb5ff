namespace Infragistics.Win.UltraWinTree
{
	// Nothing puts a node in edit mode: no label is ever edited.
	internal class TreeLabelEditNode
	{
		#region Active

		internal bool Active
		{
			get { return false; }
		}

		#endregion Active

		#region Width

		internal int Width
		{
			get { return 0; }
		}

		#endregion Width

		#region Height

		internal int Height
		{
			get { return 0; }
		}

		#endregion Height
	}
}
