using System;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.Serialization;
using System.Security.Permissions;
using Infragistics.Shared;
using Infragistics.Shared.Serialization;
using Infragistics.Win;

namespace Infragistics.Win.UltraWinTree
{
	/// <summary>
	/// Settings that determine how nodes look and behave. The tree, each level (tree.NodeLevelOverrides),
	/// each nodes collection and each node can have one; a node takes each setting from the nearest one
	/// that sets it. Changing a setting raises SubObjectPropChanged.
	/// </summary>
	[Serializable]
	[TypeConverter( typeof( ExpandableObjectConverter ) )]
	public class Override : SubObjectBase, ISerializable
	{
		#region Constructors

		/// <summary>
		/// Creates an Override with no settings, for the specified tree (may be null).
		/// </summary>
		public Override( UltraTree tree )
		{
		}

		/// <summary>
		/// Deserialization constructor.
		/// </summary>
		protected Override( SerializationInfo info, StreamingContext context )
		{
			// Field initializers run before this body, so a setting absent from the stream keeps
			// its not-set value, and entries with other names are skipped. Fields are assigned
			// directly, so no change notification is raised.
			foreach ( SerializationEntry entry in info )
			{
				switch ( entry.Name )
				{
					case "NodeStyle":
						this.nodeStyle = (NodeStyle)Utils.DeserializeProperty( entry, typeof( NodeStyle ), this.nodeStyle );
						break;
					case "GlyphPadding":
						this.glyphPadding = (int)Utils.DeserializeProperty( entry, typeof( int ), this.glyphPadding );
						break;
					case "ItemHeight":
						this.itemHeight = (int)Utils.DeserializeProperty( entry, typeof( int ), this.itemHeight );
						break;
					case "ImageSize":
						this.imageSize = (Size)Utils.DeserializeProperty( entry, typeof( Size ), this.imageSize );
						break;
					case "ReserveCheckBoxSpace":
						this.reserveCheckBoxSpace = (DefaultableBoolean)Utils.DeserializeProperty( entry, typeof( DefaultableBoolean ), this.reserveCheckBoxSpace );
						break;
					case "ReserveImageSpace":
						this.reserveImageSpace = (DefaultableBoolean)Utils.DeserializeProperty( entry, typeof( DefaultableBoolean ), this.reserveImageSpace );
						break;
					case "SelectionType":
						this.selectionType = (SelectType)Utils.DeserializeProperty( entry, typeof( SelectType ), this.selectionType );
						break;
					case "ShowExpansionIndicator":
						this.showExpansionIndicator = (ShowExpansionIndicator)Utils.DeserializeProperty( entry, typeof( ShowExpansionIndicator ), this.showExpansionIndicator );
						break;
					case "NodeAppearance":
						// The appearance is hooked as it is read, like one created or assigned
						// later, so its changes reach OnSubObjectPropChanged.
						this.nodeAppearance = (AppearanceBase)Utils.DeserializeProperty( entry, typeof( AppearanceBase ), null );
						this.HookAppearance( this.nodeAppearance );
						break;
					case "ActiveNodeAppearance":
						this.activeNodeAppearance = (AppearanceBase)Utils.DeserializeProperty( entry, typeof( AppearanceBase ), null );
						this.HookAppearance( this.activeNodeAppearance );
						break;
					case "SelectedNodeAppearance":
						this.selectedNodeAppearance = (AppearanceBase)Utils.DeserializeProperty( entry, typeof( AppearanceBase ), null );
						this.HookAppearance( this.selectedNodeAppearance );
						break;
					case "HotTrackingNodeAppearance":
						this.hotTrackingNodeAppearance = (AppearanceBase)Utils.DeserializeProperty( entry, typeof( AppearanceBase ), null );
						this.HookAppearance( this.hotTrackingNodeAppearance );
						break;
					case "ExpandedNodeAppearance":
						this.expandedNodeAppearance = (AppearanceBase)Utils.DeserializeProperty( entry, typeof( AppearanceBase ), null );
						this.HookAppearance( this.expandedNodeAppearance );
						break;
				}
			}
		}

