/*
 * Adds two features to the tree: UI Automation item lookup and a serialization helper. The item
 * lookup searches only the tree's root-level Nodes collection, by node name or by a numeric
 * automation id, and returns the UIA provider of the first match. For serialization,
 * UltraTreeStreamer hands the writing of data to the tree's SerializationHelper. On load it reads
 * the entries back into internal fields that start at fixed defaults. A streamer built by
 * deserialization has no tree, so it only carries the values it read.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.ComponentModel.Design.Serialization;
using System.Drawing;
using System.Runtime.Serialization;
using System.Security.Permissions;
using Infragistics.Shared;
using Infragistics.Win.UltraWinScrollBar;
using System.Windows.Forms;

using Infragistics.Win;
using System.Windows.Automation.Provider;
using Infragistics.Win.UIAutomation;

namespace Infragistics.Win.UltraWinTree
{
    public partial class UltraTree :
          UltraControlBase
		, IUltraLicensedComponent
		, ISelectionManager
		, ISupportInitialize
		, IScrollableControl
		, ISilentTextBoxOwner
        , IImageListProvider
        , Design.ITreeDesignInfo
		, System.Configuration.IPersistComponentSettings
		, Infragistics.Win.IValidatorClient
        , Infragistics.Win.Touch.IGestureConsumer
    {

        /// <summary>
        /// Implements the UIA ItemContainerProvider for the UltraTree.
        /// </summary>
        protected internal partial class UltraTreeUIAProviderStub : UltraControlUIAProviderStub, IItemContainerProvider
        {
            #region Methods

            // Implemented the IItemContainerProvider interface so this stub object could be used all the time.
            #region IItemContainerProvider Members

            IRawElementProviderSimple IItemContainerProvider.FindItemByProperty(IRawElementProviderSimple startAfter, int propertyId, object value)
            {
                // Verify the propertyId
                if (Enum.IsDefined(typeof(AutomationPropertyIds), propertyId) == false)
                    return null;

                // Check which property was requested
                AutomationPropertyIds automationId = (AutomationPropertyIds)propertyId;

                // Only Name and AutomationId are handled; any other defined property id falls
                // through to the final return null.
                switch (automationId)
                {
                    // Walks the root nodes in order after startAfter and returns the first visible
                    // node whose UIA name matches the requested value exactly.
                    case AutomationPropertyIds.Name:
                        {
                            // Matching is done on the string form of the value, so a non-string
                            // value is compared by its ToString text.
                            string valueString = value.ToString();
                            // Only root-level nodes are searched; descendants of a root node are
                            // never examined by this lookup.
                            TreeNodesCollection childNodes = this.Tree.Nodes;

                            // Determine what index to start at based on the startAfter variable
                            int indexToStart = 0;
                            // With no startAfter the search begins at the first root node.
                            if (startAfter != null)
                            {
                                // The start node is located by its position within the root
                                // collection, so startAfter must refer to a root node.
                                UltraTreeNode startNode = this.GetNodeFromProvider(startAfter);
                                indexToStart = childNodes.IndexOf(startNode);

                                // A startAfter node that is not in the root collection (IndexOf
                                // gives -1) ends the search with no result rather than restarting
                                // from the top.
                                if (indexToStart == -1)
                                    return null;

                                // The search begins after startAfter. For example, if startAfter
                                // is the root node at index 2, the loop starts at index 3.
                                indexToStart++;
                            }

                            // Go through all the child nodes starting at "indexToStart"
                            for (int i = indexToStart; i >= 0 && i < childNodes.Count; i++)
                            {
                                // Hidden nodes are skipped, so a node whose VisibleResolved is
                                // false never matches, even when its name is equal.
                                UltraTreeNode node = childNodes[i];

                                // Make sure the child node is visible
                                if (node.VisibleResolved == false)
                                    continue;

                                // Get the accessible Provider object for this node. This call should not verify
                                // the owner's parent object, because the node's parent stub should always exist
                                // if it exists.
                                UltraTreeNode.NodeUiaProviderStub nodeUIAProvider = node.GetUiaProviderStub(false);
                                // The name comes from the existing stub when there is one.
                                // Otherwise the default name is computed, so scanning non-matching
                                // nodes does not create a stub for each of them.
                                string nodeName;

                                // Passing false in the call above means a node that has no stub
                                // yet yields null here rather than a new stub.
                                if (nodeUIAProvider != null)
                                    nodeName = nodeUIAProvider.Name;
                                else
                                    // If the accessible Provider object wasn't found, use the extension methods, so
                                    // this UIAutomation functionality doesn't have to be initialized in order to get a default property value
                                    nodeName = UltraTreeNode.NodeUiaProviderStub.GetDefaultName(node);

                                // string.Compare with no options is case-sensitive and
                                // culture-sensitive. A result of 0 means the strings are equal
                                // under those rules, so "Node1" does not match "node1".
                                if (string.Compare(valueString, nodeName) == 0)
                                {
                                    // Get the accessible Provider object for this node.
                                    if (nodeUIAProvider == null)
                                        nodeUIAProvider = node.GetUiaProviderStub(true);

                                    // The stub is fetched with true only after a match, so at most
                                    // one stub is created per call.
                                    return nodeUIAProvider.Provider;
                                }
                            }
                        }
                        // Reaching this break means no visible root node after the start position
                        // had the requested name, and the method returns null below.
                        break;
                    // The automation id is treated as a root node's index. For example, "2"
                    // selects Nodes[2].
                    case AutomationPropertyIds.AutomationId:
                        string stringValue = value.ToString();
                        int valueInt;

                        // TryParse avoids an exception when the value is not a whole number, such
                        // as "abc" or "1.5". Those values give null.
                        bool success = int.TryParse(stringValue, out valueInt);

                        if (success == false)
                            return null;

                        TreeNodesCollection nodes = this.Tree.Nodes;

                        // Out-of-range ids give null instead of an index exception. For example,
                        // with 3 root nodes, ids -1 and 3 both return null.
                        if (valueInt < 0 || valueInt >= nodes.Count)
                            return null;

                        UltraTreeNode returnNode = nodes[valueInt];

                        // With startAfter, only nodes positioned after it count. The target index
                        // must be greater than the start node's Index.
                        if (startAfter != null)
                        {
                            UltraTreeNode startAfterNode = GetNodeFromProvider(startAfter);
                            int index = startAfterNode.Index;

                            // For example, if startAfter has Index 4, ids 0 to 4 return null and
                            // id 5 returns Nodes[5]'s provider.
                            if (valueInt <= index)
                                return null;
                        }

                        // The overload without an argument is used here, unlike the Name branch,
                        // which chooses between false and true.
                        UltraTreeNode.NodeUiaProviderStub returnStub = returnNode.GetUiaProviderStub();
                        return returnStub.Provider;
                }

                // Reached for an unmatched name and for property ids other than Name and
                // AutomationId.
                return null;
            }

            #endregion //IItemContainerProvider Members

            #endregion //Methods
        }

        /// <summary>
        /// Undefined has the value 0, so a field of this type that has never been assigned reads as
        /// Undefined.
        /// </summary>
        internal enum NodeActivationReason
        {
            Undefined = 0,
            ActiveCell = 1,
        }
	}

    #region UltraTreeStreamer Class

    /// <summary>
	/// Helper object used to serialize/deserialize the UltraTree.
	/// </summary>
    /// <exclude />
	[ EditorBrowsable( EditorBrowsableState.Advanced )]
	[Serializable()]
    public sealed class UltraTreeStreamer : ISerializable
    {
        /// <summary>
        /// Assigned only by the internal constructor. The deserialization constructor leaves it
        /// null, which makes GetObjectData write nothing for a deserialized streamer.
        /// </summary>
        private UltraTree tree;
		/// <summary>
		/// Fields with an initializer start at that value. Fields without one start at the type
		/// default (false, 0, null or the zero enum member). An entry that is absent from the
		/// stream leaves the field at that starting value.
		/// </summary>
		internal bool allowKeyboardSearch = true;
		internal bool allowAutoDragScrolling = true;
		/// <summary>
		/// The delay starts at 2000 unless an AutoDragExpandDelay entry replaces it.
		/// </summary>
		internal int autoDragExpandDelay = 2000;		
		internal AppearanceHolder						appearanceHolder;
		internal AppearancesCollection					appearances;
		internal UIElementBorderStyle					borderStyle;
		internal bool									fullRowSelect;
		internal Color									expansionIndicatorColor;
		internal bool									hideSelection = true;
		internal int									imagePadding = 3;
		internal Color									imageTransparentColor = Color.Transparent;
		internal int									indent = 19;
		internal Size									leftImagesSize = new Size( 16,16 );		
		internal NodeConnectorStyle						nodeConnectorStyle;
		internal Color									nodeConnectorColor = SystemColors.ControlDark;
		internal NodeLevelOverridesCollection			nodeLevelOverrides;
        internal TreeNodesCollection                    nodes;
		/// <summary>
		/// The separator starts as a single backslash.
		/// </summary>
		internal string									pathSeparator = "\\";        
		internal Size									rightImagesSize = new Size( 16,16 );
        internal Override                               overrideObj;
        internal Scrollbar								scrollable = Scrollbar.Default;
        internal Infragistics.Win.UltraWinScrollBar.ScrollBarLook   scrollbarLook;
        internal UltraTreeColumnSettings                columnSettings;
		internal bool									showLines = true;
		internal bool									showRootLines = true;
		internal bool									synchronizeCurrencyManager;
        internal ViewStyle                              viewStyle;
        internal UpdateMode                             updateMode = UpdateMode.OnActiveNodeChangeOrLostFocus;
        internal ScrollBounds							scrollBounds = ScrollBounds.Default;
        internal SelectionBehavior                      selectionBehavior;
        internal DefaultableBoolean                     includeCollapsedDescendantsOnRangeSelection;
        internal UltraTreeDisplayStyle                  displayStyle;
        internal DefaultableBoolean                     drawsFocusRect;
        internal Image                                  expansionIndicatorImageCollapsed;
        internal Image                                  expansionIndicatorImageExpanded;
        internal Image									expansionIndicatorImageCollapsedHotTracked;
		internal Image									expansionIndicatorImageExpandedHotTracked;
		internal HideExpansionIndicators				hideExpansionIndicators;
		/// <summary>
		/// Starts from the tree's static defaultExpansionIndicatorSize rather than a fixed size,
		/// unlike the 16x16 image sizes above.
		/// </summary>
		internal Size									expansionIndicatorSize = UltraTree.defaultExpansionIndicatorSize;
		/// <summary>
		/// Starts at -1 rather than 0, so a stream without an ExpansionIndicatorPadding entry keeps
		/// -1.
		/// </summary>
		internal int									expansionIndicatorPadding = -1;
        internal DefaultableBoolean autoScrollHorizontal;

        /// <summary>
        /// Initializes a new <see cref="UltraTreeStreamer"/>
        /// </summary>
		internal UltraTreeStreamer( UltraTree tree )
        {
            // Keeps the tree so that GetObjectData can hand the writing of the data to it.
            this.tree = tree;
        }

		// Constructor used to de-serialize the tree settings
		private UltraTreeStreamer ( SerializationInfo info, StreamingContext context ) 
		{
			// Walking the entries instead of calling info.GetValue for each name means a missing
			// name is simply skipped. GetValue would throw a SerializationException for a name
			// that is not present.
			SerializationInfoEnumerator de = info.GetEnumerator();
			while ( de.MoveNext() )
			{
				SerializationEntry entry = de.Current;
				// Entry names that match no case are ignored, so extra names in the stream have no
				// effect.
				switch (entry.Name)
				{
					case "AllowAutoDragScrolling":
						// Each case passes the entry, the expected type and the field's current
						// starting value to DeserializeProperty, then casts the result to the
						// field's type.
						this.allowAutoDragScrolling = (bool)Shared.Serialization.Utils.DeserializeProperty( entry, typeof( bool ), this.allowAutoDragScrolling );
						break;

					case "AllowKeyboardSearch":
						this.allowKeyboardSearch = (bool)Shared.Serialization.Utils.DeserializeProperty( entry, typeof( bool ), this.allowKeyboardSearch );
						break;

					case "Appearance":
						// Appearance is stored in appearanceHolder, and Override in overrideObj.
						// The case strings are the property names, not the field names, so they
						// must match what SerializationHelper writes.
						this.appearanceHolder = (AppearanceHolder)Shared.Serialization.Utils.DeserializeProperty( entry, typeof( AppearanceHolder ), this.appearanceHolder );
						break;

					case "Appearances":
						this.appearances = (AppearancesCollection)Shared.Serialization.Utils.DeserializeProperty( entry, typeof( AppearancesCollection ), this.appearances );
						break;

					case "AutoDragExpandDelay":
						this.autoDragExpandDelay = (int)Shared.Serialization.Utils.DeserializeProperty( entry, typeof( int ), this.autoDragExpandDelay );
						break;

					case "BorderStyle":
						this.borderStyle = (UIElementBorderStyle)Shared.Serialization.Utils.DeserializeProperty( entry, typeof( UIElementBorderStyle ), this.borderStyle );
						break;

					case "ExpansionIndicatorColor":
						this.expansionIndicatorColor = (Color)Shared.Serialization.Utils.DeserializeProperty( entry, typeof( Color ), this.expansionIndicatorColor );
						break;

					case "FullRowSelect":
						this.fullRowSelect = (bool)Shared.Serialization.Utils.DeserializeProperty( entry, typeof( bool ), this.fullRowSelect );
						break;

					case "HideSelection":
						this.hideSelection = (bool)Shared.Serialization.Utils.DeserializeProperty( entry, typeof( bool ), this.hideSelection );
						break;

					case "ImagePadding":
						this.imagePadding = (int)Shared.Serialization.Utils.DeserializeProperty( entry, typeof( int ), this.imagePadding );
						break;

					case "ImageTransparentColor":
						this.imageTransparentColor = (Color)Shared.Serialization.Utils.DeserializeProperty( entry, typeof( Color ), this.imageTransparentColor );
						break;

					case "Indent":
						this.indent = (int)Shared.Serialization.Utils.DeserializeProperty( entry, typeof( int ), this.indent );
						break;

					case "LeftImagesSize":
						this.leftImagesSize = (Size)Shared.Serialization.Utils.DeserializeProperty( entry, typeof( Size ), this.leftImagesSize );
						break;

					case "NodeConnectorColor":
						this.nodeConnectorColor = (Color)Shared.Serialization.Utils.DeserializeProperty( entry, typeof( Color ), this.nodeConnectorColor );
						break;

					case "NodeConnectorStyle":
						this.nodeConnectorStyle = (NodeConnectorStyle)Shared.Serialization.Utils.DeserializeProperty( entry, typeof( NodeConnectorStyle ), this.nodeConnectorStyle );
						break;

					case "NodeLevelOverrides":
						this.nodeLevelOverrides = (NodeLevelOverridesCollection)Shared.Serialization.Utils.DeserializeProperty( entry, typeof( NodeLevelOverridesCollection ), this.nodeLevelOverrides );
						break;

					case "Nodes":
						// The Nodes entry fills the nodes collection. With no such entry, nodes
						// stays null because the field has no initializer.
						this.nodes = (TreeNodesCollection)Shared.Serialization.Utils.DeserializeProperty( entry, typeof( TreeNodesCollection ), this.nodes );
						break;

					case "Override":
						this.overrideObj = (Override)Shared.Serialization.Utils.DeserializeProperty( entry, typeof( Override ), this.overrideObj );
						break;

					case "PathSeparator":
						this.pathSeparator = (string)Shared.Serialization.Utils.DeserializeProperty( entry, typeof( string ), this.pathSeparator );
						break;

					case "RightImagesSize":
						this.rightImagesSize = (Size)Shared.Serialization.Utils.DeserializeProperty( entry, typeof( Size ), this.rightImagesSize );
						break;

					case "Scrollable":
						this.scrollable = (Scrollbar)Shared.Serialization.Utils.DeserializeProperty( entry, typeof( Scrollbar ), this.scrollable );
						break;

					case "ScrollBarLook":
						this.scrollbarLook = (Infragistics.Win.UltraWinScrollBar.ScrollBarLook)Shared.Serialization.Utils.DeserializeProperty( entry, typeof( Infragistics.Win.UltraWinScrollBar.ScrollBarLook ), this.scrollbarLook );
						break;

					case "ShowLines":
						this.showLines = (bool)Shared.Serialization.Utils.DeserializeProperty( entry, typeof( bool ), this.showLines );
						break;

					case "ShowRootLines":
						this.showRootLines = (bool)Shared.Serialization.Utils.DeserializeProperty( entry, typeof( bool ), this.showRootLines );
						break;
                    
                    case "ColumnSettings":
						this.columnSettings = (UltraTreeColumnSettings)Shared.Serialization.Utils.DeserializeProperty( entry, typeof( UltraTreeColumnSettings ), this.columnSettings );
						break;
                
                    case "SynchronizeCurrencyManager":
						this.synchronizeCurrencyManager = (bool)Shared.Serialization.Utils.DeserializeProperty( entry, typeof( bool ), this.synchronizeCurrencyManager );
						break;

                    case "ViewStyle":
						this.viewStyle = (ViewStyle)Shared.Serialization.Utils.DeserializeProperty( entry, typeof( ViewStyle ), this.viewStyle );
						break;
                    
                    case "UpdateMode":
						this.updateMode = (UpdateMode)Shared.Serialization.Utils.DeserializeProperty( entry, typeof( UpdateMode ), this.updateMode );
						break;

                    case "ScrollBounds":
						this.scrollBounds = (ScrollBounds)Shared.Serialization.Utils.DeserializeProperty( entry, typeof( ScrollBounds ), this.scrollBounds );
						break;
                    
                    case "SelectionBehavior":
						this.selectionBehavior = (SelectionBehavior)Shared.Serialization.Utils.DeserializeProperty( entry, typeof( SelectionBehavior ), this.selectionBehavior );
						break;

                    case "IncludeCollapsedDescendantsOnRangeSelection":
						this.includeCollapsedDescendantsOnRangeSelection = (DefaultableBoolean)Shared.Serialization.Utils.DeserializeProperty( entry, typeof( DefaultableBoolean ), this.includeCollapsedDescendantsOnRangeSelection );
						break;

                    case "DisplayStyle":
						this.displayStyle = (UltraTreeDisplayStyle)Shared.Serialization.Utils.DeserializeProperty( entry, typeof( UltraTreeDisplayStyle ), this.displayStyle );
						break;

                    case "DrawsFocusRect":
						this.drawsFocusRect = (DefaultableBoolean)Shared.Serialization.Utils.DeserializeProperty( entry, typeof( DefaultableBoolean ), this.drawsFocusRect );
						break;

                    case "ExpansionIndicatorImageCollapsed":
						this.expansionIndicatorImageCollapsed = (Image)Shared.Serialization.Utils.DeserializeProperty( entry, typeof( Image ), this.expansionIndicatorImageCollapsed );
						break;

                    case "ExpansionIndicatorImageExpanded":
						this.expansionIndicatorImageExpanded = (Image)Shared.Serialization.Utils.DeserializeProperty( entry, typeof( Image ), this.expansionIndicatorImageExpanded );
						break;

                	case "ExpansionIndicatorImageCollapsedHotTracked":
						this.expansionIndicatorImageCollapsedHotTracked = (Image)Shared.Serialization.Utils.DeserializeProperty( entry, typeof( Image ), this.expansionIndicatorImageCollapsedHotTracked );
						break;

					case "ExpansionIndicatorImageExpandedHotTracked":
						this.expansionIndicatorImageExpandedHotTracked = (Image)Shared.Serialization.Utils.DeserializeProperty( entry, typeof( Image ), this.expansionIndicatorImageExpandedHotTracked );
						break;

					case "ExpansionIndicatorSize":
						this.expansionIndicatorSize = (Size)Shared.Serialization.Utils.DeserializeProperty( entry, typeof( Size ), this.expansionIndicatorSize );
						break;

					case "ExpansionIndicatorPadding":
						this.expansionIndicatorPadding = (int)Shared.Serialization.Utils.DeserializeProperty( entry, typeof( int ), this.expansionIndicatorPadding );
						break;

					case "HideExpansionIndicators":
						this.hideExpansionIndicators = (HideExpansionIndicators)Shared.Serialization.Utils.DeserializeProperty( entry, typeof( HideExpansionIndicators ), this.hideExpansionIndicators );
						break;

					case "AutoScrollHorizontal":
						this.autoScrollHorizontal = (DefaultableBoolean)Shared.Serialization.Utils.DeserializeProperty( entry, typeof( DefaultableBoolean ), this.autoScrollHorizontal );
						break;

				} 
			}
		}
        
        #region ISerializable Members

        /// <summary>
        /// The LinkDemand requires the immediate caller to hold the SerializationFormatter
        /// permission before GetObjectData can be linked to.
        /// </summary>
        [ SecurityPermission( SecurityAction.LinkDemand, Flags=SecurityPermissionFlag.SerializationFormatter ) ]
        void ISerializable.GetObjectData(SerializationInfo info, StreamingContext context)
        {
			// A streamer created by deserialization has a null tree, so saving it again adds no
			// entries to info.
			if ( null == this.tree )
				return;

            // The tree writes the data itself, and the streamer stores none of its own fields
            // here.
            this.tree.SerializationHelper( info, context );
		}

		#endregion ISerializable Members
    }
    #endregion UltraTreeStreamer Class
}
