// Stand-in for Infragistics.Win.UIElementsCollection (vendor framework, not shipped here): the child elements
// of a UIElement, in drawing order.
using System;
using System.Collections;

namespace Infragistics.Win
{
	public class UIElementsCollection : IEnumerable
	{
		internal UIElementsCollection( UIElement owner )
		{
			this.owner = owner;
		}

		#region Members

		public int Count
		{
			get { return this.list.Count; }
		}

		public UIElement this[ int index ]
		{
			get { return (UIElement)this.list[ index ]; }
		}

		public void Add( UIElement element )
		{
			element.SetParent( this.owner );
			this.list.Add( element );
		}

		public void Remove( UIElement element )
		{
			this.list.Remove( element );
		}

		public void RemoveAt( int index )
		{
			this.list.RemoveAt( index );
		}

		public void Clear( )
		{
			this.list.Clear( );
		}

		public IEnumerator GetEnumerator( )
		{
			return this.list.GetEnumerator( );
		}

		#endregion Members

		#region Private Variables

		private UIElement owner;
		private ArrayList list = new ArrayList( );

		#endregion Private Variables
	}
}