		#endregion Constructors

		#region NodeStyle

		/// <summary>How the nodes are displayed: plain, with a check box or with an option button.</summary>
		public NodeStyle NodeStyle
		{
			get { return this.nodeStyle; }
			set { this.SetValue( ref this.nodeStyle, value, PropertyIds.NodeStyle ); }
		}

		/// <summary>True when NodeStyle is set.</summary>
		public bool ShouldSerializeNodeStyle( )
		{
			return this.nodeStyle != NodeStyle.Default;
		}

		/// <summary>Sets NodeStyle back to its default.</summary>
		public void ResetNodeStyle( )
		{
			this.NodeStyle = NodeStyle.Default;
		}

		#endregion NodeStyle

		#region GlyphPadding

		/// <summary>The space in pixels between a check box or option button glyph and what follows it (-1: not set).</summary>
		public int GlyphPadding
		{
			get { return this.glyphPadding; }
			set { this.SetValue( ref this.glyphPadding, value, PropertyIds.GlyphPadding ); }
		}

		/// <summary>True when GlyphPadding is set.</summary>
		public bool ShouldSerializeGlyphPadding( )
		{
			// 0 is a real padding, and only negative values count as not set.
			return this.glyphPadding >= 0;
		}

		/// <summary>Sets GlyphPadding back to its default.</summary>
		public void ResetGlyphPadding( )
		{
			this.GlyphPadding = -1;
		}

		#endregion GlyphPadding

		#region ItemHeight

		/// <summary>The height of the nodes in pixels (-1: not set, the height comes from the content).</summary>
		public int ItemHeight
		{
			get { return this.itemHeight; }
			set { this.SetValue( ref this.itemHeight, value, PropertyIds.ItemHeight ); }
		}

		/// <summary>True when ItemHeight is set.</summary>
		public bool ShouldSerializeItemHeight( )
		{
			// Unlike GlyphPadding, 0 counts as not set here. The setter stores it, but it is
			// neither serialized nor reported by ShouldSerialize.
			return this.itemHeight > 0;
		}

		/// <summary>Sets ItemHeight back to its default.</summary>
		public void ResetItemHeight( )
		{
			this.ItemHeight = -1;
		}

		#endregion ItemHeight

		#region ImageSize

		/// <summary>The size of the nodes' images (Size.Empty: not set).</summary>
		public Size ImageSize
		{
			get { return this.imageSize; }
			set { this.SetValue( ref this.imageSize, value, PropertyIds.ImageSize ); }
		}

		/// <summary>True when ImageSize is set.</summary>
		public bool ShouldSerializeImageSize( )
		{
			// Only (0,0) counts as not set, so a size with one zero dimension such as 16×0 is
			// serialized.
			return this.imageSize != Size.Empty;
		}

		/// <summary>Sets ImageSize back to its default.</summary>
		public void ResetImageSize( )
		{
			this.ImageSize = Size.Empty;
		}

		#endregion ImageSize

		#region ReserveCheckBoxSpace

		/// <summary>Whether space for a check box is reserved on nodes that do not show one.</summary>
		public DefaultableBoolean ReserveCheckBoxSpace
		{
			get { return this.reserveCheckBoxSpace; }
			set { this.SetValue( ref this.reserveCheckBoxSpace, value, PropertyIds.ReserveCheckBoxSpace ); }
		}

		/// <summary>True when ReserveCheckBoxSpace is set.</summary>
		public bool ShouldSerializeReserveCheckBoxSpace( )
		{
			return this.reserveCheckBoxSpace != DefaultableBoolean.Default;
		}

		/// <summary>Sets ReserveCheckBoxSpace back to its default.</summary>
		public void ResetReserveCheckBoxSpace( )
		{
			this.ReserveCheckBoxSpace = DefaultableBoolean.Default;
		}

		#endregion ReserveCheckBoxSpace

		#region ReserveImageSpace

