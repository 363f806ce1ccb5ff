namespace Infragistics.Win.UltraWinTree
{
	/// <summary>
	/// Determines how a node is displayed: plain, or with a check box or an option button.
	/// </summary>
	public enum NodeStyle
	{
		/// <summary>Use the setting of the next level of resolution.</summary>
		Default,
		/// <summary>The node shows no check box or option button.</summary>
		Standard,
		/// <summary>The node shows a two state check box.</summary>
		CheckBox,
		/// <summary>The node shows a three state check box.</summary>
		CheckBoxTriState,
		/// <summary>The node shows an option button; one node of a nodes collection can be checked.</summary>
		OptionButton,
		/// <summary>The node shows a check box whose state is synchronized with its parent and child nodes.</summary>
		SynchronizedCheckBox
	}
}
