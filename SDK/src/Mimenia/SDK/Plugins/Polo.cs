/*
 * Tracks progress on promoted bundles. Each PoloAppInfo holds a bundle name, a phase bit mask and
 * a timestamp, kept in one static list that PlayerData saves and restores under the "polo" key.
 * After a restore, and on each resume once data is loaded, GetBonus starts a server check and
 * merges locally reported package names through AddBundle. Bundles that are both Clicked and
 * Installed make up BonusCount, which drives state. SetBonus stores a prize and spends one bonus,
 * and AddItems gives that prize to the current player.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Mimenia.SDK.Tools;
using Mimenia.SDK.Items;
using Mimenia.SDK.GUI;

namespace Mimenia.SDK.Plugins
{
	/// <summary>
	/// One tracked bundle. awardedPhase is a PoloAwardPhase bit mask, and unixTime is when the
	/// entry was created or last marked.
	/// </summary>
	public class PoloAppInfo
	{
		public string bundle;
		public byte awardedPhase;
		public long unixTime;

		public PoloAppInfo( JsonObject data )
		{
			bundle = data[ "b" ].ToString();
			// A value that fails to parse leaves the field at 0, so a bad phase reads as None and
			// a bad time as the epoch.
			byte.TryParse( data[ "p" ].ToString(), out awardedPhase );
			long.TryParse( data[ "t" ].ToString(), out unixTime );
		}

		public PoloAppInfo()
		{
			
		}

		public JsonObject Serialize()
		{
			JsonObject dict = new JsonObject();
			dict.Add( "b", bundle );
			dict.Add( "p", awardedPhase.ToString() );
			dict.Add( "t", unixTime.ToString() );
			return dict;
		}

		/// <summary>
		/// Decides whether OnSerialize keeps the entry: awarded entries always, others only while
		/// under 3 days (259200 s) old, so an entry stamped 300000 s ago is dropped.
		/// </summary>
		public bool serializable
		{
			get
			{
				if ( awardedPhase == ( byte )PoloAwardPhase.Awarded )
					return true;
				return ( Clocks.UnixTime - unixTime < 3 * 24 * 60 * 60 );
			}
		}
	}

	public class Polo : MonoBehaviour
	{
		private static Polo instance;
		private static readonly string poloTag = "PoloBundles";
		private static List<PoloAppInfo> bundles = new List<PoloAppInfo>();
		private static bool loaded = false;
		public static int multiplier = 1;

		public static Item awardItem = null;
		private static AndroidJavaClass _reciever;

		/// <summary>
		/// Keeps the first instance as the singleton and subscribes to serialization once; later
		/// copies destroy their GameObject, so GetBonus runs its coroutines on the first one.
		/// </summary>
		private void Awake()
		{

			if (instance == null)
			{
				instance = this;
				PlayerData.SerializationSubscribe( "polo", OnSerialize, OnDeserialize );
			}
			else
			{
				Destroy( gameObject );
			}
		}
		private IEnumerator Start()
		{

			yield return null;
		}

		/// <summary>
		/// Refreshes only on resume, and only after OnDeserialize has run once, because GetBonus
		/// needs restored data and the instance.
		/// </summary>
		private void OnApplicationPause( bool isPaused )
		{
			if ( !isPaused && loaded )
			{
				GetBonus();
			}
		}
		private static void OnDeserialize(Player _player, JsonObject _data)
		{
			// Set before the player check, so any restore, even one for another player, turns on
			// refresh on resume.
			loaded = true;
			if(_player.IsCurrent()) {
				// Only the current player's data replaces the shared list, and a missing "itm" key
				// clears any pending prize.
				bundles.Clear();
				// With null data the list stays empty and no award item is pending.
				awardItem = null;
				if( _data != null )
				{
					if( _data.ContainsKey( "polo" ) )
					{
						foreach( JsonObject data in ( JsonArray )_data[ "polo" ] )
						{
							bundles.Add( new PoloAppInfo( data ) );
						}
					}
					if( _data.ContainsKey( "itm" ) )
					{
						awardItem = new Item( ( JsonObject )_data[ "itm" ] );
					}
					else
					{
						awardItem = null;
					}
				}
                // Runs even when _data is null, starting from the emptied list.
                GetBonus();
            }
		}

		private static JsonObject OnSerialize(Player _player)
		{
			// Non-current players get null. Expired entries that are not awarded are left out of
			// the saved array but stay in memory.
			if ( _player.IsCurrent() )
			{
				JsonArray json = new JsonArray();
				foreach ( PoloAppInfo info in bundles )
				{
					if ( info.serializable )
						json.Add( info.Serialize() );
				}
				JsonObject data = new JsonObject();
				data[ "polo" ] = json;
				if ( awardItem != null )
				{
					data[ "itm" ] = awardItem.Serialize();
				}
				return data;
			}
			return null;
		}

		private static void GetBonus()
		{
			// Needs instance from Awake. The server check runs as a coroutine, while UpdateValues
			// merges local entries at once.
			instance.StartCoroutine( BonusReader() );
			UpdateValues();
		}

		private static IEnumerator BonusReader()
		{
			yield return null;
			WWW www = new WWW( "http://polo.example/polo/check.php?fid=" +
							   CurrentBundle.identifier + "&UUID=" + NativeTools.IMEI );
			yield return www;
			// A network error, a reply shorter than 10 characters, or a reply whose first "]" is
			// before index 5 ends the check.
			if( !string.IsNullOrEmpty( www.error ) )
			{
				yield break;
			}
			if( string.IsNullOrEmpty( www.text ) || www.text.Length < 10 || www.text.IndexOf( "]" ) < 5 )
			{
				yield break;
			}
			string result = www.text.Substring( 0, www.text.IndexOf( "]" ) + 1 ); 
		}
        /// <summary>
        /// A pending prize outranks rolling; with no prize and no bonus the state is none.
        /// </summary>
        public static PoloState state
        {
            get
            {				
				if( awardItem != null )
					return PoloState.getprize;

                if (BonusCount > 0)
                    return PoloState.roll;

				return PoloState.none;
            }
        }

	    public static void ShowBanner()
	    {
	        TapjoyMimenia.ShowBanner();
	    }

		/// <summary>
		/// Текущий номер бонуса, если = 0 - не показываем
		/// </summary>
		/// <value>The bonus.</value>
		public static int BonusCount
		{
			get
			{
				int bonus = 0;
				// Counts entries whose mask is exactly Clicked|Installed (3), so an entry that
				// also has Awarded is not counted. Masks [3,1,3] give 2.
				for( int i = bundles.Count - 1 ; i >= 0 ; i-- )
				{
					if( bundles[ i ].awardedPhase == ( byte )( PoloAwardPhase.Clicked | PoloAwardPhase.Installed ) )
					{
						bonus++;
					}
				}
				return bonus;
			}
			set
			{
				// Only -1 is accepted. It turns the last listed entry that has both Clicked and
				// Installed into exactly Awarded, so [3,1,3] becomes [3,1,4] and the count drops
				// to 1. Any other value only logs an error.
				if( value == -1 )
				{
					for( int i = bundles.Count - 1 ; i >= 0 ; i-- )
					{
						if( ( bundles[ i ].awardedPhase & ( byte )PoloAwardPhase.Clicked ) == ( byte )PoloAwardPhase.Clicked
						   && ( bundles[ i ].awardedPhase & ( byte )PoloAwardPhase.Installed ) == ( byte )PoloAwardPhase.Installed )
						{
							bundles[ i ].awardedPhase = ( byte )PoloAwardPhase.Awarded;
							break;
						}
					}
				}
				else
				{
					Debug.LogError( "Only -1 to decrease!" );
				}
			}
		}

		public static int GetMuxCount(Item pItem)
		{
			// Scales the item count by multiplier with a floor of 1: multiplier 2 with count 5
			// gives 10, and count 0 gives 1.
			int result = multiplier * (int)pItem.Count;
			return result < 1 ? 1 : result;
		}

		public static void AddItems()
		{
			if( awardItem != null )
			{
				// The prize is cleared after it is granted, so a second call gives nothing. The
				// roulette window's GameObject is passed along with it.
				Player.Current.Items.AddItem( awardItem, GUIElement<WindowBase>.GetElement<UIRoulette>().gameObject,
											  StatisticTag.InApp, ProcessMethod.Direct, DisplayType.Popup );
				awardItem = null;
			}
		}

		public static void SetBonus(Item pItem )
		{
			// Storing the prize and spending one bonus together moves state to getprize until
			// AddItems runs.
			awardItem = pItem;
			BonusCount = -1;
		}

		/// <summary>
		/// A lookup creates any missing entry, stamped with the current time, so every name passed
		/// in ends up in the list.
		/// </summary>
		private static PoloAppInfo GetBundle( string pName )
		{
			foreach( PoloAppInfo i in bundles )
			{
				if( i.bundle.Equals( pName ) )
				{
					return i;
				}
			}
			PoloAppInfo info = new PoloAppInfo();
			info.bundle = pName;
			info.unixTime = Clocks.UnixTime;
			bundles.Add( info );
			return info;
		}

		/// <summary>
		/// Empty names and awarded entries are ignored. Server reports set Clicked, add Installed
		/// for installs, and restamp the entry. Local reports only record installs, so a locally
		/// installed bundle stays at 2 and is not counted until a server report adds Clicked.
		/// </summary>
		private static void AddBundle( string pName, bool isClick, bool fromServer = false )
		{
			if( string.IsNullOrEmpty( pName ) )
			{
				return;
			}
			PoloAppInfo info = GetBundle( pName );
			if( ( info.awardedPhase & ( byte )PoloAwardPhase.Awarded ) == ( byte )PoloAwardPhase.Awarded )
				return;

			if( fromServer )
			{
				info.awardedPhase |= ( byte )PoloAwardPhase.Clicked;
				if( !isClick )
					info.awardedPhase |= ( byte )PoloAwardPhase.Installed;
				info.unixTime = Clocks.UnixTime;
			}
			else
			{
				if( !isClick )
				{
					info.awardedPhase |= ( byte )PoloAwardPhase.Installed;
					info.unixTime = Clocks.UnixTime;
				}
			}
		}

		private static void UpdateValues()
		{
			string packageName = GetVal();
			if( !string.IsNullOrEmpty( packageName ) )
			{
				ClearVal();
				// Entries are split on ';', and the name is taken after the first ':' when that
				// colon is past index 0. So "x:com.a; com.b" adds "com.a" and "com.b", each as a
				// local install.
				string[] items = packageName.Split( new[] { ';' } );
				foreach( string item in items )
				{
					int pos = item.IndexOf( ":" );
					if( pos > 0 )
					{
						AddBundle( item.Substring( pos + 1, item.Length - pos - 1 ).Trim(), false, false );
					}
					else
					{
						AddBundle( item.Trim(), false, false );
					}
				}
			}
		}

		#region NativeMethods
		private static AndroidJavaClass reciever
		{
			get
			{
				return null;

			}
		}

		private static void SetVal( string pVal )
		{
			
		}

		private static void ClearVal()
		{
			
		}

		private static string GetVal()
		{			
			return string.Empty;
		}
		#endregion
	}

	public enum PoloAwardPhase : byte
	{
		None      = 0,
		Clicked   = 1,
		Installed = 2,
		Awarded   = 4
	}

	public enum PoloState : byte
	{
		none    = 0,
		roll    = 1,
		getprize = 2
	}
}