		/// <summary>Whether space for an image is reserved on nodes that have none.</summary>
		public DefaultableBoolean ReserveImageSpace
		{
			get { return this.reserveImageSpace; }
			set { this.SetValue( ref this.reserveImageSpace, value, PropertyIds.ReserveImageSpace ); }
		}

		/// <summary>True when ReserveImageSpace is set.</summary>
		public bool ShouldSerializeReserveImageSpace( )
		{
			return this.reserveImageSpace != DefaultableBoolean.Default;
		}

		/// <summary>Sets ReserveImageSpace back to its default.</summary>
		public void ResetReserveImageSpace( )
		{
			this.ReserveImageSpace = DefaultableBoolean.Default;
		}

		#endregion ReserveImageSpace

		#region SelectionType

		/// <summary>How the nodes can be selected.</summary>
		public SelectType SelectionType
		{
			get { return this.selectionType; }
			set { this.SetValue( ref this.selectionType, value, PropertyIds.SelectionType ); }
		}

		/// <summary>True when SelectionType is set.</summary>
		public bool ShouldSerializeSelectionType( )
		{
			return this.selectionType != SelectType.Default;
		}

		/// <summary>Sets SelectionType back to its default.</summary>
		public void ResetSelectionType( )
		{
			this.SelectionType = SelectType.Default;
		}

		#endregion SelectionType

		#region ShowExpansionIndicator

		/// <summary>When the nodes show an expansion indicator.</summary>
		public ShowExpansionIndicator ShowExpansionIndicator
		{
			get { return this.showExpansionIndicator; }
			set { this.SetValue( ref this.showExpansionIndicator, value, PropertyIds.ShowExpansionIndicator ); }
		}

		/// <summary>True when ShowExpansionIndicator is set.</summary>
		public bool ShouldSerializeShowExpansionIndicator( )
		{
			return this.showExpansionIndicator != ShowExpansionIndicator.Default;
		}

		/// <summary>Sets ShowExpansionIndicator back to its default.</summary>
		public void ResetShowExpansionIndicator( )
		{
			this.ShowExpansionIndicator = ShowExpansionIndicator.Default;
		}

		#endregion ShowExpansionIndicator

		#region NodeAppearance

		/// <summary>The appearance of the nodes.</summary>
		public AppearanceBase NodeAppearance
		{
			get { return this.GetAppearance( ref this.nodeAppearance ); }
			set { this.SetAppearance( ref this.nodeAppearance, value, PropertyIds.NodeAppearance ); }
		}

		/// <summary>True when NodeAppearance has been created.</summary>
		[Browsable( false )]
		public bool HasNodeAppearance
		{
			// This checks the field, not the property, because reading NodeAppearance creates an
			// appearance.
			get { return null != this.nodeAppearance; }
		}

		/// <summary>True when NodeAppearance has settings.</summary>
		public bool ShouldSerializeNodeAppearance( )
		{
			// An appearance that exists but sets nothing is not serialized.
			return this.HasNodeAppearance && this.nodeAppearance.ShouldSerialize( );
		}

		/// <summary>Drops NodeAppearance.</summary>
		public void ResetNodeAppearance( )
		{
			// This goes through SetAppearance, which unhooks the dropped appearance.
			this.NodeAppearance = null;
		}

		#endregion NodeAppearance

		#region ActiveNodeAppearance

		/// <summary>The appearance of the active node.</summary>
		public AppearanceBase ActiveNodeAppearance
		{
			get { return this.GetAppearance( ref this.activeNodeAppearance ); }
			set { this.SetAppearance( ref this.activeNodeAppearance, value, PropertyIds.ActiveNodeAppearance ); }
		}

		/// <summary>True when ActiveNodeAppearance has been created.</summary>
		[Browsable( false )]
		public bool HasActiveNodeAppearance
		{
			get { return null != this.activeNodeAppearance; }
		}

		/// <summary>True when ActiveNodeAppearance has settings.</summary>
		public bool ShouldSerializeActiveNodeAppearance( )
		{
			return this.HasActiveNodeAppearance && this.activeNodeAppearance.ShouldSerialize( );
		}

