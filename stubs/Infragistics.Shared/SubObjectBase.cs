// Stand-in for Infragistics.Shared.SubObjectBase, KeyedSubObjectBase and their change notification
// (vendor framework, not shipped here): the base of the library's objects, with Key, Tag, Dispose and
// property change notifications that a listening owner receives.
namespace Infragistics.Shared
{
	using System;
	using System.Runtime.Serialization;

	/// <summary>
	/// Handles a property change of a sub object.
	/// </summary>
	public delegate void SubObjectPropChangeEventHandler( PropChangeInfo propChange );

	#region PropChangeInfo

	/// <summary>
	/// Describes a property change: the object, the property and the change that caused it, if any.
	/// </summary>
	public class PropChangeInfo
	{
		/// <summary>
		/// Creates the description of a change.
		/// </summary>
		public PropChangeInfo( object source, Enum propId, PropChangeInfo trigger )
		{
			this.source = source;
			this.propId = propId;
			this.trigger = trigger;
		}

		/// <summary>
		/// The object whose property changed.
		/// </summary>
		public object Source
		{
			get { return this.source; }
		}

		/// <summary>
		/// The property that changed.
		/// </summary>
		public Enum PropId
		{
			get { return this.propId; }
		}

		/// <summary>
		/// The change of a sub object that caused this one, or null.
		/// </summary>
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

	/// <summary>
	/// Base of the objects of a control: Tag, property change notification and Dispose.
	/// </summary>
	[Serializable]
	public abstract class SubObjectBase
	{
		#region SubObjectPropChanged

		/// <summary>
		/// Occurs when a property of this object changes.
		/// </summary>
		public event SubObjectPropChangeEventHandler SubObjectPropChanged
		{
			add { this.subObjectPropChanged += value; }
			remove { this.subObjectPropChanged -= value; }
		}

		#endregion SubObjectPropChanged

		#region SubObjectPropChangeHandler

		/// <summary>
		/// The handler to hook to the SubObjectPropChanged event of sub objects this object listens to;
		/// it calls <see cref="OnSubObjectPropChanged"/>.
		/// </summary>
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

		/// <summary>
		/// Called when a sub object this object listens to has changed.
		/// </summary>
		protected virtual void OnSubObjectPropChanged( PropChangeInfo propChange )
		{
		}

		#endregion OnSubObjectPropChanged

		#region NotifyPropChange

		/// <summary>
		/// Raises SubObjectPropChanged for the property.
		/// </summary>
		protected void NotifyPropChange( Enum propId )
		{
			this.NotifyPropChange( propId, null );
		}

		/// <summary>
		/// Raises SubObjectPropChanged for the property, caused by the trigger change (or null).
		/// </summary>
		protected virtual void NotifyPropChange( Enum propId, PropChangeInfo trigger )
		{
			SubObjectPropChangeEventHandler handler = this.subObjectPropChanged;

			if ( handler != null )
				handler( new PropChangeInfo( this, propId, trigger ) );
		}

		#endregion NotifyPropChange

		#region Tag

		/// <summary>
		/// Any object the application associates with this one.
		/// </summary>
		public object Tag
		{
			get { return this.tag; }
			set { this.tag = value; }
		}

		/// <summary>
		/// Whether Tag holds a value that can be serialized.
		/// </summary>
		public bool ShouldSerializeTag()
		{
			return this.tag != null && Serialization.Utils.IsSafelySerializable( this.tag );
		}

		/// <summary>
		/// Adds Tag to the serialization info under the name "Tag" when it should be serialized.
		/// </summary>
		protected void SerializeTag( SerializationInfo info )
		{
			if ( this.ShouldSerializeTag() )
				Serialization.Utils.SerializeProperty( info, "Tag", this.tag );
		}

		/// <summary>
		/// Reads Tag back from the serialization info.
		/// </summary>
		protected void DeserializeTag( SerializationInfo info, string name )
		{
			this.tag = info.GetValue( name, typeof( object ) );
		}

		#endregion Tag

		#region Dispose

		/// <summary>
		/// Whether the object has been disposed.
		/// </summary>
		public bool Disposed
		{
			get { return this.disposed; }
		}

		/// <summary>
		/// Releases the object: calls <see cref="OnDispose"/> once and drops its listeners.
		/// </summary>
		public void Dispose()
		{
			if ( this.disposed )
				return;

			this.OnDispose();
			this.disposed = true;
			this.subObjectPropChanged = null;
		}

		/// <summary>
		/// Called when the object is disposed.
		/// </summary>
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

	/// <summary>
	/// A sub object with a key that identifies it in its collection.
	/// </summary>
	[Serializable]
	public abstract class KeyedSubObjectBase : SubObjectBase
	{
		/// <summary>
		/// Creates an object without a key.
		/// </summary>
		protected KeyedSubObjectBase()
		{
		}

		/// <summary>
		/// Creates an object with the key.
		/// </summary>
		protected KeyedSubObjectBase( string key )
		{
			this.key = key;
		}

		/// <summary>
		/// The key of the object (compared without regard to case).
		/// </summary>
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
