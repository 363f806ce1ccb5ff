// Stand-in for Infragistics.Shared.SubObjectBase, KeyedSubObjectBase and their change notification
// (vendor framework, not shipped here): the base of the library's objects, with Key, Tag, Dispose and
// property change notifications that a listening owner receives.
namespace Infragistics.Shared
{
	using System;
	using System.Runtime.Serialization;

	public delegate void SubObjectPropChangeEventHandler( PropChangeInfo propChange );

	#region PropChangeInfo

	public class PropChangeInfo
	{
		public PropChangeInfo( object source, Enum propId, PropChangeInfo trigger )
		{
			this.source = source;
			this.propId = propId;
			this.trigger = trigger;
		}

		public object Source
		{
			get { return this.source; }
		}

		public Enum PropId
		{
			get { return this.propId; }
		}

		public PropChangeInfo Trigger
		{
			get { return this.trigger; }
		}

		#region Private Variables

		private readonly object source;
		private readonly Enum propId;
		private readonly PropChangeInfo trigger;

		#endregion Private Variables
	}

	#endregion PropChangeInfo

	#region SubObjectBase

	[Serializable]
	public abstract class SubObjectBase
	{
		#region SubObjectPropChanged

		public event SubObjectPropChangeEventHandler SubObjectPropChanged
		{
			add { this.subObjectPropChanged += value; }
			remove { this.subObjectPropChanged -= value; }
		}

		#endregion SubObjectPropChanged

		#region SubObjectPropChangeHandler

		protected SubObjectPropChangeEventHandler SubObjectPropChangeHandler
		{
			get
			{
				if ( this.subObjectPropChangeHandler == null )
					this.subObjectPropChangeHandler = new SubObjectPropChangeEventHandler( this.OnSubObjectPropChanged );

				return this.subObjectPropChangeHandler;
			}
		}

		#endregion SubObjectPropChangeHandler

		#region OnSubObjectPropChanged

		protected virtual void OnSubObjectPropChanged( PropChangeInfo propChange )
		{
		}

		#endregion OnSubObjectPropChanged

		#region NotifyPropChange

		protected void NotifyPropChange( Enum propId )
		{
			this.NotifyPropChange( propId, null );
		}

		protected virtual void NotifyPropChange( Enum propId, PropChangeInfo trigger )
		{
			SubObjectPropChangeEventHandler handler = this.subObjectPropChanged;

			if ( handler != null )
				handler( new PropChangeInfo( this, propId, trigger ) );
		}

		#endregion NotifyPropChange

		#region Tag

		public object Tag
		{
			get { return this.tag; }
			set { this.tag = value; }
		}

		public bool ShouldSerializeTag()
		{
			return this.tag != null && Serialization.Utils.IsSafelySerializable( this.tag );
		}

		protected void SerializeTag( SerializationInfo info )
		{
			if ( this.ShouldSerializeTag() )
				Serialization.Utils.SerializeProperty( info, "Tag", this.tag );
		}

		protected void DeserializeTag( SerializationInfo info, string name )
		{
			this.tag = info.GetValue( name, typeof( object ) );
		}

		#endregion Tag

		#region Dispose

		public bool Disposed
		{
			get { return this.disposed; }
		}

		public void Dispose()
		{
			if ( this.disposed )
				return;

			this.OnDispose();
			this.disposed = true;
			this.subObjectPropChanged = null;
		}

		protected virtual void OnDispose()
		{
		}

		#endregion Dispose

		#region Private Variables

		[NonSerialized]
		private SubObjectPropChangeEventHandler subObjectPropChanged;
		[NonSerialized]
		private SubObjectPropChangeEventHandler subObjectPropChangeHandler;
		private object tag;
		private bool disposed;

		#endregion Private Variables
	}

	#endregion SubObjectBase

	#region KeyedSubObjectBase

	[Serializable]
	public abstract class KeyedSubObjectBase : SubObjectBase
	{
		public virtual string Key
		{
			get { return this.key; }
			set { this.key = value; }
		}

		#region Private Variables

		private string key;

		#endregion Private Variables
	}

	#endregion KeyedSubObjectBase
}
