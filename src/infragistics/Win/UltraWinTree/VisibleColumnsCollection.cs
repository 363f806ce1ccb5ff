using System;
using System.Collections;

namespace Infragistics.Win.UltraWinTree
{
	/// <summary>
	/// The visible columns of a column set, in the order of its Columns collection. Read-only; rebuilt when the columns change.
	/// </summary>
	public class VisibleColumnsCollection : IEnumerable
	{
		#region Constructor

		internal VisibleColumnsCollection( UltraTreeColumnSet columnSet )
		{
			this.columnSet = columnSet;
		}

		#endregion Constructor

		#region Count

		/// <summary>
		/// The number of visible columns.
		/// </summary>
		public int Count
		{
			get { return this.List.Count; }
		}

		#endregion Count

		#region Item

		/// <summary>
		/// The visible column at an index.
		/// </summary>
		public UltraTreeNodeColumn this[ int index ]
		{
			get { return (UltraTreeNodeColumn)this.List[ index ]; }
		}

		#endregion Item

		#region GetEnumerator

		/// <summary>
		/// Enumerates the visible columns.
		/// </summary>
		public IEnumerator GetEnumerator( )
		{
			return this.List.GetEnumerator( );
		}

		#endregion GetEnumerator

		#region Dirty

		internal void Dirty( )
		{
			this.list = null;
		}

		#endregion Dirty

		#region List

		private ArrayList List
		{
			get
			{
				if ( null == this.list )
				{
					this.list = new ArrayList( );

					foreach ( UltraTreeNodeColumn column in this.columnSet.Columns )
					{
						if ( column.Visible )
							this.list.Add( column );
					}
				}

				return this.list;
			}
		}

		#endregion List

		#region Private Variables

		private UltraTreeColumnSet columnSet;
		private ArrayList list;

		#endregion Private Variables
	}
}
