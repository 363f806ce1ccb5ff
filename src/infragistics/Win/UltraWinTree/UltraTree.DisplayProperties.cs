#region Using directives
using System;
using System.ComponentModel.Design;


namespace Infragistics.Win.UltraWinTree {

	using System.Diagnostics;
	using System.Windows.Forms;
	using System.Drawing;
	using System.Drawing.Design;
	using System.ComponentModel;
	using Infragistics.Shared;
	using System.ComponentModel.Design.Serialization;
	using System.Resources;

	using System.Runtime.Serialization.Formatters.Soap;
	using Infragistics.Shared.Serialization;

	using Infragistics.Win.Touch;
	#endregion
	/// <summary>
	/// A control that displays hierarchal information.
    /// </summary>
    /// <remarks>
    /// <p class="body">A UI element with functionality to display hierarchical data as nodes in a tree.</p>
    /// <p class="body"> The <b>UltraTree </b>control offers the flexibility to define each node as a independent object implementing unique behavior or appearance, or as the source of data
    /// from a field of a DataSource object, and is the similar to a treeview control.</p>
    /// </remarks>
	public partial class UltraTree : UltraControlBase,
		
		IUltraLicensedComponent, ISelectionManager,	
		System.ComponentModel.ISupportInitialize, IScrollableControl, 
        ISilentTextBoxOwner, IImageListProvider, Design.ITreeDesignInfo, System.Configuration.IPersistComponentSettings, IValidatorClient, IGestureConsumer
    {
		internal void StartHorizontalScrollAnimationTimer( int horizontalScrollPositionTarget )
		{
			// Ensure that the new target scroll position is within bounds.
			if( horizontalScrollPositionTarget < this.ScrollbarControl.HorizontalScroll.Minimum )
			{
				// The target is clamped into the scrollbar range. With a range of 0 to 200, a
				// request for 250 animates toward 200.
				horizontalScrollPositionTarget = this.ScrollbarControl.HorizontalScroll.Minimum;
			}
			if( horizontalScrollPositionTarget > this.ScrollbarControl.HorizontalScroll.Maximum )
			{
				horizontalScrollPositionTarget = this.ScrollbarControl.HorizontalScroll.Maximum;
			}

			// No need to reanimate if the new target scroll position is the same as the old.
			if( this.horizontalScrollPositionTarget == horizontalScrollPositionTarget )
				return;
	
			// Store the position we want to animate towards.
			this.horizontalScrollPositionTarget = horizontalScrollPositionTarget;
			
			// Disable animation if the target is the current scroll position.
			if( this.ScrollbarControl.HScrollPosition == this.horizontalScrollPositionTarget )
				this.horizontalScrollPositionTarget = int.MinValue;

			// Bail out if animation has been disabled.
			if( this.horizontalScrollPositionTarget == int.MinValue )
				return;

			// Restart the animation timer.
			this.HorizontalScrollAnimationTimer.Start();
		}

		private void StopHorizontalScrollAnimationTimer()
		{
			// Stop the timer if it has been instantiated.
			if( this.horizontalScrollAnimationTimer != null )
			{
				this.horizontalScrollAnimationTimer.Stop();
				// Resetting to the int.MinValue sentinel means a later request for the old target
				// is not dropped as a repeat by StartHorizontalScrollAnimationTimer.
				this.horizontalScrollPositionTarget = int.MinValue;
			}
		}

		/// <summary>
        /// Returns/sets whether the horizontal scrollbar should be shown
		/// </summary>
		/// <remarks>
        /// <p class="body">The <b>AutoScrollHorizontal </b>property, when True, automatically adds a horizontal scrollbar to the control when there are nodes that are wider than the control.</p>
        /// </remarks>
		[LocalizedCategory("LC_Behavior"),  LocalizedDescription("LD_UltraTree_P_AutoScrollHorizontal")]
		public DefaultableBoolean AutoScrollHorizontal
		{
			get
			{
				return this.autoScrollHorizontal;
			}
			set
			{
				// Validation runs only when the value changes. An undefined cast such as
				// (DefaultableBoolean)99 throws InvalidEnumArgumentException.
				if (value != this.autoScrollHorizontal)
				{
					if (!System.Enum.IsDefined(typeof(Infragistics.Win.DefaultableBoolean), value))
						throw new System.ComponentModel.InvalidEnumArgumentException("AutoScrollHorizontal", (int)value, typeof(Infragistics.Win.DefaultableBoolean));

					this.autoScrollHorizontal = value;

					this.NotifyPropChange( PropertyIds.AutoScrollHorizontal );	
				}
			}
		}

		/// <summary>
		/// This member supports the .Net Framework infrastructure and is not intended to be used directly from your code.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public bool ShouldSerializeAutoScrollHorizontal()
		{
			// A Default value is left out of code serialization, and the reset method restores it.
			return this.autoScrollHorizontal != DefaultableBoolean.Default;
		}

		/// <summary>
		/// This member supports the .Net Framework infrastructure and is not intended to be used directly from your code.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetAutoScrollHorizontal()
		{
			this.AutoScrollHorizontal = DefaultableBoolean.Default;
		}

		/// <summary>
		/// Returns/sets the tree's display style.
		/// </summary>
        /// <remarks>
        /// <p class="body">The <b>DisplayStyle </b>property determines the look/feel of the control's user interface elements, such as expansion
        /// indicators and selection highlights.</p>
        /// </remarks>
	    [LocalizedCategory("LC_Appearance"), LocalizedDescription("LD_UltraTree_P_DisplayStyle")]
		public UltraTreeDisplayStyle DisplayStyle
		{
			get
			{
				return this.displayStyle;
			}
			set
			{
				if (value != this.displayStyle)
				{
					if ( ! Enum.IsDefined( typeof(UltraTreeDisplayStyle), value ) )
						throw new InvalidEnumArgumentException( "value", (int)value, typeof( UltraTreeDisplayStyle ) );

					this.displayStyle = value;
                    
                    // The metrics version is bumped because the display style changes indent,
                    // padding and indicator size. Visible nodes are marked dirty only under the
                    // Default scroll bounds.
                    this.BumpMetricsVersion();

	                if ( this.ScrollBounds == ScrollBounds.Default )               
                        this.VisibleNodesManager.IsDirty = true;

                    this.DirtyBorderStyleNodeVersion();

					this.NotifyPropChange( PropertyIds.DisplayStyle );	
				}
			}
		}

		/// <summary>
		/// This member supports the .Net Framework infrastructure and is not intended to be used directly from your code.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public bool ShouldSerializeDisplayStyle()
		{
			return this.displayStyle != UltraTreeDisplayStyle.Default;
		}

		/// <summary>
		/// This member supports the .Net Framework infrastructure and is not intended to be used directly from your code.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetDisplayStyle()
		{
			this.DisplayStyle = UltraTreeDisplayStyle.Default;
		}

		/// <summary>
		/// Whether focus rects should be drawn on selected nodes.
		/// </summary>
		/// <remarks>
		/// <para class="body">If set to false, then no rect is drawn to indicate the selected node when the tree has input focus.</para>
		/// </remarks>
		[LocalizedCategory("LC_Appearance"), LocalizedDescription("LD_UltraTree_P_DrawsFocusRect")]
		public DefaultableBoolean DrawsFocusRect
		{
			get
			{
				return this.drawsFocusRect;
			}
			set
			{
				if (value != this.drawsFocusRect)
				{
					if ( ! Enum.IsDefined( typeof(DefaultableBoolean), value ) )
						throw new InvalidEnumArgumentException( "DrawsFocusRect", (int)value, typeof( DefaultableBoolean ) );

					this.drawsFocusRect = value;

					this.NotifyPropChange( PropertyIds.DrawsFocusRect );	
				}
			}
		}

		/// <summary>
		/// This member supports the .Net Framework infrastructure and is not intended to be used directly from your code.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public bool ShouldSerializeDrawsFocusRect()
		{
			return this.drawsFocusRect != DefaultableBoolean.Default;
		}

		/// <summary>
		/// This member supports the .Net Framework infrastructure and is not intended to be used directly from your code.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetDrawsFocusRect()
		{
			this.DrawsFocusRect = DefaultableBoolean.Default;
		}

		/// <summary>
		/// Returns/sets the expansion indicator image to be used for a collapsed node.
		/// </summary>
		/// <remarks>
        /// <p class="body">The <b>ExpansionIndicatorImageCollapsed </b>property determines the image used to indicate whether nodes at levels lower than the first level
		/// are expanded or collapsed. This defines the expansion indicator image to be used for a collapsed node, which you can replace with the image of your choice.</p>
        /// </remarks>
		[LocalizedCategory("LC_Appearance"), LocalizedDescription("LD_UltraTree_P_ExpansionIndicatorImageCollapsed")]
		public System.Drawing.Image ExpansionIndicatorImageCollapsed
		{
			get
			{
				return this.expansionIndicatorImageCollapsed;
			}
			set
			{
				// The comparison is by reference. Assigning the same Image instance again raises
				// no property change.
				if ( value != this.expansionIndicatorImageCollapsed )
				{
					this.expansionIndicatorImageCollapsed = value;

					this.NotifyPropChange( PropertyIds.ExpansionIndicatorImageCollapsed );			
				}
			}
		}

		/// <summary>
		/// This member supports the .Net Framework infrastructure and is not intended to be used directly from your code.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public bool ShouldSerializeExpansionIndicatorImageCollapsed()
		{
			return this.expansionIndicatorImageCollapsed != null;
		}

		/// <summary>
		/// This member supports the .Net Framework infrastructure and is not intended to be used directly from your code.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetExpansionIndicatorImageCollapsed()
		{
			this.ExpansionIndicatorImageCollapsed = null;
		}

		/// <summary>
		/// Returns/sets the expansion indicator image to be used for an expanded node.
		/// </summary>
		/// <remarks>
        /// <p class="body">The <b>ExpansionIndicatorImageExpanded </b>property determines the image used to indicate whether nodes at levels lower than the first level
		/// are expanded or collapsed. This defines the expansion indicator image to be used for an expanded node, which you can replace with the image of your choice.</p>
       	/// </remarks>
		[LocalizedCategory("LC_Appearance"), LocalizedDescription("LD_UltraTree_P_ExpansionIndicatorImageExpanded")]
		public System.Drawing.Image ExpansionIndicatorImageExpanded
		{
			get
			{
				return this.expansionIndicatorImageExpanded;
			}
			set
			{
				if ( value != this.expansionIndicatorImageExpanded )
				{
					this.expansionIndicatorImageExpanded = value;

					this.NotifyPropChange( PropertyIds.ExpansionIndicatorImageExpanded );			
				}
			}
		}

		/// <summary>
		/// This member supports the .Net Framework infrastructure and is not intended to be used directly from your code.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public bool ShouldSerializeExpansionIndicatorImageExpanded()
		{
			return this.expansionIndicatorImageExpanded != null;
		}

		/// <summary>
		/// This member supports the .Net Framework infrastructure and is not intended to be used directly from your code.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetExpansionIndicatorImageExpanded()
		{
			this.ExpansionIndicatorImageExpanded = null;
		}

		/// <summary>
		/// Returns/sets the expansion indicator image to be used for a hot-tracked collapsed node.
		/// </summary>
		/// <remarks>
        /// <p class="body">This image is displayed as the expansion indicator of a collapsed node while the node is hot-tracked.</p>
		/// </remarks>
		[LocalizedCategory("LC_Appearance"), LocalizedDescription("LD_UltraTree_P_ExpansionIndicatorImageCollapsedHotTracked")]
		public System.Drawing.Image ExpansionIndicatorImageCollapsedHotTracked
		{
			get
			{
				return this.expansionIndicatorImageCollapsedHotTracked;
			}
			set
			{
				if ( value != this.expansionIndicatorImageCollapsedHotTracked )
				{
					this.expansionIndicatorImageCollapsedHotTracked = value;

					this.NotifyPropChange( PropertyIds.ExpansionIndicatorImageCollapsedHotTracked );			
				}
			}
		}

		/// <summary>
		/// This member supports the .Net Framework infrastructure and is not intended to be used directly from your code.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public bool ShouldSerializeExpansionIndicatorImageCollapsedHotTracked()
		{
			return this.expansionIndicatorImageCollapsedHotTracked != null;
		}

		/// <summary>
		/// This member supports the .Net Framework infrastructure and is not intended to be used directly from your code.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetExpansionIndicatorImageCollapsedHotTracked()
		{
			this.ExpansionIndicatorImageCollapsedHotTracked = null;
		}

		/// <summary>
		/// Returns/sets the expansion indicator image to be used for a hot-tracked expanded node.
		/// </summary>
		/// <remarks>
        /// <p class="body">This image is displayed as the expansion indicator of an expanded node while the node is hot-tracked.</p>
		/// </remarks>
		[LocalizedCategory("LC_Appearance"), LocalizedDescription("LD_UltraTree_P_ExpansionIndicatorImageExpandedHotTracked")]
		public System.Drawing.Image ExpansionIndicatorImageExpandedHotTracked
		{
			get
			{
				return this.expansionIndicatorImageExpandedHotTracked;
			}
			set
			{
				if ( value != this.expansionIndicatorImageExpandedHotTracked )
				{
					this.expansionIndicatorImageExpandedHotTracked = value;

					this.NotifyPropChange( PropertyIds.ExpansionIndicatorImageExpandedHotTracked );			
				}
			}
		}

		/// <summary>
		/// This member supports the .Net Framework infrastructure and is not intended to be used directly from your code.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public bool ShouldSerializeExpansionIndicatorImageExpandedHotTracked()
		{
			return this.expansionIndicatorImageExpandedHotTracked != null;
		}

		/// <summary>
		/// This member supports the .Net Framework infrastructure and is not intended to be used directly from your code.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetExpansionIndicatorImageExpandedHotTracked()
		{
			this.ExpansionIndicatorImageExpandedHotTracked = null;
		}

		/// <summary>
		/// Returns/sets the horizontal gap between the bounding edge of each node and the left-most edge of its expansion indicator.
		/// </summary>
        /// <remarks>
        /// <para class="body">The <b>ExpansionIndicatorPadding </b>property determines the horizontal gap between the bounding edge of each node and the left-most edge of its expansion indicator.</para>
        /// </remarks>
		[LocalizedCategory("LC_Appearance"), LocalizedDescription("LD_UltraTree_P_ExpansionIndicatorPadding")]
		public int ExpansionIndicatorPadding
		{
			get
			{
				return this.expansionIndicatorPadding;
			}
			set
			{
				if ( value != this.expansionIndicatorPadding )
				{
					// No range check is made here. -1 means unset and resolves from the display
					// style.
					this.expansionIndicatorPadding = value;

                    this.BumpMetricsVersion();

                    this.NotifyPropChange( PropertyIds.ExpansionIndicatorPadding );			
				}
			}
		}

		/// <summary>
		/// This member supports the .Net Framework infrastructure and is not intended to be used directly from your code.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public bool ShouldSerializeExpansionIndicatorPadding()
		{
			return this.expansionIndicatorPadding != -1;
		}

		/// <summary>
		/// This member supports the .Net Framework infrastructure and is not intended to be used directly from your code.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetExpansionIndicatorPadding()
		{
			this.ExpansionIndicatorPadding = -1;
		}

		/// <summary>
		/// Returns/sets the size of expansion indicator images.
		/// </summary>
		/// <remarks>
        /// <para class="body">The <b>ExpansionIndicatorSize </b>property determines the size of expansion indicator images used by nodes at levels lower than the first level.</para>
		/// </remarks>
		[LocalizedCategory("LC_Appearance"), LocalizedDescription("LD_UltraTree_P_ExpansionIndicatorSize")]
		public System.Drawing.Size ExpansionIndicatorSize
		{
			get
			{
				return this.expansionIndicatorSize;
			}
			set
			{
				if ( value != this.expansionIndicatorSize )
				{
					this.expansionIndicatorSize = value;

                    this.BumpMetricsVersion();

					this.NotifyPropChange( PropertyIds.ExpansionIndicatorSize );			
				}
			}
		}

		/// <summary>
		/// This member supports the .Net Framework infrastructure and is not intended to be used directly from your code.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public bool ShouldSerializeExpansionIndicatorSize()
		{
			// A size equal to defaultExpansionIndicatorSize counts as unset, so the resolved size
			// comes from the display style.
			return this.expansionIndicatorSize != defaultExpansionIndicatorSize;
		}

		/// <summary>
		/// This member supports the .Net Framework infrastructure and is not intended to be used directly from your code.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetExpansionIndicatorSize()
		{
			this.ExpansionIndicatorSize = defaultExpansionIndicatorSize;
		}

        /// <summary>
        /// Returns/sets a value indicating when to hide expansion indicators. 
        /// </summary>
		/// <remarks>
        /// <p class="body">The <b>HideExpansionIndicators </b>property determines when expansion indicators are hidden
        /// at levels lower than the first level.</p>
        /// </remarks>
		[LocalizedCategory("LC_Appearance"), LocalizedDescription("LD_UltraTree_P_HideExpansionIndicators")]
		public HideExpansionIndicators HideExpansionIndicators
		{
			get
			{
				return this.hideExpansionIndicators;
			}
			set
			{
				if ( value != this.hideExpansionIndicators )
				{
					if ( ! Enum.IsDefined( typeof(HideExpansionIndicators), value ) )
						throw new InvalidEnumArgumentException( "value", (int)value, typeof( HideExpansionIndicators ) );

					this.hideExpansionIndicators = value;

					this.NotifyPropChange( PropertyIds.HideExpansionIndicators );			
				}
			}
		}

		/// <summary>
		/// This member supports the .Net Framework infrastructure and is not intended to be used directly from your code.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public bool ShouldSerializeHideExpansionIndicators()
		{
			return this.hideExpansionIndicators != Infragistics.Win.UltraWinTree.HideExpansionIndicators.Default;
		}

		/// <summary>
		/// This member supports the .Net Framework infrastructure and is not intended to be used directly from your code.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetHideExpansionIndicators()
		{
			this.HideExpansionIndicators = Infragistics.Win.UltraWinTree.HideExpansionIndicators.Default;
		}

		/// <summary>
		/// Returns the amount of indent currently in effect.  
		/// </summary>
        /// <remarks>
        /// <p class="body">The <b>IndentResolved </b>property returns the amount of indent currently in effect.</p>
        /// </remarks>
		[LocalizedCategory("LC_Appearance"), LocalizedDescription("LD_UltraTree_P_IndentResolved")]
		public int IndentResolved
		{
			get
			{
				int indent = this.Indent;
				if ( this.DisplayStyleResolved == UltraTreeDisplayStyle.WindowsVista )
				{
					Size size = this.ExpansionIndicatorSizeResolved;

					// Under WindowsVista the indent is the indicator width plus padding on both
					// sides, and Indent is ignored. For example, width 16 and padding 4 give 24.
					indent = size.Width + ( this.ExpansionIndicatorPaddingResolved * 2 );
				}
				else if ( this.ShouldSerializeExpansionIndicatorSize() || this.ShouldSerializeExpansionIndicatorPadding() )
				{
					// Under other styles an explicitly set size or padding can only widen the
					// indent. For example, Indent 19 with width 16 and padding 5 gives max(19, 26)
					// = 26.
					int otherIndent = this.ExpansionIndicatorSizeResolved.Width + this.ExpansionIndicatorPaddingResolved * 2;
					indent = Math.Max( this.Indent, otherIndent );
				}
				
				// Always make sure we account for expansion indicators when using touch metrics.
				// Since the indent maps to the expansion indicator size, the image won't fit if 
				// a smaller indent is used.
				indent = this.AdjustForTouchMode(indent);

				// adjust for screenDpi
				float screenDpiXlogicalUnitsPerInch = DrawUtility.ScreenDpi.Width / (float)96;
				// Scales from 96 dpi. At 120 dpi an indent of 19 gives 19 * 1.25 = 23.75, which
				// rounds to 24. Math.Round rounds halves to even, so 18 * 1.25 = 22.5 gives 22.
				indent = (int)Math.Round((double)(indent * screenDpiXlogicalUnitsPerInch));
					
				return indent;
			}
		}

		internal bool AutoScrollHorizontalResolved
		{
			get
			{
				// An explicit True or False always wins. Under Default, only WindowsVista with the
				// Standard view style scrolls horizontally automatically.
				if ( this.AutoScrollHorizontal == DefaultableBoolean.True )
					return true;
                else if ( this.AutoScrollHorizontal == DefaultableBoolean.False )
                    return false;
                
                switch ( this.DisplayStyleResolved )
                {
                    case UltraTreeDisplayStyle.Standard:
                        return false;
                    
                    case UltraTreeDisplayStyle.WindowsVista:
                        switch ( this.ViewStyleResolved )
                        {
                            case ViewStyle.Standard:
                                return true;
                            case ViewStyle.Default:
                            case ViewStyle.OutlookExpress:
                            case ViewStyle.Grid:
                            case ViewStyle.FreeForm:
                                return false;

                            default:
                                Debug.Fail("Unknown view style: " + this.ViewStyleResolved );
                                return false;
                        }
                    
                    case UltraTreeDisplayStyle.Default:
                        return false;
                    
                    default:
                        Debug.Fail("Unknown display style: " + this.DisplayStyleResolved );
                        return false;
                }
			}
		}

		internal UltraTreeDisplayStyle DisplayStyleResolved
		{
			get
			{
				// The explicit DisplayStyle is offered to the role as the default. The result is
				// never Default, so later switches on this value need only handle Standard and
				// WindowsVista.
				UltraTreeDisplayStyle displayStyle	= this.DisplayStyle;
				UltraTreeRole role					= this.ComponentRole as UltraTreeRole;

				// Resolve.
				object propertyValue = role.GetPropertyValue( UltraTreeApplicationStylingCustomProperty.DisplayStyle, displayStyle );
				if ( propertyValue is UltraTreeDisplayStyle )
				{
					displayStyle = (UltraTreeDisplayStyle)propertyValue;
			
					// The provider resolved so return the result.
					if ( displayStyle != UltraTreeDisplayStyle.Default )
						return displayStyle;
				}
				
				// No provider exists or provider returned default, so return standard.
				return UltraTreeDisplayStyle.Standard;
			}
		}

		internal bool DrawsFocusRectResolved
		{
			get
			{
				// An explicit True or False is kept. Default becomes False under WindowsVista and
				// True otherwise, before the role is asked.
				DefaultableBoolean drawsFocusRect = this.DrawsFocusRect;

				// We should set the default before querying the provider. The design guidelines state
				// that the drawsFocusRect is true for Standard and false for vista.
				//
				switch( drawsFocusRect )
				{
					case DefaultableBoolean.True:
						drawsFocusRect = DefaultableBoolean.True;
						break;
					case DefaultableBoolean.False:
						drawsFocusRect = DefaultableBoolean.False;
						break;
					default:
						switch(this.DisplayStyleResolved)
						{
							case UltraTreeDisplayStyle.WindowsVista:
								drawsFocusRect = DefaultableBoolean.False;
								break;
							case UltraTreeDisplayStyle.Standard:
							case UltraTreeDisplayStyle.Default:
							default:
								drawsFocusRect = DefaultableBoolean.True;
								break;
						}
						break;
				}
				UltraTreeRole role					= this.ComponentRole as UltraTreeRole;

				// Resolve.
				object propertyValue = role.GetPropertyValue( UltraTreeApplicationStylingCustomProperty.DrawsFocusRect, drawsFocusRect );
				// The role can override the value. Anything other than True or False from it
				// resolves to true.
				if ( propertyValue is DefaultableBoolean )
				{
					drawsFocusRect = (DefaultableBoolean)propertyValue;
			
					// The provider resolved so return the result.
					switch( drawsFocusRect )
					{
						case DefaultableBoolean.True:
							return true;
						case DefaultableBoolean.False:
							return false;
					}
				}
				
				// No provider exists or provider returned default, so return standard.
				return true;
			}
		}

		private System.Windows.Forms.Timer ExpansionIndicatorAnimationTimer
		{
			get
			{
				if ( this.expansionIndicatorAnimationTimer == null )
				{
					this.expansionIndicatorAnimationTimer = Utilities.CreateTimer();
					// The timer is created on first use. It ticks every 50 ms, which is about 20
					// frames per second.
					this.expansionIndicatorAnimationTimer.Interval = 50;
					this.expansionIndicatorAnimationTimer.Tick += new System.EventHandler( expansionIndicatorAnimationTimer_Tick );
				}

				return this.expansionIndicatorAnimationTimer;
			}
		}

		internal System.Drawing.Image ExpansionIndicatorImageCollapsedResolved
		{
			get
			{
				System.Drawing.Image imageDefault;

				if ( this.expansionIndicatorImageCollapsed != null )
				{
					imageDefault = this.expansionIndicatorImageCollapsed;
				}
				else
				{
					switch ( this.DisplayStyleResolved )
					{
						case UltraTreeDisplayStyle.Standard:
							imageDefault = null;
							break;
						
						case UltraTreeDisplayStyle.WindowsVista:
							imageDefault = this.GetCachedBitmap( CachedBitmapIndex.WindowsVistaExpansionIndicatorCollapsed );
							break;
						
						default:
							Debug.Fail ( "A display style must be specified through either the DesignerTheme or a ComponentRole." );
							imageDefault = null;
							break;
					}
				}

				UltraTreeRole role = this.ComponentRole as UltraTreeRole;
				object propertyValue = role.GetPropertyValue( UltraTreeApplicationStylingCustomProperty.ExpansionIndicatorImageCollapsed, imageDefault );
				// An Image from the role overrides the explicit or style default. Any other result
				// keeps the default, and under Standard that default is null.
				if ( propertyValue is System.Drawing.Image )
				{
					System.Drawing.Image imageResolved = (System.Drawing.Image)propertyValue;
					return imageResolved;
				}
				else if ( propertyValue == null && imageDefault == null )
				{
					return null;
				}

				return imageDefault;
			}
		}

		internal System.Drawing.Image ExpansionIndicatorImageExpandedResolved
		{
			get
			{
				System.Drawing.Image imageDefault;

				if ( this.expansionIndicatorImageExpanded != null )
				{
					imageDefault = this.expansionIndicatorImageExpanded;
				}
				else
				{
					switch ( this.DisplayStyleResolved )
					{
						case UltraTreeDisplayStyle.Standard:
							imageDefault = null;
							break;

						case UltraTreeDisplayStyle.WindowsVista:
							imageDefault = this.GetCachedBitmap( CachedBitmapIndex.WindowsVistaExpansionIndicatorExpanded );
							break;

						default:
							Debug.Fail ( "A display style must be specified through either the DesignerTheme or a ComponentRole." );
							imageDefault = null;
							break;
					}
				}

				UltraTreeRole role = this.ComponentRole as UltraTreeRole;
				object propertyValue = role.GetPropertyValue( UltraTreeApplicationStylingCustomProperty.ExpansionIndicatorImageExpanded, imageDefault );
				if ( propertyValue is System.Drawing.Image )
				{
					System.Drawing.Image imageResolved = (System.Drawing.Image)propertyValue;
					return imageResolved;
				}
				else if ( propertyValue == null && imageDefault == null )
				{
					return null;
				}

				return imageDefault;
			}
		}

		internal System.Drawing.Image ExpansionIndicatorImageCollapsedHotTrackedResolved
		{
			get
			{
				System.Drawing.Image imageDefault;

				if ( this.expansionIndicatorImageCollapsedHotTracked != null )
				{
					imageDefault = this.expansionIndicatorImageCollapsedHotTracked;
				}
				else
				{
					switch ( this.DisplayStyleResolved )
					{
						case UltraTreeDisplayStyle.Standard:
							imageDefault = null;
							break;

						case UltraTreeDisplayStyle.WindowsVista:
							imageDefault = this.GetCachedBitmap( CachedBitmapIndex.WindowsVistaExpansionIndicatorCollapsedHotTracked );
							break;

						default:
							Debug.Fail ( "A display style must be specified through either the DesignerTheme or a ComponentRole." );
							imageDefault = null;
							break;
					}
				}

				UltraTreeRole role = this.ComponentRole as UltraTreeRole;
				object propertyValue = role.GetPropertyValue( UltraTreeApplicationStylingCustomProperty.ExpansionIndicatorImageCollapsedHotTracked, imageDefault );
				if ( propertyValue is System.Drawing.Image )
				{
					System.Drawing.Image imageResolved = (System.Drawing.Image)propertyValue;
					return imageResolved;
				}
				else if ( propertyValue == null && imageDefault == null )
				{
					// If no hot-tracked image is set and the role gives none either, the plain
					// collapsed image is used. Hot-tracking then shows the same indicator.
					return this.ExpansionIndicatorImageCollapsedResolved;
				}

				return imageDefault;
			}
		}

		internal System.Drawing.Image ExpansionIndicatorImageExpandedHotTrackedResolved
		{
			get
			{
				System.Drawing.Image imageDefault;

				if ( this.expansionIndicatorImageExpandedHotTracked != null )
				{
					imageDefault = this.expansionIndicatorImageExpandedHotTracked;
				}
				else
				{
					switch ( this.DisplayStyleResolved )
					{
						case UltraTreeDisplayStyle.Standard:
							imageDefault = null;
							break;

						case UltraTreeDisplayStyle.WindowsVista:
							imageDefault = this.GetCachedBitmap( CachedBitmapIndex.WindowsVistaExpansionIndicatorExpandedHotTracked );
							break;

						default:
							Debug.Fail ( "A display style must be specified through either the DesignerTheme or a ComponentRole." );
							imageDefault = null;
							break;
					}
				}

				UltraTreeRole role = this.ComponentRole as UltraTreeRole;
				object propertyValue = role.GetPropertyValue( UltraTreeApplicationStylingCustomProperty.ExpansionIndicatorImageExpandedHotTracked, imageDefault );
				if ( propertyValue is System.Drawing.Image )
				{
					System.Drawing.Image imageResolved = (System.Drawing.Image)propertyValue;
					return imageResolved;
				}
				else if ( propertyValue == null && imageDefault == null )
				{
					// If no hot-tracked image is set and the role gives none either, the plain
					// expanded image is used.
					return this.ExpansionIndicatorImageExpandedResolved;
				}

				return imageDefault;
			}
		}

		internal int ExpansionIndicatorPaddingResolved
		{
			get
			{
				int paddingDefault;

				// Only a padding other than -1 counts as set. It is offered to the role rather
				// than returned directly.
				if ( this.ShouldSerializeExpansionIndicatorPadding() )
				{
					paddingDefault = this.ExpansionIndicatorPadding;
				}
				else
				{
					// Standard defaults to 5 and WindowsVista to 4. The role can still override
					// either value.
					switch ( this.DisplayStyleResolved )
					{
						case UltraTreeDisplayStyle.Standard:
							paddingDefault = 5;
							break;

						case UltraTreeDisplayStyle.WindowsVista:
							paddingDefault = 4;
							break;

						default:
							Debug.Fail ( "A display style must be specified through either the DesignerTheme or a ComponentRole." );
							paddingDefault = 5;
							break;
					}
				}

				UltraTreeRole role = this.ComponentRole as UltraTreeRole;
				object propertyValue = role.GetPropertyValue( UltraTreeApplicationStylingCustomProperty.ExpansionIndicatorPadding, paddingDefault );
				if ( propertyValue is int )
				{
					paddingDefault = (int)propertyValue;

					// -1 from the role means no padding was chosen, and the result falls back to
					// 5.
					if ( paddingDefault != -1 )
						return paddingDefault;
				}

				return 5;
			}
		}

		internal System.Drawing.Size ExpansionIndicatorSizeResolved
		{
			get
			{
				System.Drawing.Size sizeDefault;

				if ( this.ShouldSerializeExpansionIndicatorSize() )
				{
					sizeDefault = this.ExpansionIndicatorSize;
				}
				else
				{
					switch ( this.DisplayStyleResolved )
					{
						case UltraTreeDisplayStyle.Standard:
							sizeDefault = UltraTree.defaultExpansionIndicatorSizeStandard;
							break;

						case UltraTreeDisplayStyle.WindowsVista:
							sizeDefault = UltraTree.defaultExpansionIndicatorSizeWindowsVista;
							break;

						default:
							Debug.Fail ( "A display style must be specified through either the DesignerTheme or a ComponentRole." );
							sizeDefault = UltraTree.defaultExpansionIndicatorSizeStandard;
							break;
					}
				}

				UltraTreeRole role = this.ComponentRole as UltraTreeRole;
				object propertyValue = role.GetPropertyValue( UltraTreeApplicationStylingCustomProperty.ExpansionIndicatorSize, sizeDefault );
				if ( propertyValue is System.Drawing.Size )
				{
					System.Drawing.Size sizeResolved = (System.Drawing.Size)propertyValue;

					// A -1 width or height from the role keeps the default for that dimension.
					// Both dimensions are scaled by the horizontal dpi. For example, a role size
					// of (-1, 12) over a 16x16 default at 144 dpi gives 24x18.
					if ( sizeDefault != UltraTree.defaultExpansionIndicatorSize )
					{
						int width = sizeResolved.Width;
						if ( width == -1 )
							width = sizeDefault.Width;

						int height = sizeResolved.Height;
						if ( height == -1 )
							height = sizeDefault.Height;

						float logicalScreenDPIXWidth = DrawUtility.ScreenDpi.Width / (float)96;

						return new Size( (int)Math.Round((double)(width * logicalScreenDPIXWidth)), (int)Math.Round((double)(height * logicalScreenDPIXWidth)));
					}
				}

				// Reached when the role gives no Size. The Standard default is returned here
				// without dpi scaling.
				return UltraTree.defaultExpansionIndicatorSizeStandard;
			}
		}

		internal HideExpansionIndicators HideExpansionIndicatorsResolved
		{
			get
			{
				HideExpansionIndicators hideDefault;

				// The four concrete values are kept as set. Only Default is resolved from the
				// display style.
				switch ( this.HideExpansionIndicators )
				{
					case HideExpansionIndicators.Never:
					case HideExpansionIndicators.OnLostFocus:
					case HideExpansionIndicators.OnMouseLeave:
					case HideExpansionIndicators.OnLostFocusAndNotMouseOver:
						hideDefault = this.HideExpansionIndicators;
						break;

					default:
						switch ( this.DisplayStyleResolved )
						{
							case UltraTreeDisplayStyle.Standard:
								hideDefault = Infragistics.Win.UltraWinTree.HideExpansionIndicators.Never;
								break;

							case UltraTreeDisplayStyle.WindowsVista:
                                // With touch metrics enabled, WindowsVista keeps indicators shown.
                                // Otherwise they hide while the control lacks focus and the mouse
                                // is outside it.
                                if (this.AreTouchMetricsEnabled)
									hideDefault = Infragistics.Win.UltraWinTree.HideExpansionIndicators.Never;
								else
									hideDefault = Infragistics.Win.UltraWinTree.HideExpansionIndicators.OnLostFocusAndNotMouseOver;
								break;

							default:
								Debug.Fail ( "A display style must be specified through either the DesignerTheme or a ComponentRole." );
								hideDefault = Infragistics.Win.UltraWinTree.HideExpansionIndicators.Never;
								break;
						}
						break;
				}

				UltraTreeRole role = this.ComponentRole as UltraTreeRole;
				object propertyValue = role.GetPropertyValue( UltraTreeApplicationStylingCustomProperty.HideExpansionIndicators, hideDefault );
				// The role can override the value, but only one of the four concrete values is
				// accepted. Anything else resolves to Never.
				if ( propertyValue is HideExpansionIndicators )
				{
					hideDefault = (HideExpansionIndicators)propertyValue;

					switch ( hideDefault )
					{
						case HideExpansionIndicators.Never:
						case HideExpansionIndicators.OnLostFocus:
						case HideExpansionIndicators.OnMouseLeave:
						case HideExpansionIndicators.OnLostFocusAndNotMouseOver:
							return hideDefault;
					}
				}
				
				return HideExpansionIndicators.Never;
			}
		}

		private System.Windows.Forms.Timer HorizontalScrollAnimationTimer
		{
			get
			{
				if ( this.horizontalScrollAnimationTimer == null )
				{
					this.horizontalScrollAnimationTimer = Utilities.CreateTimer();
					// The timer is created on first use. It ticks every 30 ms, which is about 33
					// steps per second.
					this.horizontalScrollAnimationTimer.Interval = 30;
					this.horizontalScrollAnimationTimer.Tick += new System.EventHandler( horizontalScrollAnimationTimer_Tick );
				}

				return this.horizontalScrollAnimationTimer;
			}
		}

		private bool IsMouseOverControl
		{
			get
			{
				return this.isMouseOverControl;
			}
			set
			{
				if ( value != this.isMouseOverControl )
				{
					// Indicators are refreshed only on an actual change. HideExpansionIndicators
					// modes that depend on mouse-over read this flag.
					this.isMouseOverControl = value;

					this.RefreshExpansionIndicators();
				}
			}
		}

		private bool IsToolTipElement( Infragistics.Win.UIElement element )
		{
			// Under WindowsVista the whole selectable area of a node shows the tooltip. Under
			// Standard only the text element does.
			switch ( this.DisplayStyleResolved )
			{
				case UltraTreeDisplayStyle.Standard:
					return ( element is NodeTextUIElement
						|| element is Infragistics.Win.EmbeddableUIElementBase );

				case UltraTreeDisplayStyle.WindowsVista:
					return ( element is NodeSelectableAreaUIElement
						|| element is Infragistics.Win.EmbeddableUIElementBase );
				
				default:
				{
					Debug.Fail ( "Unknown UltraTreeDisplayStyle." );
					return ( element is NodeTextUIElement
						|| element is Infragistics.Win.EmbeddableUIElementBase );
				}
			}
		}

        private Scrollbar ScrollableResolved
        {
            get
            {
                switch ( this.Scrollable )
                {
                    case Scrollbar.Show:
                    case Scrollbar.Hide:
                    case Scrollbar.ShowIfNeeded:
                    case Scrollbar.ShowVertical:
                    case Scrollbar.ShowVerticalIfNeeded:
                        return this.Scrollable;

                    // Default resolves to vertical-only under WindowsVista with the Standard view
                    // style, which is the same case where AutoScrollHorizontalResolved defaults to
                    // true. Every other case resolves to ShowIfNeeded.
                    case Scrollbar.Default:
                        switch ( this.DisplayStyleResolved )
                        {
                            case UltraTreeDisplayStyle.WindowsVista:
                                switch ( this.ViewStyleResolved )
                                {
                                    case ViewStyle.OutlookExpress:
                                    case ViewStyle.Grid:
                                    case ViewStyle.FreeForm:
                                        return Scrollbar.ShowIfNeeded;

                                    case ViewStyle.Standard:
                                        return Scrollbar.ShowVerticalIfNeeded;
                                    
                                    default:
                                        return Scrollbar.ShowIfNeeded;
                                }
                            
                            default:
                                return Scrollbar.ShowIfNeeded;                            
                        }

                    default:
                        Debug.Fail("Unknown scrollbar style: " + this.Scrollable );
                        return Scrollbar.ShowIfNeeded;                            
                }
            }
        }
    }
}
