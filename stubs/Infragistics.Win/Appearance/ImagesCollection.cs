// Stand-in for Infragistics.Win.ImagesCollection (vendor framework, not shipped here): a node's list of
// images, each an Image or an index or key into the control's ImageList; notifies when it changes.
using System;
using System.Collections;
using System.Drawing;
using System.Runtime.Serialization;
using System.Windows.Forms;
using Infragistics.Shared;

namespace Infragistics.Win
{
	/// <summary>
	/// A list of images: each an Image, or an int index or string key into an ImageList.
	/// </summary>
	[Serializable]
	public class ImagesCollection : SubObjectBase, IEnumerable, ISerializable
	{
		#region Constructors

		/// <summary>Creates an empty list with room for the given number of images.</summary>
		public ImagesCollection( int initialCapacity )
		{
			this.list = new ArrayList( initialCapacity );
		}

		/// <summary>Deserializes a list written by <see cref="GetObjectData"/>.</summary>
		protected ImagesCollection( SerializationInfo info, StreamingContext context )
		{
			this.list = new ArrayList( );
			foreach ( SerializationEntry entry in info )
				this.list.Add( entry.Value );
		}

		#endregion Constructors

		#region Count / indexer

		/// <summary>The number of images.</summary>
		public int Count
		{
			get { return this.list.Count; }
		}

		/// <summary>The image (Image, index or key) at the index.</summary>
		public object this[ int index ]
		{
			get { return this.list[ index ]; }
			set
			{
				ImagesCollection.Validate( value );
				this.list[ index ] = value;
				this.NotifyPropChange( AppearancePropIds.Images );
			}
		}

		#endregion Count / indexer

		#region Add / Remove / Clear

		/// <summary>Adds an image (Image, int index or string key) and returns its index.</summary>
		public int Add( object image )
		{
			ImagesCollection.Validate( image );
			int index = this.list.Add( image );
			this.NotifyPropChange( AppearancePropIds.Images );
			return index;
		}

		/// <summary>Removes the image at the index.</summary>
		public void RemoveAt( int index )
		{
			this.list.RemoveAt( index );
			this.NotifyPropChange( AppearancePropIds.Images );
		}

		/// <summary>Removes every image.</summary>
		public void Clear( )
		{
			if ( this.list.Count == 0 )
				return;
			this.list.Clear( );
			this.NotifyPropChange( AppearancePropIds.Images );
		}

		#endregion Add / Remove / Clear

		#region CloneFrom

		/// <summary>Replaces the images with those of the source.</summary>
		public void CloneFrom( ImagesCollection source )
		{
			this.list.Clear( );
			if ( source != null )
				this.list.AddRange( source.list );
			this.NotifyPropChange( AppearancePropIds.Images );
		}

		#endregion CloneFrom

		#region GetImage

		/// <summary>
		/// The image at the index as an Image: itself, or the image list's image at its index or key (null when none).
		/// </summary>
		public Image GetImage( int index, ImageList imageList )
		{
			AppearanceData data = new AppearanceData( );
			data.Image = this.list[ index ];
			return data.GetImage( imageList );
		}

		#endregion GetImage

		#region GetEnumerator

		/// <summary>Enumerates the images.</summary>
		public IEnumerator GetEnumerator( )
		{
			return this.list.GetEnumerator( );
		}

		#endregion GetEnumerator

		#region GetObjectData

		/// <summary>Writes each image.</summary>
		public virtual void GetObjectData( SerializationInfo info, StreamingContext context )
		{
			for ( int i = 0; i < this.list.Count; i++ )
				info.AddValue( i.ToString( ), this.list[ i ] );
		}

		#endregion GetObjectData

		#region Validate

		private static void Validate( object image )
		{
			if ( !( image is Image || image is int || image is string ) )
				throw new ArgumentException( "An image must be an Image, an image list index or an image list key.", "image" );
		}

		#endregion Validate

		#region Private Variables

		private ArrayList list;

		#endregion Private Variables
	}
}
