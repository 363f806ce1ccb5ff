namespace Infragistics.Win.UltraWinTree
{
	/// <summary>
	/// Identifies the events of the tree.
	/// </summary>
	public enum TreeEventIds
	{
		/// <summary>The AfterActivate event.</summary>
		AfterActivate,
		/// <summary>The AfterCheck event.</summary>
		AfterCheck,
		/// <summary>The AfterCheckSynchronizationComplete event.</summary>
		AfterCheckSynchronizationComplete,
		/// <summary>The AfterCollapse event.</summary>
		AfterCollapse,
		/// <summary>The AfterExpand event.</summary>
		AfterExpand,
		/// <summary>The AfterSelect event.</summary>
		AfterSelect,
		/// <summary>The BeforeActivate event.</summary>
		BeforeActivate,
		/// <summary>The BeforeCheck event.</summary>
		BeforeCheck,
		/// <summary>The BeforeCollapse event.</summary>
		BeforeCollapse,
		/// <summary>The BeforeExpand event.</summary>
		BeforeExpand,
		/// <summary>The BeforeSelect event.</summary>
		BeforeSelect,
		/// <summary>The GestureCompleted event.</summary>
		GestureCompleted,
		/// <summary>The GestureQueryStatus event.</summary>
		GestureQueryStatus,
		/// <summary>The GestureStarting event.</summary>
		GestureStarting,
		/// <summary>The PanGesture event.</summary>
		PanGesture,
		/// <summary>The PressAndHoldGesture event.</summary>
		PressAndHoldGesture,
		/// <summary>The PressAndTapGesture event.</summary>
		PressAndTapGesture,
		/// <summary>The RotateGesture event.</summary>
		RotateGesture,
		/// <summary>The TwoFingerTapGesture event.</summary>
		TwoFingerTapGesture,
		/// <summary>The ZoomGesture event.</summary>
		ZoomGesture
	}
}
