// Stand-in for Infragistics.Win.UIElementsCollection (vendor framework, not shipped here): the child elements
// of a UIElement, in drawing order.
using System;
using System.Collections;

namespace Infragistics.Win
{
	/// <summary>The child elements of a <see cref="UIElement"/>, in drawing order (the last is on top).</summary>
	public class UIElementsCollection : IEnumerable
	{
		internal UIElementsCollection( UIElement owner )
		{
			this.owner = owner;
		}

		#region Members

		/// <summary>The number of elements.</summary>
		public int Count
		{
			get { return this.list.Count; }
		}

		/// <summary>The element at the index.</summary>
		public UIElement this[ int index ]
		{
			get { return (UIElement)this.list[ index ]; }
		}

		/// <summary>Adds the element on top; the collection's owner becomes its parent.</summary>
		public void Add( UIElement element )
		{
			element.SetParent( this.owner );
			this.list.Add( element );
		}

		/// <summary>Removes the element.</summary>
		public void Remove( UIElement element )
		{
			this.list.Remove( element );
		}

		/// <summary>Removes the element at the index.</summary>
		public void RemoveAt( int index )
		{
			this.list.RemoveAt( index );
		}

		/// <summary>Removes every element.</summary>
		public void Clear( )
		{
			this.list.Clear( );
		}

		/// <summary>Enumerates the elements in drawing order.</summary>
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