		/// <summary>Drops ActiveNodeAppearance.</summary>
		public void ResetActiveNodeAppearance( )
		{
			this.ActiveNodeAppearance = null;
		}

		#endregion ActiveNodeAppearance

		#region SelectedNodeAppearance

		/// <summary>The appearance of selected nodes.</summary>
		public AppearanceBase SelectedNodeAppearance
		{
			get { return this.GetAppearance( ref this.selectedNodeAppearance ); }
			set { this.SetAppearance( ref this.selectedNodeAppearance, value, PropertyIds.SelectedNodeAppearance ); }
		}

		/// <summary>True when SelectedNodeAppearance has been created.</summary>
		[Browsable( false )]
		public bool HasSelectedNodeAppearance
		{
			get { return null != this.selectedNodeAppearance; }
		}

		/// <summary>True when SelectedNodeAppearance has settings.</summary>
		public bool ShouldSerializeSelectedNodeAppearance( )
		{
			return this.HasSelectedNodeAppearance && this.selectedNodeAppearance.ShouldSerialize( );
		}

		/// <summary>Drops SelectedNodeAppearance.</summary>
		public void ResetSelectedNodeAppearance( )
		{
			this.SelectedNodeAppearance = null;
		}

		#endregion SelectedNodeAppearance

		#region HotTrackingNodeAppearance

		/// <summary>The appearance of the node under the mouse.</summary>
		public AppearanceBase HotTrackingNodeAppearance
		{
			get { return this.GetAppearance( ref this.hotTrackingNodeAppearance ); }
			set { this.SetAppearance( ref this.hotTrackingNodeAppearance, value, PropertyIds.HotTrackingNodeAppearance ); }
		}

		/// <summary>True when HotTrackingNodeAppearance has been created.</summary>
		[Browsable( false )]
		public bool HasHotTrackingNodeAppearance
		{
			get { return null != this.hotTrackingNodeAppearance; }
		}

		/// <summary>True when HotTrackingNodeAppearance has settings.</summary>
		public bool ShouldSerializeHotTrackingNodeAppearance( )
		{
			return this.HasHotTrackingNodeAppearance && this.hotTrackingNodeAppearance.ShouldSerialize( );
		}

		/// <summary>Drops HotTrackingNodeAppearance.</summary>
		public void ResetHotTrackingNodeAppearance( )
		{
			this.HotTrackingNodeAppearance = null;
		}

		#endregion HotTrackingNodeAppearance

		#region ExpandedNodeAppearance

		/// <summary>The appearance of expanded nodes.</summary>
		public AppearanceBase ExpandedNodeAppearance
		{
			get { return this.GetAppearance( ref this.expandedNodeAppearance ); }
			set { this.SetAppearance( ref this.expandedNodeAppearance, value, PropertyIds.ExpandedNodeAppearance ); }
		}

		/// <summary>True when ExpandedNodeAppearance has been created.</summary>
		[Browsable( false )]
		public bool HasExpandedNodeAppearance
		{
			get { return null != this.expandedNodeAppearance; }
		}

		/// <summary>True when ExpandedNodeAppearance has settings.</summary>
		public bool ShouldSerializeExpandedNodeAppearance( )
		{
			return this.HasExpandedNodeAppearance && this.expandedNodeAppearance.ShouldSerialize( );
		}

		/// <summary>Drops ExpandedNodeAppearance.</summary>
		public void ResetExpandedNodeAppearance( )
		{
			this.ExpandedNodeAppearance = null;
		}

		#endregion ExpandedNodeAppearance

		#region ShouldSerialize

