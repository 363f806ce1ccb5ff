using System;
using System.Drawing;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.Serialization;
using Infragistics.Shared;
using Infragistics.Win.UltraWinTree;
using Infragistics.Win;
using System.ComponentModel.Design.Serialization;

namespace Infragistics.Win.UltraWinTree
{
	public partial class UltraTreeNode : KeyedSubObjectBase, ISerializable, ICloneable, IComparable, ISelectableItem, IDeserializationCallback
	{
		#region Methods

		/// <summary>
		/// Obsolete - use Bounds property instead.
		/// </summary>
		/// <param name="height">height in pixels</param>
		/// <param name="width">width in pixels</param>
		[EditorBrowsable(EditorBrowsableState.Never)]
		[Obsolete("Use Bounds property instead.")]
		public void CalcItemSize(out int height, out int width)
		{
			this.CalcItemSizeInternal(out height, out width);
		}

		/// <summary>
		/// The size is cached per node and recomputed only when the control's MetricsVersion
		/// differs from the stamp stored here. Recomputation dereferences owningControl throughout.
		/// </summary>
		private void CalcItemSizeInternal(out int height, out int width)
		{
			height = width = 0;

			// With no owning control, the last cached size is returned unchanged.
			if (this.owningControl == null || this.owningControl.MetricsVersion == this.metricsVersion)
			{
				height = this.size.Height;
				width = this.size.Width;
				return;
			}

			UIElementBorderStyle nodeBorderStyle = this.BorderStyleNodeResolved;

			// because we have to include the border width in the
			// calculation, get the border widths now...
			UIElementBorderWidths borderWidths = DrawUtility.CalculateBorderWidths(nodeBorderStyle, System.Windows.Forms.Border3DSide.All);

			// add borders to height
			height = height + borderWidths.Top + borderWidths.Bottom;

			if (this.ShowColumnsResolved)
			{
				// Only calculate the height... the width will be the total of the columns
				UltraTreeColumnSet columnSet = this.DisplayColumnSetResolved;
				// In column mode the height is border plus preferred height, and the width is
				// preferred width plus side borders plus indentation. This path returns before the
				// touch-mode adjustment and the minimum-size clamp below.
				Size nodeSize = columnSet.LayoutManager.PreferredNodeSize;
				width = nodeSize.Width;

				// add left and right borders
				width = width + borderWidths.Left + borderWidths.Right;
				height = height + nodeSize.Height;

				// Added indentation child elements
				//
				width += this.Indentation;

				this.size = new Size(width, height);
				this.metricsVersion = this.owningControl.MetricsVersion;
				return;
			}

			GlyphType glyphType = this.IsStyleOptionButton ? GlyphType.OptionOff : GlyphType.CheckBoxUnChecked;

			UltraTree tree = this.Control;
			Size glyphSize;
			if (null != tree)
				glyphSize = UIElementDrawParams.GetGlyphSize(glyphType, null, null, tree.UIElement);
			else
				glyphSize = GlyphInfoBase.DefaultGlyphSize;

			// Added support for touch-enabled mode. Need to do it for all UI elements including border widths, 
			// padding, indentations, etc...
			// 
			glyphSize = owningControl.AdjustForTouchMode( glyphSize );

			// add size of the editor
			if (this.UseEditorResolved == false && this.IsEditing && this.owningControl != null && this.owningControl.LabelEditNode.Active)
			{
				height = this.owningControl.LabelEditNode.Height;
				width = this.owningControl.LabelEditNode.Width;
				if (this.IsStyleCheckBox || this.IsTriStateCheckBox || this.IsStyleOptionButton)
				{
					if (Text.Length < 2)
						width = width + (glyphSize.Width + 3);
				}
			}

			// Paired with ReleaseCachedGraphics below; nothing between the two may return early.
			Graphics gr = TreeUtils.GetCachedGraphics(this.owningControl);

			// get fonts resolved
			// 
			AppearanceData appData		= new AppearanceData();
			AppearancePropFlags flags	= AppearancePropFlags.FontData;
			
			bool isEditing = this.IsEditing;
			EmbeddableEditorBase editorResolved = this.EditorResolved;
			// The label-edit appearance is used only while editing with a resolved editor;
			// otherwise the state-based appearance is used.
			if (isEditing && editorResolved != null)
				this.ResolveLabelEditAppearance(ref appData, ref flags);
			else
				this.ResolveAppearance( ref appData, ref flags, this.IsHotTracking, this.IsActive, this.Selected, this.Expanded );
			
			Font currentFont = this.owningControl.Font;
			// Only a font created from the appearance is disposed; the control's own font is never
			// disposed here.
			Font temporaryFont = null;
			if (appData.HasFontData)
			{
				temporaryFont = appData.CreateFont(currentFont);
				if (temporaryFont != null)
					currentFont = temporaryFont;
			}

			//get the multiline characteristics of the node text
			this.multilineCached = this.MultilineResolved;

			// Width is accumulated from zero, left to right: glyph, image, glyph padding, left
			// images, indent, left border, then text. For example, glyph 13 gives 16, image 16
			// adds 19 for 35, indent 19 gives 54, and border 1 gives 55 as the text offset.
			width = 0;

			// get checkbox/optionbutton size
			if (this.IsStyleCheckBox || this.ReserveCheckBoxSpaceResolved || this.IsStyleOptionButton)
			{
				// A 3-pixel gap follows the glyph, and the glyph height also gets 3 extra pixels.
				width = width + (glyphSize.Width + 3);
				height = glyphSize.Height + 3;
			}

			this.imageHeight = 0;
			this.imageWidth = 0;
			// The ImageList size is used only when the image comes from that list; otherwise the
			// resolved image size applies.
			if (this.owningControl.ImageList != null && this.isImageFromImageList)
			{
				this.imageHeight = this.owningControl.ImageList.ImageSize.Height;
				this.imageWidth = this.owningControl.ImageList.ImageSize.Width;
			}
			else
			{
				Size imageSize = this.ImageSizeResolved;
				this.imageHeight = imageSize.Height;
				this.imageWidth = imageSize.Width;
			}

			// only include the image dimensions if
			// the image exists or if it has been
			// specified to reserve space.
			//
			if (this.imageWidth > 0)
				width = width + this.imageWidth + 3;

			// 
			// Take into account the space in the glyph, but how would
			// it effect the heigh of the row?
			// 
			if ( NodeStyle.Standard != this.NodeStyleResolved )
				width = width + this.GlyphPaddingResolved;

			height = System.Math.Max(height, this.imageHeight);

			// Add width for Left Images
			if (this.HasLeftImages)
				width = width + (this.owningControl.LeftImagesSize.Width + this.owningControl.ImagePadding) * this.LeftImages.Count;

			// add indent for sublevels
			if (!this.IsRootLevelNode || this.owningControl.ShouldIndentRootLevel)
				width = width + this.owningControl.IndentResolved;
			
			width = width + borderWidths.Left;

			// Records the x offset where the text starts, including the left border.
			// CalculateLabelSize reads it while editing to place the label on screen, so it must
			// be set before that call.
			this.textOffset = width;
			// add width for the text
			Size textSize = this.CalculateLabelSize(gr, currentFont, this.TextToRender, this.multilineCached,
				editorResolved != null, 0, 0, true);

			//unconstrained text size is needed when testing for text clipping
			//in the unconstrained case we will call CalcLabelSize which will set this size
			//so set it to an empty now so we can be sure that is is the correct size
			this.textWidth = textSize.Width;
			// Cleared so a stale unconstrained size is never reused; it is filled in by a later
			// unconstrained measurement.
			this.unconstrainedTextSize = Size.Empty;
			
			height = System.Math.Max(height, textSize.Height);
			width = width + textSize.Width;

			// dispose the font if we created one
			//
			if (temporaryFont != null)
				temporaryFont.Dispose();

			// release the cached graphics object
			//
			TreeUtils.ReleaseCachedGraphics(this.owningControl, gr);


			// Add height for Left Images and height and width for Right Images
			if (HasLeftImages)
			{
				Size imageSize = owningControl.LeftImagesSize;
				if (imageSize.Height > height)
					height = owningControl.LeftImagesSize.Height;
			}

			if (HasRightImages)
			{
				Size imageSize = owningControl.RightImagesSize;
				if (imageSize.Height > height)
					height = owningControl.RightImagesSize.Height;

				// Each right image adds its width plus padding; for example, two 16-pixel images
				// with padding 2 add 36.
				width = width + (owningControl.RightImagesSize.Width + owningControl.ImagePadding) * this.RightImages.Count;
			}

			// add right border
			width = width + borderWidths.Right;

			// add top & bottom borders
			height = height + borderWidths.Top + borderWidths.Bottom;

			this.metricsVersion = this.owningControl.MetricsVersion;

			// Make sure that the node height is atleast as high as the glyph height.
			//
			if (height < this.owningControl.ExpansionIndicatorSizeResolved.Height)
				height = this.owningControl.ExpansionIndicatorSizeResolved.Height;

			// We should never make a node's size that is less than the minimum size
			width = System.Math.Max(MINIMUM_SIZE.Width, width);
			// The minimum size is applied before the touch-mode adjustment, so the final size can
			// exceed MINIMUM_SIZE.
			height = System.Math.Max(MINIMUM_SIZE.Height, height);
			this.size = new Size(width, height);

			// Added support for touch-enabled mode. Need to do it for all UI elements including border widths, 
			// padding, indentations, etc...
			// 
			this.size = owningControl.AdjustForTouchMode( this.size );
		}

