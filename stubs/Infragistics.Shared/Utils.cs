// Stand-in for Infragistics.Shared.Serialization.Utils (vendor framework, not shipped here): writes property
// values to a SerializationInfo and converts read values back to the property's type.
namespace Infragistics.Shared.Serialization
{
	using System;
	using System.ComponentModel;
	using System.Globalization;
	using System.Runtime.Serialization;

	public static class Utils
	{
		#region SerializeProperty

		public static void SerializeProperty( SerializationInfo info, string name, object value )
		{
			info.AddValue( name, value );
		}

		#endregion SerializeProperty

		#region DeserializeProperty

		public static object DeserializeProperty( SerializationEntry entry, Type type, object defaultValue )
		{
			object value = entry.Value;

			if ( value == null )
				return defaultValue;

			if ( type.IsInstanceOfType( value ) )
				return value;

			try
			{
				string text = value as string;

				if ( type.IsEnum )
					return text != null ? Enum.Parse( type, text, true ) : Enum.ToObject( type, value );

				if ( value is IConvertible && typeof( IConvertible ).IsAssignableFrom( type ) )
					return Convert.ChangeType( value, type, CultureInfo.InvariantCulture );

				TypeConverter converter = TypeDescriptor.GetConverter( type );

				if ( converter.CanConvertFrom( value.GetType() ) )
					return converter.ConvertFrom( null, CultureInfo.InvariantCulture, value );
			}
			catch ( Exception e ) when ( e is FormatException || e is ArgumentException || e is InvalidCastException || e is OverflowException || e is NotSupportedException )
			{
			}

			return defaultValue;
		}

		#endregion DeserializeProperty

		#region IsSafelySerializable

		public static bool IsSafelySerializable( object value )
		{
			return value == null || value.GetType().IsSerializable || value is ISerializable;
		}

		#endregion IsSafelySerializable
	}
}