		/// <summary>
		/// True when any setting of this Override is set.
		/// </summary>
		public bool ShouldSerialize( )
		{
			// The check stops at the first setting found to be set.
			return this.ShouldSerializeNodeStyle( ) ||
				this.ShouldSerializeGlyphPadding( ) ||
				this.ShouldSerializeItemHeight( ) ||
				this.ShouldSerializeImageSize( ) ||
				this.ShouldSerializeReserveCheckBoxSpace( ) ||
				this.ShouldSerializeReserveImageSpace( ) ||
				this.ShouldSerializeSelectionType( ) ||
				this.ShouldSerializeShowExpansionIndicator( ) ||
				this.ShouldSerializeNodeAppearance( ) ||
				this.ShouldSerializeActiveNodeAppearance( ) ||
				this.ShouldSerializeSelectedNodeAppearance( ) ||
				this.ShouldSerializeHotTrackingNodeAppearance( ) ||
				this.ShouldSerializeExpandedNodeAppearance( );
		}

		#endregion ShouldSerialize

		#region Reset

		/// <summary>
		/// Sets every setting of this Override back to its default.
		/// </summary>
		public void Reset( )
		{
			// Each reset goes through its setter, so a notification is raised only for the
			// settings that actually change.
			this.ResetNodeStyle( );
			this.ResetGlyphPadding( );
			this.ResetItemHeight( );
			this.ResetImageSize( );
			this.ResetReserveCheckBoxSpace( );
			this.ResetReserveImageSpace( );
			this.ResetSelectionType( );
			this.ResetShowExpansionIndicator( );
			this.ResetNodeAppearance( );
			this.ResetActiveNodeAppearance( );
			this.ResetSelectedNodeAppearance( );
			this.ResetHotTrackingNodeAppearance( );
			this.ResetExpandedNodeAppearance( );
		}

		#endregion Reset

		#region CloneFrom

		/// <summary>
		/// Copies the settings of another Override into this one.
		/// </summary>
		public void CloneFrom( Override source )
		{
			// Copying from itself is skipped, since it would otherwise swap each appearance for a
			// copy of itself.
			if ( null == source || source == this )
				return;

			// Value settings are copied even when not set, so afterwards this Override sets
			// exactly what the source sets.
			this.NodeStyle = source.NodeStyle;
			this.GlyphPadding = source.GlyphPadding;
			this.ItemHeight = source.ItemHeight;
			this.ImageSize = source.ImageSize;
			this.ReserveCheckBoxSpace = source.ReserveCheckBoxSpace;
			this.ReserveImageSpace = source.ReserveImageSpace;
			this.SelectionType = source.SelectionType;
			this.ShowExpansionIndicator = source.ShowExpansionIndicator;
			// Appearances are copied into new objects rather than shared, so later changes to the
			// source's appearances do not reach this one. A source appearance with no settings
			// leaves null here, dropping any appearance this one had.
			this.NodeAppearance = source.ShouldSerializeNodeAppearance( ) ? Override.CloneAppearance( source.nodeAppearance ) : null;
			this.ActiveNodeAppearance = source.ShouldSerializeActiveNodeAppearance( ) ? Override.CloneAppearance( source.activeNodeAppearance ) : null;
			this.SelectedNodeAppearance = source.ShouldSerializeSelectedNodeAppearance( ) ? Override.CloneAppearance( source.selectedNodeAppearance ) : null;
			this.HotTrackingNodeAppearance = source.ShouldSerializeHotTrackingNodeAppearance( ) ? Override.CloneAppearance( source.hotTrackingNodeAppearance ) : null;
			this.ExpandedNodeAppearance = source.ShouldSerializeExpandedNodeAppearance( ) ? Override.CloneAppearance( source.expandedNodeAppearance ) : null;
		}

		#endregion CloneFrom

		#region GetObjectData

