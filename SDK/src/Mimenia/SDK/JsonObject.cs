/*
 * Turns JSON text into nested JsonObject and JsonArray instances through a JsonDocument, reads
 * values with a type conversion and a default, and writes a JsonObject back as text. Convert walks
 * one element recursively and serves both FromJson methods.
 */
using System;
using System.Collections.Generic;
using System.Text.Json;

namespace Mimenia.SDK
{
	/// <summary>
	/// A JSON object: values are strings, numbers (long or double), bools, JsonObject, JsonArray or null.
	/// Parsing and writing are done by System.Text.Json.
	/// </summary>
	public class JsonObject : Dictionary<string, object>
	{
		public static JsonObject FromJson( string json )
		{
			using( var doc = JsonDocument.Parse( json ) )
				return ( JsonObject )Convert( doc.RootElement );
		}

		public T Get<T>( string key, T defaultValue )
		{
			object value;
			if( !TryGetValue( key, out value ) || value == null )
				return defaultValue;
			// ChangeType uses the invariant culture, so a stored long 120 comes back as int 120
			// for Get<int>; a value that cannot convert throws.
			return ( T )System.Convert.ChangeType( value, typeof( T ), System.Globalization.CultureInfo.InvariantCulture );
		}

		public string ToJson()
		{
			return JsonSerializer.Serialize( this );
		}

		internal static object Convert( JsonElement e )
		{
			switch( e.ValueKind )
			{
				case JsonValueKind.Object:
					var obj = new JsonObject();
					foreach( var p in e.EnumerateObject() )
						obj[ p.Name ] = Convert( p.Value );
					return obj;
				case JsonValueKind.Array:
					var array = new JsonArray();
					foreach( var item in e.EnumerateArray() )
						array.Add( Convert( item ) );
					return array;
				case JsonValueKind.String:
					return e.GetString();
				case JsonValueKind.Number:
					long l;
					// Whole numbers that fit in a long stay exact, as 120 does; 2.5, or a number
					// too large for a long, becomes a double.
					return e.TryGetInt64( out l ) ? ( object )l : e.GetDouble();
				case JsonValueKind.True:
				case JsonValueKind.False:
					return e.GetBoolean();
				default:
					return null;
			}
		}
	}

	public class JsonArray : List<object>
	{
		public static JsonArray FromJson( string json )
		{
			using( var doc = JsonDocument.Parse( json ) )
				return ( JsonArray )JsonObject.Convert( doc.RootElement );
		}
	}
}
