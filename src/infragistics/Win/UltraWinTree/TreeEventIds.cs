namespace Infragistics.Win.UltraWinTree
{
	/// <summary>
	/// Identifies the events of the tree.
	/// </summary>
	public enum TreeEventIds
	{
		AfterActivate,
		AfterCheck,
		AfterCheckSynchronizationComplete,
		AfterCollapse,
		AfterExpand,
		AfterSelect,
		BeforeActivate,
		BeforeCheck,
		BeforeCollapse,
		BeforeExpand,
		BeforeSelect,
		GestureCompleted,
		GestureQueryStatus,
		GestureStarting,
		PanGesture,
		PressAndHoldGesture,
		PressAndTapGesture,
		RotateGesture,
		TwoFingerTapGesture,
		ZoomGesture
	}
}
