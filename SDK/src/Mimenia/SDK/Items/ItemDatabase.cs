/*
 * Maps item ids to categories, filled on the first GetCategory call from an embedded resource and
 * kept; ids it lacks give None.
 */
using System;
using System.Collections.Generic;
using System.IO;

namespace Mimenia.SDK.Items
{
	/// <summary>
	/// The items' categories, read from Items.json that ships with the SDK: { "id": "Category" }.
	/// </summary>
	public static class ItemDatabase
	{
		private static Dictionary<int, ItemCategory> categories;

		public static ItemCategory GetCategory( int id )
		{
			if( categories == null )
			{
				categories = new Dictionary<int, ItemCategory>();
				// Each key must parse as an int and each value must be a string naming an
				// ItemCategory member, or the parse or cast throws.
				foreach( var pair in JsonObject.FromJson( ReadData( "Items.json" ) ) )
					categories[ int.Parse( pair.Key ) ] = ( ItemCategory )Enum.Parse( typeof( ItemCategory ), ( string )pair.Value );
			}
			ItemCategory category;
			return categories.TryGetValue( id, out category ) ? category : ItemCategory.None;
		}

		internal static string ReadData( string file )
		{
			using( var reader = new StreamReader( typeof( ItemDatabase ).Assembly.GetManifestResourceStream( "Mimenia.SDK.data." + file ) ) )
				return reader.ReadToEnd();
		}
	}
}