		/// <summary>
		/// Writes the settings that are set.
		/// </summary>
		[SecurityPermission( SecurityAction.Demand, SerializationFormatter = true )]
		public virtual void GetObjectData( SerializationInfo info, StreamingContext context )
		{
			// Only settings that are set are written. The names must match the case labels of the
			// deserialization constructor, which leaves absent settings at their not-set values.
			if ( this.ShouldSerializeNodeStyle( ) )
				Utils.SerializeProperty( info, "NodeStyle", this.nodeStyle );

			if ( this.ShouldSerializeGlyphPadding( ) )
				Utils.SerializeProperty( info, "GlyphPadding", this.glyphPadding );

			if ( this.ShouldSerializeItemHeight( ) )
				Utils.SerializeProperty( info, "ItemHeight", this.itemHeight );

			if ( this.ShouldSerializeImageSize( ) )
				Utils.SerializeProperty( info, "ImageSize", this.imageSize );

			if ( this.ShouldSerializeReserveCheckBoxSpace( ) )
				Utils.SerializeProperty( info, "ReserveCheckBoxSpace", this.reserveCheckBoxSpace );

			if ( this.ShouldSerializeReserveImageSpace( ) )
				Utils.SerializeProperty( info, "ReserveImageSpace", this.reserveImageSpace );

			if ( this.ShouldSerializeSelectionType( ) )
				Utils.SerializeProperty( info, "SelectionType", this.selectionType );

			if ( this.ShouldSerializeShowExpansionIndicator( ) )
				Utils.SerializeProperty( info, "ShowExpansionIndicator", this.showExpansionIndicator );

			if ( this.ShouldSerializeNodeAppearance( ) )
				Utils.SerializeProperty( info, "NodeAppearance", this.nodeAppearance );

			if ( this.ShouldSerializeActiveNodeAppearance( ) )
				Utils.SerializeProperty( info, "ActiveNodeAppearance", this.activeNodeAppearance );

			if ( this.ShouldSerializeSelectedNodeAppearance( ) )
				Utils.SerializeProperty( info, "SelectedNodeAppearance", this.selectedNodeAppearance );

			if ( this.ShouldSerializeHotTrackingNodeAppearance( ) )
				Utils.SerializeProperty( info, "HotTrackingNodeAppearance", this.hotTrackingNodeAppearance );

			if ( this.ShouldSerializeExpandedNodeAppearance( ) )
				Utils.SerializeProperty( info, "ExpandedNodeAppearance", this.expandedNodeAppearance );

		}

		#endregion GetObjectData

		#region OnSubObjectPropChanged

		/// <summary>
		/// An appearance of this Override changed: passes the change on.
		/// </summary>
		protected override void OnSubObjectPropChanged( PropChangeInfo propChange )
		{
			// The first matching appearance wins, and a change from any other source is not passed
			// on.
			if ( propChange.Source == this.nodeAppearance )
				this.NotifyPropChange( PropertyIds.NodeAppearance, propChange );
			else if ( propChange.Source == this.activeNodeAppearance )
				this.NotifyPropChange( PropertyIds.ActiveNodeAppearance, propChange );
			else if ( propChange.Source == this.selectedNodeAppearance )
				this.NotifyPropChange( PropertyIds.SelectedNodeAppearance, propChange );
			else if ( propChange.Source == this.hotTrackingNodeAppearance )
				this.NotifyPropChange( PropertyIds.HotTrackingNodeAppearance, propChange );
			else if ( propChange.Source == this.expandedNodeAppearance )
				this.NotifyPropChange( PropertyIds.ExpandedNodeAppearance, propChange );
		}

		#endregion OnSubObjectPropChanged

		#region CloneAppearance

