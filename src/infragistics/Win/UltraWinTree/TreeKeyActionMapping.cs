namespace Infragistics.Win.UltraWinTree
{
    using System;
	using System.Windows.Forms;



	/// <summary>
	/// Encapsulates mapping between a key and key's behavior.
	/// </summary>
	public class TreeKeyActionMapping : Infragistics.Win.KeyActionMappingBase
    {
		#region Properties

		#region ActionCode

        /// <summary>
        /// Returns or sets the action that will be performed when the key is pressed.
        /// </summary>
		public new UltraTreeAction ActionCode
        { 
			get { return (UltraTreeAction)base.ActionCode; }
			set 
			{ 
				// IsDefined accepts only values that are named members of UltraTreeAction, so an
				// out-of-range cast throws here and the stored action stays unchanged.
				if ( ! System.Enum.IsDefined(typeof(UltraTreeAction), value) )
					throw new System.ArgumentException(Shared.SR.GetString("LE_ArgumentException_13")); 

				base.ActionCode = value; 
			}
        }

		#endregion ActionCode

		#region StateDisallowed

		/// <summary>
		/// Returns or sets the state that is disallowed for the action to be performed.
		/// </summary>
		public new UltraTreeState     StateDisallowed
        { 
			// The base class keeps states as long. Casting through int keeps the low 32 bits,
			// which matches how the setter and constructor widen an UltraTreeState into the base.
			get { return (UltraTreeState)(int)base.StateDisallowed; }
			set { base.StateDisallowed = (long)value;			    }
        }

		#endregion StateDisallowed
	
		#region StateRequired

		/// <summary>
		/// Returns or sets the required state for the action to be performed.
		/// </summary>
		public new UltraTreeState     StateRequired
        { 
			// Same long-to-int narrowing as StateDisallowed; both state properties must round-trip
			// alike.
			get { return (UltraTreeState)(int)base.StateRequired;	 }
			set { base.StateRequired = (long)value;				     }
        }

		#endregion StateRequired
		
		#endregion Properties

		#region CONSTRUCTORS
		//---------------------------------------------------------------------
		/// <summary>Creates a key action mapping</summary>
		public TreeKeyActionMapping(Keys keyCode,           UltraTreeAction  actionCode, 
			UltraTreeState stateDisallowed, UltraTreeState stateRequired, 
			SpecialKeys specialKeysDisallowed, SpecialKeys specialKeysRequired) : 
			base(keyCode, actionCode, (long)(int)stateDisallowed, (long)(int)stateRequired, specialKeysDisallowed, specialKeysRequired)	{}
		#endregion //CONSTRUCTORS
	}
}
