using System;
using System.Collections;
using System.Reflection;
using System.Runtime.Serialization;

namespace Infragistics.Win.UltraWinTree
{
	/// <summary>
	/// Lets <see cref="UltraTree.LoadFromBinary"/> build only the types that a saved tree holds: the tree's and the
	/// program's own types, and of the framework's only values, enums, drawing types and plain collections of them.
	/// Any other type in the stream is refused before it is built.
	/// </summary>
	internal sealed class TreeSerializationBinder : SerializationBinder
	{
		#region BindToType

		/// <summary>
		/// Returns the named type when a saved tree can hold it, else throws a <see cref="SerializationException"/>.
		/// </summary>
		public override Type BindToType( string assemblyName, string typeName )
		{
			// Type.GetType with throwOnError false returns null for a name that does not resolve,
			// so an unresolvable type gets the same refusal as a disallowed one.
			Type type = Type.GetType( typeName + ", " + assemblyName, false );
			if ( null == type || !TreeSerializationBinder.IsAllowed( type ) )
				throw new SerializationException( string.Format( Resources.GetString( "LE_SerializationException_TypeNotInTree" ), typeName ) );

			return type;
		}

		#endregion BindToType

		#region IsAllowed

		private static bool IsAllowed( Type type )
		{
			// An array is allowed exactly when its element type is, so nested arrays recurse down
			// to their innermost element.
			if ( type.IsArray )
				return TreeSerializationBinder.IsAllowed( type.GetElementType( ) );

			// Every generic argument must pass as well. A generic collection of an allowed type is
			// accepted, but one holding a refused type is not.
			foreach ( Type argument in type.GetGenericArguments( ) )
			{
				if ( !TreeSerializationBinder.IsAllowed( argument ) )
					return false;
			}

			// mscorlib is not loaded from the global assembly cache under Mono
			Assembly assembly = type.Assembly;
			if ( assembly != typeof( object ).Assembly && !assembly.GlobalAssemblyCache )
				return true;

			// Types from mscorlib or the global assembly cache pass only through this list. Every
			// other framework type is refused, even if it is serializable.
			return type.IsPrimitive || type.IsEnum || type == typeof( string ) || type == typeof( decimal ) || type == typeof( DateTime ) || type == typeof( TimeSpan )
				|| type == typeof( Hashtable ) || type == typeof( ArrayList ) || assembly == typeof( System.Drawing.Color ).Assembly
				|| ( assembly == typeof( object ).Assembly && type.Namespace == "System.Collections.Generic" );
		}

		#endregion IsAllowed
	}
}