		// A new appearance with the properties that the source sets.
		internal static Infragistics.Win.Appearance CloneAppearance( AppearanceBase source )
		{
			// source must not be null. Only the properties the source has set are assigned, so the
			// copy reports the same properties as set, and font data is merged separately.
			Infragistics.Win.Appearance copy = new Infragistics.Win.Appearance( );
			if ( source.HasPropertyBeenSet( AppearancePropFlags.BackColor ) ) copy.BackColor = source.BackColor;
			if ( source.HasPropertyBeenSet( AppearancePropFlags.BackColor2 ) ) copy.BackColor2 = source.BackColor2;
			if ( source.HasPropertyBeenSet( AppearancePropFlags.BackGradientStyle ) ) copy.BackGradientStyle = source.BackGradientStyle;
			if ( source.HasPropertyBeenSet( AppearancePropFlags.BorderColor ) ) copy.BorderColor = source.BorderColor;
			if ( source.HasPropertyBeenSet( AppearancePropFlags.BorderColor2 ) ) copy.BorderColor2 = source.BorderColor2;
			if ( source.HasPropertyBeenSet( AppearancePropFlags.ForeColor ) ) copy.ForeColor = source.ForeColor;
			if ( source.HasPropertyBeenSet( AppearancePropFlags.Image ) ) copy.Image = source.Image;
			if ( source.HasPropertyBeenSet( AppearancePropFlags.ImageBackground ) ) copy.ImageBackground = source.ImageBackground;
			if ( source.HasPropertyBeenSet( AppearancePropFlags.TextHAlign ) ) copy.TextHAlign = source.TextHAlign;
			if ( source.HasPropertyBeenSet( AppearancePropFlags.TextVAlign ) ) copy.TextVAlign = source.TextVAlign;
			copy.FontData.MergeFrom( source.FontData, AppearancePropFlags.FontData, false );
			return copy;
		}

		#endregion CloneAppearance

		#region SetValue

		// Sets a setting and notifies the change.
		private void SetValue<T>( ref T field, T value, PropertyIds propId )
		{
			// object.Equals compares the boxed values, so assigning the current value raises no
			// notification.
			if ( !object.Equals( field, value ) )
			{
				field = value;
				this.NotifyPropChange( propId );
			}
		}

		#endregion SetValue

		#region GetAppearance

		// Returns the appearance, created and listened to on first use.
		private AppearanceBase GetAppearance( ref AppearanceBase field )
		{
			// Reading the property creates the appearance without raising a notification, and the
			// Has properties check without creating one.
			if ( null == field )
			{
				field = new Infragistics.Win.Appearance( );
				this.HookAppearance( field );
			}

			return field;
		}

		// Replaces the appearance and notifies the change.
		private void SetAppearance( ref AppearanceBase field, AppearanceBase value, PropertyIds propId )
		{
			// This compares references. The old appearance is unhooked first so its later changes
			// stop being passed on. null is accepted and leaves nothing hooked.
			if ( field != value )
			{
				this.UnhookAppearance( field );
				field = value;
				this.HookAppearance( field );
				this.NotifyPropChange( propId );
			}
		}

		#endregion GetAppearance

		#region HookAppearance

		/// <summary>
		/// Every path that stores an appearance in a field hooks it, and SetAppearance unhooks the
		/// one it replaces, so a held appearance is hooked once for each field that holds it.
		/// </summary>
		private void HookAppearance( AppearanceBase appearance )
		{
			if ( null != appearance )
				appearance.SubObjectPropChanged += this.SubObjectPropChangeHandler;
		}

		private void UnhookAppearance( AppearanceBase appearance )
		{
			if ( null != appearance )
				appearance.SubObjectPropChanged -= this.SubObjectPropChangeHandler;
		}

		#endregion HookAppearance

		#region Private Variables

		/// <summary>
		/// These initial values are the not-set states that the ShouldSerialize methods test and
		/// the Reset methods restore.
		/// </summary>
		private NodeStyle nodeStyle = NodeStyle.Default;
		private int glyphPadding = -1;
		private int itemHeight = -1;
		private Size imageSize = Size.Empty;
		private DefaultableBoolean reserveCheckBoxSpace = DefaultableBoolean.Default;
		private DefaultableBoolean reserveImageSpace = DefaultableBoolean.Default;
		private SelectType selectionType = SelectType.Default;
		private ShowExpansionIndicator showExpansionIndicator = ShowExpansionIndicator.Default;
		private AppearanceBase nodeAppearance;
		private AppearanceBase activeNodeAppearance;
		private AppearanceBase selectedNodeAppearance;
		private AppearanceBase hotTrackingNodeAppearance;
		private AppearanceBase expandedNodeAppearance;

		#endregion Private Variables
	}
}
