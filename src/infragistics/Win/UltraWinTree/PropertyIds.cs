namespace Infragistics.Win.UltraWinTree
{
	/// <summary>
	/// Identifies the properties of the tree, its nodes and their sub objects in property change notifications.
	/// </summary>
	public enum PropertyIds
	{
		/// <summary>The ActiveNodeAppearance property.</summary>
		ActiveNodeAppearance,
		/// <summary>The AutoScrollHorizontal property.</summary>
		AutoScrollHorizontal,
		/// <summary>The BorderStyleCell property.</summary>
		BorderStyleCell,
		/// <summary>The CellAppearance property.</summary>
		CellAppearance,
		/// <summary>The CheckedState property.</summary>
		CheckedState,
		/// <summary>The ColumnSets collection.</summary>
		ColumnSets,
		/// <summary>The ColumnSettings property.</summary>
		ColumnSettings,
		/// <summary>The Columns collection.</summary>
		Columns,
		/// <summary>The DataType property.</summary>
		DataType,
		/// <summary>The DisplayStyle property.</summary>
		DisplayStyle,
		/// <summary>The DrawsFocusRect property.</summary>
		DrawsFocusRect,
		/// <summary>The Editor property.</summary>
		Editor,
		/// <summary>The Enabled property.</summary>
		Enabled,
		/// <summary>The ExpandedNodeAppearance property.</summary>
		ExpandedNodeAppearance,
		/// <summary>The ExpansionIndicatorImageCollapsed property.</summary>
		ExpansionIndicatorImageCollapsed,
		/// <summary>The ExpansionIndicatorImageCollapsedHotTracked property.</summary>
		ExpansionIndicatorImageCollapsedHotTracked,
		/// <summary>The ExpansionIndicatorImageExpanded property.</summary>
		ExpansionIndicatorImageExpanded,
		/// <summary>The ExpansionIndicatorImageExpandedHotTracked property.</summary>
		ExpansionIndicatorImageExpandedHotTracked,
		/// <summary>The ExpansionIndicatorPadding property.</summary>
		ExpansionIndicatorPadding,
		/// <summary>The ExpansionIndicatorSize property.</summary>
		ExpansionIndicatorSize,
		/// <summary>The GesturesEnabled property.</summary>
		GesturesEnabled,
		/// <summary>The GlyphPadding property.</summary>
		GlyphPadding,
		/// <summary>The HeaderAppearance property.</summary>
		HeaderAppearance,
		/// <summary>The HideExpansionIndicators property.</summary>
		HideExpansionIndicators,
		/// <summary>The HotTrackingNodeAppearance property.</summary>
		HotTrackingNodeAppearance,
		/// <summary>The ImageSize property.</summary>
		ImageSize,
		/// <summary>The expanded state of a node (the Expanded property).</summary>
		IsExpanded,
		/// <summary>The ItemHeight property.</summary>
		ItemHeight,
		/// <summary>The KeyboardSearchInterval property.</summary>
		KeyboardSearchInterval,
		/// <summary>The LeftImagesAlignment property.</summary>
		LeftImagesAlignment,
		/// <summary>The NodeAppearance property.</summary>
		NodeAppearance,
		/// <summary>The NodeLevelOverrides collection.</summary>
		NodeLevelOverrides,
		/// <summary>The NodeStyle property.</summary>
		NodeStyle,
		/// <summary>The Override property.</summary>
		Override,
		/// <summary>The ReserveCheckBoxSpace property.</summary>
		ReserveCheckBoxSpace,
		/// <summary>The ReserveImageSpace property.</summary>
		ReserveImageSpace,
		/// <summary>The RightImagesAlignment property.</summary>
		RightImagesAlignment,
		/// <summary>The RootColumnSet property.</summary>
		RootColumnSet,
		/// <summary>The SelectedNodeAppearance property.</summary>
		SelectedNodeAppearance,
		/// <summary>The SelectionType property.</summary>
		SelectionType,
		/// <summary>The ShowExpansionIndicator property.</summary>
		ShowExpansionIndicator,
		/// <summary>The SortType property.</summary>
		SortType,
		/// <summary>The SortedColumns collection.</summary>
		SortedColumns,
		/// <summary>The Text property.</summary>
		Text,
		/// <summary>The Visible property.</summary>
		Visible,
		/// <summary>The Width property.</summary>
		Width
	}
}
