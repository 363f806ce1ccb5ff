/*
 * Names the tree's events for TreeEventManager, whose IsEnabled returns false for any id passed to
 * SetEnabled with false, or when AllEventsEnabled is false.
 */
namespace Infragistics.Win.UltraWinTree
{
	/// <summary>
	/// Identifies the events of the tree.
	/// </summary>
	public enum TreeEventIds
	{
		AfterCheck,
		AfterCheckSynchronizationComplete,
		AfterCollapse,
		AfterExpand,
		BeforeCheck,
		BeforeCollapse,
		BeforeExpand,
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
