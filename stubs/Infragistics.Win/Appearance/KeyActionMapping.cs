// Stand-in for Infragistics.Win.KeyActionMappingBase and Infragistics.Win.KeyActionMappingsBase (vendor
// framework, not shipped here): a key mapped to an action under required and disallowed control states and
// modifier keys, and the ordered list of such mappings that finds the one for a key press.
using System;
using System.Windows.Forms;
using Infragistics.Shared;

namespace Infragistics.Win
{
	public abstract class KeyActionMappingBase
	{
		#region Constructor

		protected KeyActionMappingBase( Keys keyCode, Enum actionCode, long stateDisallowed, long stateRequired, SpecialKeys specialKeysDisallowed, SpecialKeys specialKeysRequired )
		{
			this.keyCode = keyCode;
			this.actionCode = actionCode;
			this.stateDisallowed = stateDisallowed;
			this.stateRequired = stateRequired;
			this.specialKeysDisallowed = specialKeysDisallowed;
			this.specialKeysRequired = specialKeysRequired;
		}

		#endregion Constructor

		#region Properties

		public Enum ActionCode
		{
			get { return this.actionCode; }
			set { this.actionCode = value; }
		}

		public long StateDisallowed
		{
			get { return this.stateDisallowed; }
			set { this.stateDisallowed = value; }
		}

		public long StateRequired
		{
			get { return this.stateRequired; }
			set { this.stateRequired = value; }
		}

		#endregion Properties

		#region IsMatch

		public bool IsMatch( Keys keyCode, long currentState, SpecialKeys specialKeys )
		{
			return this.keyCode == keyCode &&
				( currentState & this.stateRequired ) == this.stateRequired &&
				( currentState & this.stateDisallowed ) == 0 &&
				( specialKeys & this.specialKeysRequired ) == this.specialKeysRequired &&
				( specialKeys & this.specialKeysDisallowed ) == 0;
		}

		#endregion IsMatch

		#region Private Variables

		private Keys keyCode;
		private Enum actionCode;
		private long stateDisallowed;
		private long stateRequired;
		private SpecialKeys specialKeysDisallowed;
		private SpecialKeys specialKeysRequired;

		#endregion Private Variables
	}

	public abstract class KeyActionMappingsBase : SubObjectsCollectionBase
	{
		#region Add

		public int Add( KeyActionMappingBase mapping )
		{
			if ( mapping == null )
				throw new ArgumentNullException( "mapping" );
			return this.InternalAdd( mapping );
		}

		#endregion Add

		#region GetSpecialKeys

		public static SpecialKeys GetSpecialKeys( Keys modifiers )
		{
			SpecialKeys specialKeys = SpecialKeys.None;
			if ( ( modifiers & Keys.Alt ) == Keys.Alt ) specialKeys |= SpecialKeys.Alt;
			if ( ( modifiers & Keys.Control ) == Keys.Control ) specialKeys |= SpecialKeys.Ctrl;
			if ( ( modifiers & Keys.Shift ) == Keys.Shift ) specialKeys |= SpecialKeys.Shift;
			return specialKeys;
		}

		#endregion GetSpecialKeys

		#region InitialCapacity

		protected override int InitialCapacity
		{
			get { return 40; }
		}

		#endregion InitialCapacity
	}
}
