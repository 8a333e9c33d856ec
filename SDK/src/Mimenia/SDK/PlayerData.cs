using System;
using System.Collections.Generic;
using UnityEngine;

namespace Mimenia.SDK
{
	/// <summary>
	/// The active player's save: one JSON object in PlayerPrefs with each subscriber's part under its key.
	/// </summary>
	public static class PlayerData
	{
		public const string SaveKey = "player";

		private static readonly Dictionary<string, Func<Player, JsonObject>> serializers = new Dictionary<string, Func<Player, JsonObject>>();
		private static readonly Dictionary<string, Action<Player, JsonObject>> deserializers = new Dictionary<string, Action<Player, JsonObject>>();
		private static JsonObject loaded;

		static PlayerData()
		{
			SerializationSubscribe( "items", p => p.Items.Serialize(), ( p, data ) => p.Items.Deserialize( data ) );
		}

		/// <summary>
		/// A key that joins after the load is handed its part at once; a key already known keeps its state.
		/// </summary>
		public static void SerializationSubscribe( string key, Func<Player, JsonObject> serialize, Action<Player, JsonObject> deserialize )
		{
			bool known = serializers.ContainsKey( key );
			serializers[ key ] = serialize;
			deserializers[ key ] = deserialize;
			if( !known && loaded != null )
				deserialize( Player.Active, Part( key ) );
		}

		/// <summary>
		/// The game's start: loads the active player's save and makes that player current.
		/// </summary>
		public static void Load()
		{
			loaded = JsonObject.FromJson( PlayerPrefs.GetString( SaveKey, "{}" ) );
			Player.Active = Player.Current = new Player();
			foreach( var pair in deserializers )
				pair.Value( Player.Active, Part( pair.Key ) );
		}

		public static void Save()
		{
			JsonObject save = new JsonObject();
			foreach( var pair in serializers )
			{
				JsonObject part = pair.Value( Player.Active );
				if( part != null )
					save[ pair.Key ] = part;
			}
			loaded = save;
			PlayerPrefs.SetString( SaveKey, save.ToJson() );
		}

		private static JsonObject Part( string key )
		{
			object part;
			return loaded.TryGetValue( key, out part ) ? part as JsonObject : null;
		}
	}
}
