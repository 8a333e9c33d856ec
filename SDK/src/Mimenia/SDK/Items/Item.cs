/*
 * An amount of one item id, saved to JSON as "i" and "c"; its category is looked up in
 * ItemDatabase each time it is read.
 */
using System;

namespace Mimenia.SDK.Items
{
	public class Item
	{
		public int Id;
		public long Count;

		public Item( int id, int count )
		{
			Id = id;
			Count = count;
		}

		/// <summary>
		/// A missing or null "i" gives id -1 and a missing "c" gives a count of 0, so {"c":3} reads
		/// as 3 of id -1.
		/// </summary>
		public Item( JsonObject data )
		{
			Id = data.Get<int>( "i", -1 );
			Count = data.Get<long>( "c", 0 );
		}

		public ItemCategory Category
		{
			get { return ItemDatabase.GetCategory( Id ); }
		}

		public JsonObject Serialize()
		{
			JsonObject dict = new JsonObject();
			dict.Add( "i", Id );
			dict.Add( "c", Count );
			return dict;
		}
	}

	public enum ItemCategory : byte
	{
		None,
		Currency,
		Resource,
		Tool
	}

	/// <summary>
	/// Marks an int field as an item id of the given database.
	/// </summary>
	[AttributeUsage( AttributeTargets.Field )]
	public class IdAttribute : Attribute
	{
		public readonly Type Database;

		public IdAttribute( Type database )
		{
			Database = database;
		}
	}
}