		/// <summary>
		/// A maxWidth or maxHeight of 0 means no limit. Both are ignored unless constrained, in
		/// which case the smaller nonzero of the node's resolved maximum and the argument wins. For
		/// example, 200 and 150 give 150, and 0 and 150 give 150.
		/// </summary>
		internal System.Drawing.Size CalculateLabelSize(Graphics gr, Font font, string text, bool multiline, bool addExtraSpaceWhileEditing, int maxWidth, int maxHeight, bool constrained)
		{			
			int maxLabelHeightResolved = 0;
			int maxLabelWidthResolved = 0;
			
			if (constrained)
			{
				maxLabelHeightResolved = this.MaxLabelHeightResolved;
				maxLabelWidthResolved = this.MaxLabelWidthResolved;
				if (maxLabelWidthResolved == 0)
					maxLabelWidthResolved = maxWidth;
				else if (maxWidth > 0)
					maxLabelWidthResolved = Math.Min(maxLabelWidthResolved, maxWidth);

				if (maxLabelHeightResolved == 0)
					maxLabelHeightResolved = maxHeight;
				else if (maxHeight > 0)
					maxLabelHeightResolved = Math.Min(maxLabelHeightResolved, maxHeight);
			}

			Size sz;

			string extraText = null;

			if (this.IsEditing)
			{
				if (this.owningControl != null)
				{
					Rectangle viewableArea = this.owningControl.ViewableArea;

					// The left edge is in client coordinates and clamped to the viewable area. For
					// example, OverallLeft 40, scroll 10, viewable left 2 and textOffset 30 give
					// 62; with viewable right 300 the label width is capped at 238.
					int left = this.OverallLeft - this.owningControl.GetScrollPosition(ScrollBarType.horizontal);
					left += viewableArea.Left + this.textOffset;
					left = Math.Max(left, viewableArea.Left);

					if (maxLabelWidthResolved < 1 || maxLabelWidthResolved > viewableArea.Right - left)
						maxLabelWidthResolved = viewableArea.Right - left;
				}

				if (addExtraSpaceWhileEditing)
				{
					// "Wj" is sample text that leaves room for typing. In multiline mode it is
					// appended to the text itself and extraText is cleared, so it is not measured
					// a second time below. In single-line mode it is measured separately and its
					// width is added.
					extraText = "Wj";
					if (this.multilineCached)
					{
						if (text == null || text.Length == 0)
							text = extraText; 
						else 
							text += extraText;
						extraText = null;
					}
				}
			}

			EmbeddableEditorBase editor = this.EditorResolved;

			if (editor != null)
			{
				sz = editor.GetSize(this.owningControl.EditorOwner, this, false, true, this.IsEditing, maxLabelWidthResolved);
			}
			else
			{
				GdiDrawStringFlags gdiFlags = DrawUtility.GetGdiDrawStringFlags(this.owningControl);
				// Right-to-left text is measured right-aligned and without end-of-string clipping.
				if ((this.owningControl != null) && (this.owningControl.RightToLeft == System.Windows.Forms.RightToLeft.Yes))
				{
					gdiFlags |= GdiDrawStringFlags.RightAlign;
					gdiFlags &= ~GdiDrawStringFlags.ClipAtEndOfString;
				}
                // Empty or null text measures as MINIMUM_SIZE rather than zero.
                if ( text == null || text.Length == 0 )
                    sz = UltraTreeNode.MINIMUM_SIZE;
                else if ( maxLabelWidthResolved > 0 && this.multilineCached )
                    sz = Size.Ceiling(DrawUtility.MeasureString(gr, text, font, maxLabelWidthResolved, gdiFlags));
                else
                    sz = Size.Ceiling(DrawUtility.MeasureString(gr, text, font, gdiFlags));

				// Added support for touch-enabled mode. Need to do it for all UI elements including border widths, 
				// padding, indentations, etc...
				// 
				UltraTree treeCtrl = this.owningControl;
				if ( null != treeCtrl )
					sz = treeCtrl.AdjustForTouchMode( sz );
            }
       
			// Add a little extra width for bold fonts so the text doesn't get clipped off.
			//
			if ( null != font && font.Bold )
				sz = new Size( sz.Width + 2, sz.Height );
			
			if (constrained)
			{
				// While editing, the first measured size is kept, so growth from typing does not
				// replace the constrained size recorded before the edit began.
				if (!this.IsEditing || this.constrainedTextSize.IsEmpty)
					this.constrainedTextSize = sz;
			}

			if (this.IsEditing)
			{
				if (addExtraSpaceWhileEditing)
				{
					if (editor == null || editor is EditorWithText)
					{
						if (extraText != null)
						{
							Size fontSize = Size.Ceiling(DrawUtility.MeasureString(gr, extraText, font, DrawUtility.GetGdiDrawStringFlags(this.owningControl)));
							sz.Width += fontSize.Width;

							sz.Height = Math.Max(sz.Height, fontSize.Height);
						}
					}

					// if we are in multiline mode they are a new node, 
					// have been in edit before, we need to make the size bigger
					if (this.multilineCached && editor == null)
					{
						if (this.textRectangle.IsEmpty || extraText == null)
							sz.Height += 4;
					}
				}
			}

			// Only plain-text measurement is clamped here, because the editor already received the
			// width limit. The 2 pixels added while editing come after the clamp, so the result
			// can exceed the maximum by 2.
			if (maxLabelWidthResolved > 0)
			{
				if (editor == null)
					sz.Width = Math.Min(sz.Width, maxLabelWidthResolved);
				if (this.IsEditing)
				{
					if (addExtraSpaceWhileEditing)
						sz.Width += 2;
				}
			}

			if (maxLabelHeightResolved > 0)
				sz.Height = Math.Min(sz.Height, maxLabelHeightResolved);

			return sz;
		}

