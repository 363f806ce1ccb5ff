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
	[Serializable]
	public class ImagesCollection : SubObjectBase, ISerializable
	{
		#region Constructors

		public ImagesCollection( int initialCapacity )
		{
			this.list = new ArrayList( initialCapacity );
		}

		protected ImagesCollection( SerializationInfo info, StreamingContext context )
		{
			this.list = new ArrayList( );
			foreach ( SerializationEntry entry in info )
				this.list.Add( entry.Value );
		}

		#endregion Constructors

		#region Count

		public int Count
		{
			get { return this.list.Count; }
		}

		#endregion Count

		#region Add

		public int Add( object image )
		{
			ImagesCollection.Validate( image );
			int index = this.list.Add( image );
			this.NotifyPropChange( AppearancePropIds.Images );
			return index;
		}

		#endregion Add

		#region CloneFrom

		public void CloneFrom( ImagesCollection source )
		{
			this.list.Clear( );
			if ( source != null )
				this.list.AddRange( source.list );
			this.NotifyPropChange( AppearancePropIds.Images );
		}

		#endregion CloneFrom

		#region GetImage

		public Image GetImage( int index, ImageList imageList )
		{
			AppearanceData data = new AppearanceData( );
			data.Image = this.list[ index ];
			return data.GetImage( imageList );
		}

		#endregion GetImage

		#region GetObjectData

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
