using System.Collections.Generic;
using UnityEngine;

namespace Mimenia.SDK.Items
{
	/// <summary>
	/// The items a player holds, by item id; saved with the player under "items".
	/// </summary>
	public class PlayerItems
	{
		private readonly Dictionary<int, long> counts = new Dictionary<int, long>();

		public long GetCount( int id )
		{
			long count;
			return counts.TryGetValue( id, out count ) ? count : 0;
		}

		public void AddItem( Item item, GameObject source, StatisticTag tag, ProcessMethod method, DisplayType display )
		{
			counts[ item.Id ] = GetCount( item.Id ) + item.Count;
			if( display == DisplayType.Popup )
				Debug.Log( "Received " + item.Count + " of item " + item.Id );
		}

		/// <summary>
		/// Takes the item's count; without enough nothing is taken.
		/// </summary>
		public bool TakeItem( Item item )
		{
			if( GetCount( item.Id ) < item.Count )
				return false;
			counts[ item.Id ] -= item.Count;
			return true;
		}

		internal JsonObject Serialize()
		{
			JsonObject data = new JsonObject();
			foreach( var pair in counts )
				data[ pair.Key.ToString() ] = pair.Value;
			return data;
		}

		internal void Deserialize( JsonObject data )
		{
			counts.Clear();
			if( data != null )
				foreach( var pair in data )
					counts[ int.Parse( pair.Key ) ] = data.Get<long>( pair.Key, 0 );
		}
	}

	public enum StatisticTag : byte
	{
		InApp,
		Buy
	}

	public enum ProcessMethod : byte
	{
		Direct
	}

	public enum DisplayType : byte
	{
		Popup
	}
}