		/// <summary>
		/// Returns a boolean reflecting whether space should be reserved for the check box if there is no check box and therefore no checkbox.
		/// </summary>
        
		[Browsable(false)]
		[LocalizedCategory("LC_Data")]
		[LocalizedDescription("LD_UltraTreeNode_P_ReserveCheckBoxSpaceResolved")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool	ReserveCheckBoxSpaceResolved
		{
			get
			{
				// Precedence is the node's own override, then the nodes collection override, then
				// the per-level override, then the control. The first one explicitly set wins.
				// With no control the result is false.
				if ( this.HasOverride && this.overrideObj.ShouldSerializeReserveCheckBoxSpace( ) )
					return DefaultableBoolean.True == this.overrideObj.ReserveCheckBoxSpace ? true : false;

				Override nodesOverride = this.GetNodesOverride( );
				if ( null != nodesOverride && nodesOverride.ShouldSerializeReserveCheckBoxSpace( ) )
					return DefaultableBoolean.True == nodesOverride.ReserveCheckBoxSpace ? true : false;
				
				if (null != this.owningControl && this.owningControl.HasNodeLevelOverride(this.level) && this.owningControl.NodeLevelOverrides[this.level].ShouldSerializeReserveCheckBoxSpace())
					return DefaultableBoolean.True == owningControl.NodeLevelOverrides[this.level].ReserveCheckBoxSpace ? true : false;

				return null != this.owningControl && this.owningControl.ReserveCheckBoxSpaceResolved;
			}
		}

		/// <summary>
		/// Returns a boolean reflecting whether space should be reserved for the node image if there is no image and therefore no node image.
		/// </summary>
        
		[Browsable(false)]
		[LocalizedCategory("LC_Data")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[LocalizedDescription("LD_UltraTreeNode_P_ReserveImageSpaceResolved")]
		public bool	ReserveImageSpaceResolved
		{
			get
			{
				// Uses the same precedence as ReserveCheckBoxSpaceResolved: node override, nodes
				// collection override, level override, then control.
				if ( this.HasOverride && this.overrideObj.ShouldSerializeReserveImageSpace( ) )
					return DefaultableBoolean.True == this.overrideObj.ReserveImageSpace ? true : false;

				Override nodesOverride = this.GetNodesOverride( );
				if ( null != nodesOverride && nodesOverride.ShouldSerializeReserveImageSpace( ) )
					return DefaultableBoolean.True == nodesOverride.ReserveImageSpace ? true : false;

				if (null != this.owningControl && owningControl.HasNodeLevelOverride(this.level) && this.owningControl.NodeLevelOverrides[this.level].ShouldSerializeReserveImageSpace())
					return DefaultableBoolean.True == owningControl.NodeLevelOverrides[this.level].ReserveImageSpace ? true : false;

				return null != this.owningControl && this.owningControl.ReserveImageSpaceResolved;
			}
		}

		/// <summary>
		/// Returns the nodes full path name.
		/// </summary>
        
		[Browsable(false)]
		[LocalizedCategory("LC_Data")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[LocalizedDescription("LD_UltraTreeNode_P_FullPath")]
		public string FullPath
		{
			get
			{
				return this.GetFullPathName();
			}
		}

		/// <summary>
		/// Returns the nodes handle.
		/// </summary>
        
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[LocalizedDescription("LD_UltraTreeNode_P_Handle")]
		[LocalizedCategory("LC_Data")]
		public IntPtr Handle
		{
			get
			{
				// The handle is assigned lazily on first read and then kept. It stays zero while
				// the node has no owning control.
				if (this.handle == IntPtr.Zero && this.owningControl != null)
					this.handle = (IntPtr)this.owningControl.NextHandle;

				return this.handle;
			}
		}

		/// <summary>
		/// Returns true if the node is currently being edited.
		/// </summary>
        
		[Browsable(false)]
		[LocalizedDescription("LD_UltraTreeNode_P_IsEditing")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[LocalizedCategory("LC_Data")]
		public bool IsEditing
		{
			get
			{
				return this.editing;
			}
		}

		/// <summary>
		/// Returns true if the node is expanded.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool Expanded
		{
			get
			{
				return this.expanded;
			}
			set
			{
				// internalExpand runs only when the value actually changes.
				if (value != this.expanded)
					this.internalExpand(value);
			}
		}

		/// <summary>
		/// Returns true if the node is in "HotTracking" mode.
		/// </summary>
        
		[Browsable(false)]
		[LocalizedCategory("LC_Data")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[LocalizedDescription("LD_UltraTreeNode_P_IsHotTracking")]
		public bool IsHotTracking
		{
			get 
			{ 
				if (null != this.owningControl && this.owningControl.HotTrackingNode == this)
					return true;

				return false;
			}
		}


		/// <summary>
		/// Determines whether the node is visible or not.
		/// </summary>
		/// <remarks>
		/// <p class="body">Set the Visible property to true to specify that the node is visible, or set it to false to specify that the node is hidden.</p>
		/// </remarks>
        
		[LocalizedCategory("LC_Appearance")]
		[LocalizedDescription("LD_UltraTreeNode_P_Visible")]
		public virtual bool Visible
		{
			get
			{
				return this.visible;
			}
			set
			{
				if (value != this.visible)
				{
					// set the value
					//
					this.visible = value;

					// Set the dirty flags before we do anything else so if there is
					// an exception none of the code below gets executed.
					//
					int topNodeVisibleIndex = -1;
					if (null != this.owningControl && !this.owningControl.IsUpdating)
					{
						VisibleNodesManager manager = this.owningControl.VisibleNodesManager;

						bool isDirty = manager.IsDirty;

						// Only if the control is not being edited through the property inspector because
						// in that case we don't want to dirty the visible nodes.
						//
						if (!this.owningControl.IsOnNodePropertyEditor)
						{  
							// The top node's visible index is captured before the visible state
							// change is processed, so VerifyTopNode can compare against the old
							// position.
							if (null != this.owningControl.TopNode)
								topNodeVisibleIndex = this.owningControl.TopNode.VisibleIndex;
						
							// if we were previously clean and this is the second or after this string
							// of calls to be generating a dirty condition then we may have gotten away
							// with processing these changes in a more optimized fashion. Otherwise,
							// dirty the control and let the changes be picked up during TreeChanged
							//
							bool okToOptimize = isDirty && !manager.IsDirty;
							if ( !okToOptimize )
							{
								bool skipDirty = manager.ProcessVisibleStateChanged(this, this.visible);

								if (!skipDirty)
									// We can't dirty the control yet. We must dirty just the visible manager. If we set the
									// Dirty property of the owning control, then it most likely will have to call 
									// VerifyPendingSyncIndex, which will cause the ensureVisibleIndex to be verified 
									// against the old VisibleNodesArray, not the new one we need.
									manager.IsDirty = true;
							}

							// Change the ActiveNode as well if this node was the active node.
							//
							if (this.owningControl.ActiveNode == this)
							{
								// Activation moves to the next visible node, else the previous
								// one, else null when no other visible node exists.
								UltraTreeNode newActiveNode = this.NextVisibleNode;

								if (null == newActiveNode)
									newActiveNode = this.PrevVisibleNode;

								this.owningControl.SetActiveNode(newActiveNode);
							}

							manager.VerifyTopNode( topNodeVisibleIndex );
						}

						
					}

					// notify the control
					//
					this.NotifyPropChange(PropertyIds.Visible, null);
				}
			}
		}

		/// <summary>
		/// Called by the Visual Studio .NET Windows Form Designer during serialization to determine if a serializer should serialize the value of the Visible property.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public virtual bool ShouldSerializeVisible()
		{
			// Only false is serialized, because true is the default.
			return this.visible == false;
		}

		/// <summary>
		/// Reset's the Visible property of the UltraTreeNode to its default value (true).
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetVisible()
		{
			this.Visible = true;
		}

		/// <summary>
		/// Returns true if the node is visible and the in the viewable area of the tree.
		/// </summary>
        
		[Browsable(false)]
		[LocalizedCategory("LC_Data")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[LocalizedDescription("LD_UltraTreeNode_P_IsInView")]
		public bool IsInView
		{
			get
			{
				if (this.owningControl == null)
					return false;

				if (this.owningControl == null || this.owningControl.HasPainted == false)
					return false;

				if (this.VisibleResolved )
				{
					// Both the top and the bottom must lie inside the viewable area, so a partly
					// visible node returns false. Horizontal position is not checked.
					if (this.Bounds.Top >= this.owningControl.ViewableArea.Top &&
						this.Bounds.Bottom <= this.owningControl.ViewableArea.Bottom)
						return true;
				}

				return false;
			}
		}
      
		#region InitializeFrom
      
		/// <summary>
		/// Initializes the node from another node 
		/// </summary>
		/// <param name="source"></param>
		protected internal virtual void InitializeFrom( UltraTreeNode source )
		{
			// Copy text and size so we don't need to re-calculate them.
			// 
			this.size			= source.Size;

			this.CheckedState	= source.CheckedState;
			this.Enabled		= source.Enabled;
			this.Key			= source.Key;
			this.Tag			= source.Tag;
			this.DataKey		= source.DataKey;
			this.Text			= source.Text;

			// clone the images, only create the object
			// if it was actually set in the other node
			//
			if( source.HasLeftImages )
				this.LeftImages.CloneFrom(source.LeftImages);
			else
				this.leftImages = null;
			
			this.LeftImagesAlignment = source.LeftImagesAlignment;

			// clone the images, only create the object
			// if it was actually set in the other node
			//
			if( source.HasRightImages )
				this.RightImages.CloneFrom(source.RightImages);
			else
				this.rightImages = null;
			
			this.RightImagesAlignment = source.RightImagesAlignment;
			// This being a clone it't level should be the same as the one being 
			// cloned. This will avoid having to figure out the level during
			// each draw operation downstream.
			//
			this.level = source.Level;

			// clone the override object
			//
			if( source.HasOverride)
				this.Override.CloneFrom(source.Override);
			else
				this.overrideObj = null;

			// clone the visible property
			//
			this.visible = source.Visible;

			// now clone all the values in the Cells collection
			//
			if( null != source.cellValues )
			{
				// Only copy over the values of the data columns that are
				// set in the node being cloned.
				//
				TreeColumnsCollection columns = source.DataColumns;

				if( null != columns )
				{
					// Cell values are keyed by column Key. Null values are skipped, and for a
					// duplicate key the first value is kept.
					clonedCellValues = new Dictionary<string, object>( columns.Count );

					foreach ( UltraTreeNodeColumn col in columns )
					{
						object val = source.cellValues[col];
						if ( null != val && !clonedCellValues.ContainsKey( col.Key ) )
							clonedCellValues.Add( col.Key, val );
					}
				}
			}

			// clone recursivelyu
			//
			if( source.HasNodes )
				Nodes.CloneFrom(source.Nodes);
		}

		#endregion InitializeFrom
		#endregion Methods

		#region Properties

		#region Layout Properties

		internal int OverallLeft
		{
			get
			{
				if( null == this.owningControl )
					return 0;

				if( this.owningControl.IsViewStyleOutlookExpress )
					return 0;

				// For example, indent 19 at level 2 gives 38, or 19 when root nodes are not
				// indented. Level 0 is always 0.
				int left = this.level * this.owningControl.IndentResolved;
				if( !this.owningControl.ShouldIndentRootLevel && this.level >= 1 )
					left -= this.owningControl.IndentResolved;

				return left;
			}
		}

		internal int OverallTop
		{
			get
			{
				if( null != this.owningControl )
					return this.owningControl.GetOverallTop(this);

				return 0;
			}
		}

		/// <summary>
		/// Returns the resolved height of the node.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[LocalizedCategory("LC_Data")]
		[Browsable(false)]
		[LocalizedDescription("LD_UltraTreeNode_P_ItemHeightResolved")]
		public int ItemHeightResolved
		{
			get
			{
				// Uses the same override precedence, ending with the control's value. A value of
				// -1 from the control falls back to this node's calculated height.
				if ( this.HasOverride && this.overrideObj.ShouldSerializeItemHeight( ) )
					return this.overrideObj.ItemHeight;

				Override nodesOverride = this.GetNodesOverride( );
				if ( null != nodesOverride && nodesOverride.ShouldSerializeItemHeight( ) )
					return nodesOverride.ItemHeight;

				if (null != this.owningControl && this.owningControl.HasNodeLevelOverride(this.level) && this.owningControl.NodeLevelOverrides[this.level].ShouldSerializeItemHeight())
					return this.owningControl.NodeLevelOverrides[this.level].ItemHeight;

				int itemHeight = -1;
				if (null != this.owningControl)
					itemHeight = this.owningControl.ItemHeightResolved;

				if (itemHeight == -1)
					itemHeight = this.Size.Height;

				return itemHeight;
			}
		}

		internal int Indentation
		{
			get
			{
				// Root nodes get no indent unless the control indents the root level; the
				// OutlookExpress view style never indents.
				int indent = 0;
				if (!this.IsRootLevelNode || (null != this.owningControl && this.owningControl.ShouldIndentRootLevel))
				{
					if (null != this.owningControl && !this.owningControl.IsViewStyleOutlookExpress)
						indent = this.owningControl.IndentResolved;
				}

				return indent;
			}
		}

		#endregion Layout Properties

		#region VisibleNode Properties

		/// <summary>
		/// Returns a reference to the next visible node that follows this node in the tree.
		/// </summary>
		/// <remarks>
		/// <p class="body">Use the NextVisibleNode property of this node to learn about the node that follows it in the tree.</p>
		/// <p class="body">If the node is the last visible node in the tree then NextVisibleNode will return a null reference (Nothing in Visual Basic).</p>
		/// </remarks>
        
		[LocalizedCategory("LC_Data")]
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[LocalizedDescription("LD_UltraTreeNode_P_NextVisibleNode")]
		public UltraTreeNode NextVisibleNode
		{
			get
			{
				return GetNextVisibleNode( true );
			}
		}

		#endregion VisibleNode Properties

		/// <summary>
		/// Returns a reference to the parent node of this node. This property will return a null reference (Nothing in Visual Basic) if there is no parent node.
		/// </summary>
        
		[LocalizedCategory("LC_Data")]
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[LocalizedDescription("LD_UltraTreeNode_P_Parent")]
		public UltraTreeNode Parent
		{
			get
			{
				return this.parent;
			}
		}

		internal void SetParent(UltraTreeNode node)
		{
			this.parent = node;
		}

		/// <summary>
		/// Returns a reference to the parent node's nodes collection of this node. This property will return the root nodes collection if the node is at the root level.
		/// </summary>
		[LocalizedCategory("LC_Data")]
		[Browsable(false)]
		[LocalizedDescription("LD_UltraTreeNode_P_ParentNodesCollection")]
		public TreeNodesCollection ParentNodesCollection
		{
			get
			{
				// Root-level nodes return the control's Nodes collection, or null when there is no
				// control.
				if( null != this.Parent )
					return this.Parent.Nodes;
				else
					return null != this.owningControl ? this.owningControl.Nodes : null;
			}
		}

		/// <summary>
		/// Returns a reference to the previous visible node that preceeded this node in the tree.
		/// </summary>
		/// <remarks>
		/// <p class="body">Note that this property returns the previous node taking into account only the nodes that are currently visible (expanded). Use the <see cref="UltraTreeNode.PrevNode"/> property to get the node that preceded this one, regardless of whether it is currently expanded or not.</p>
		/// <p class="body">The PrevVisibleNode property can be set or returned at run-time. Use the PrevVisibleNode property of this node to learn about the node that is currently visible and preceeds this node in the tree.</p>
		/// <p class="body">If the node is the first visible node in the tree then PrevVisibleNode will return a null reference (Nothing in Visual Basic).</p>
		/// </remarks>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[LocalizedDescription("LD_UltraTreeNode_P_PrevVisibleNode")]
		[LocalizedCategory("LC_Data")]
		[Browsable(false)]
		public UltraTreeNode PrevVisibleNode
		{
			get
			{
				return GetPrevVisibleNode( true );
			}
		}




		#region Override

		/// <summary>
		/// A reference to the node's Override object
		/// </summary>
        
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		[LocalizedCategory("LC_Data")]
		[LocalizedDescription("LD_UltraTreeNode_P_Override")]
		public Override Override
		{
			get
			{
				if( null == this.overrideObj )
				{
					// Reading Override always allocates one, so use HasOverride to test for an
					// override without creating it.
					this.overrideObj = new Override(owningControl);
					this.overrideObj.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}
			
				return this.overrideObj;
			}
			set
			{
				// The handler is moved from the old override to the new one so that changes on a
				// replaced override no longer notify this node.
				if( this.overrideObj != value )
				{
					// first, unhockup the event if we already have 
					// a reference to an override
					//
					if( this.overrideObj != null )
						this.overrideObj.SubObjectPropChanged -= this.SubObjectPropChangeHandler;

					this.overrideObj = value;

					// after we hookup the event, if the override is
					// not null
					//
					if( this.overrideObj != null )
						this.overrideObj.SubObjectPropChanged += this.SubObjectPropChangeHandler;

					NotifyPropChange( PropertyIds.Override, null ); 
				}
			}
		}
        
		/// <summary>
		/// Returns true if the node has an instance of a Override object.
		/// </summary>
        
		[LocalizedCategory("LC_Data")]
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[LocalizedDescription("LD_UltraTreeNode_P_HasOverride")]
		public bool HasOverride
		{
			get { return ( null != this.overrideObj ); }
		}
		
		protected bool ShouldSerializeOverride()
		{
			// Serialized only when an override exists and has something set.
			return this.HasOverride && this.overrideObj.ShouldSerialize();
		}

		/// <summary>
		/// Called by the Visual Studio .NET Windows Form Designer to reset this subobject
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetOverride()
		{
			if (this.HasOverride)
			{
				this.overrideObj.Reset();
			}
		}

		#endregion Override

		#endregion Properties

		#region Support Methods

		//GetFullPathName
		internal string GetFullPathName()
		{
			//build up nodes path recursively
			//
			string path			= "";
			
			// Walks from the parent up to the root, prepending each ancestor's text. For example,
			// root "A", child "B" and this node "C" give "A\B\C" with the default separator. A
			// root node returns just its own text.
			for( UltraTreeNode node = this.parent; null != node; node = node.Parent )
			{
				if( null != this.owningControl)
					// Use PathSeparator which can be specified through the UltraTree.
					//
					path =  node.Text + this.owningControl.PathSeparator + path;
				else
					path =  node.Text + "\\" + path;
			}

			path += this.Text;

			return path;
		}

		//GetNextVisibleNode
		//
		internal UltraTreeNode GetNextVisibleNode( bool disregardEnabledStatus )
		{
			int index = this.VisibleIndex;

			if( null == this.owningControl )
				return null;

			int count = this.owningControl.VisibleNodesArray.Count;
			UltraTreeNode node = this;

			// Scans forward from the entry after this node; disabled nodes are skipped unless
			// disregardEnabledStatus is set.
			for( int i = index + 1; i <= count - 1; i++ )
			{
				node = (UltraTreeNode)this.owningControl.VisibleNodesArray[i];

				if( disregardEnabledStatus || node.EnabledResolved )
					return node;
			}

			return null;
		}
		internal UltraTreeNode GetPrevVisibleNode( bool disregardEnabledStatus )
		{
			int index = this.VisibleIndex;

			//we start with this node
			UltraTreeNode node = this;

			//get the index of the this node and decrement it to get the
			//insertion point of the next node, then return that node
			//

			for( int i = index - 1; i >= 0; i-- )
			{
				node = (UltraTreeNode)this.owningControl.VisibleNodesArray[i];

				if( disregardEnabledStatus || node.EnabledResolved )
					return node;
			}
			return null;
		}
		#endregion Support Methods

		#region SupportProperties (Internal)
		
		internal UltraTreeNode LastVisibleNode 
		{
			get 
			{
				UltraTreeNode tn = this;
				// Descends into the last visible child only while the node is expanded; a
				// collapsed or childless node returns itself.
				if ( null != this.nodes && this.nodes.Count > 0 && tn.Expanded )
				{
					for ( int i = this.nodes.Count - 1; i >= 0; i-- )
					{
						if ( this.nodes.GetNodeWithoutVerification( i ).VisibleResolved )
						{
							tn = this.nodes.GetNodeWithoutVerification( i );
							tn = tn.LastVisibleNode;
							break;
						}
					}
				}
				return tn;
			}
		}
		#endregion SupportProperties (Internal)
		
		#region ResolveProperties
		
		#region ResolveAppearance

		/// <summary>
		/// Returns a copy of the resolved appearance settings based on the current state of the node.
		/// </summary>
		/// <param name="appData">Object used to store appearance values. Note that the fields 
		/// of this object are expected to be initialized when being called. Read on
		/// to find out more information about this parameter and how it effects the
		/// resulting object returned.</param>
		/// <param name = "requestedProps">
		/// <p class="body">Used to specify what properties to attempt to resolve. Specify
		/// the properties you want resolved via the <b>AppearancePropFlags</b> enumeration.
		/// <seealso cref="Infragistics.Win.AppearancePropFlags"/>.
		/// </p>
		/// </param>
		public void ResolveAppearance( ref AppearanceData appData, ref AppearancePropFlags requestedProps )
		{
			bool isHotTracking	= this.IsHotTracking;
			bool isActive		= this.IsActive;
			bool isExpanded		= this.Expanded;
			
            // The public overload resolves selection through ShouldDrawSelected.
            bool isSelected		= this.ShouldDrawSelected;

			this.ResolveAppearance( ref appData, ref requestedProps, isHotTracking, isActive, isSelected, isExpanded );
		}


		#endregion ResolveAppearance
		
		#endregion ResolveProperties

		}
}
