namespace Infragistics.Win.UltraWinTree
{
	/// <summary>
	/// Determines how a node is displayed: plain, or with a check box or an option button.
	/// </summary>
	public enum NodeStyle
	{
		Default,
		Standard,
		CheckBox,
		CheckBoxTriState,
		OptionButton,
		SynchronizedCheckBox
	}
}
