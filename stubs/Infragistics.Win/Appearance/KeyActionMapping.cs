// Stand-in for Infragistics.Win.KeyActionMappingBase and Infragistics.Win.KeyActionMappingsBase (vendor
// framework, not shipped here): a key mapped to an action under required and disallowed control states and
// modifier keys, and the ordered list of such mappings that finds the one for a key press.
using System;
using System.Windows.Forms;
using Infragistics.Shared;

namespace Infragistics.Win
{
	/// <summary>
	/// Maps a key to an action, when the control's state has every StateRequired bit and no StateDisallowed bit,
	/// and the pressed modifier keys have every SpecialKeysRequired key and no SpecialKeysDisallowed key.
	/// </summary>
	public abstract class KeyActionMappingBase
	{
		#region Constructor

		/// <summary>
		/// Creates a mapping.
		/// </summary>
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

		/// <summary>The key (without modifiers).</summary>
		public Keys KeyCode
		{
			get { return this.keyCode; }
			set { this.keyCode = value; }
		}

		/// <summary>The action performed.</summary>
		public Enum ActionCode
		{
			get { return this.actionCode; }
			set { this.actionCode = value; }
		}

		/// <summary>State bits that must all be off.</summary>
		public long StateDisallowed
		{
			get { return this.stateDisallowed; }
			set { this.stateDisallowed = value; }
		}

		/// <summary>State bits that must all be on.</summary>
		public long StateRequired
		{
			get { return this.stateRequired; }
			set { this.stateRequired = value; }
		}

		/// <summary>Modifier keys that must not be pressed.</summary>
		public SpecialKeys SpecialKeysDisallowed
		{
			get { return this.specialKeysDisallowed; }
			set { this.specialKeysDisallowed = value; }
		}

		/// <summary>Modifier keys that must be pressed.</summary>
		public SpecialKeys SpecialKeysRequired
		{
			get { return this.specialKeysRequired; }
			set { this.specialKeysRequired = value; }
		}

		#endregion Properties

		#region IsMatch

		/// <summary>
		/// True when the mapping is for the key and allows the current state and pressed modifier keys.
		/// </summary>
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

	/// <summary>
	/// An ordered list of key action mappings; the first one that matches a key press wins.
	/// </summary>
	public abstract class KeyActionMappingsBase : SubObjectsCollectionBase
	{
		#region Indexer

		/// <summary>The mapping at the index.</summary>
		public KeyActionMappingBase this[ int index ]
		{
			get { return (KeyActionMappingBase)this.GetItem( index ); }
		}

		#endregion Indexer

		#region Add / Remove / Clear

		/// <summary>Adds a mapping at the end and returns its index.</summary>
		public int Add( KeyActionMappingBase mapping )
		{
			if ( mapping == null )
				throw new ArgumentNullException( "mapping" );
			return this.InternalAdd( mapping );
		}

		/// <summary>Removes the mapping.</summary>
		public void Remove( KeyActionMappingBase mapping )
		{
			this.InternalRemove( mapping );
		}

		/// <summary>Removes every mapping.</summary>
		public void Clear( )
		{
			this.InternalClear( );
		}

		#endregion Add / Remove / Clear

		#region GetActionMapping

		/// <summary>
		/// The first mapping for the key that the current state and pressed modifier keys satisfy, or null.
		/// </summary>
		public KeyActionMappingBase GetActionMapping( Keys keyCode, long currentState, SpecialKeys specialKeys )
		{
			foreach ( KeyActionMappingBase mapping in this.List )
			{
				if ( mapping.IsMatch( keyCode, currentState, specialKeys ) )
					return mapping;
			}
			return null;
		}

		#endregion GetActionMapping

		#region GetSpecialKeys

		/// <summary>
		/// The modifier keys pressed, from a key's modifiers (e.g. Control.ModifierKeys or KeyEventArgs.Modifiers).
		/// </summary>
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

		/// <summary>The list's initial capacity.</summary>
		protected override int InitialCapacity
		{
			get { return 40; }
		}

		#endregion InitialCapacity
	}
}
