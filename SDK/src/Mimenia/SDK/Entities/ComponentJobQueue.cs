using System;
using System.Linq;
using Mimenia.SDK.Items;
using UnityEngine;

namespace Mimenia.SDK.Entities
{
	/// <summary>
	/// A building's job queue: the icons of its update types and the settings of their updates.
	/// </summary>
	public class ComponentJobQueue : MonoBehaviour
	{
		public enum UpdateType : byte
		{
			Speed,
			Capacity,
			Income
		}

		public Sprite[] UpdateIcons;
		public JobQueueSettings Settings;
	}

	public class JobQueueSettings
	{
		public bool AllowUpdates = true;
		/// <summary>One per update type, in the enum's order.</summary>
		public UpdateSetting[] UpdateSettings;

		/// <summary>
		/// The first level above _level at which the type has an upgrade step, or -1 when there is none.
		/// </summary>
		public int GetNextUpgradeLevel( int _level, ComponentJobQueue.UpdateType _type )
		{
			Item[] prices = UpdateSettings[ ( byte )_type ].Prices;
			for( int level = _level + 1 ; level < prices.Length ; level++ )
				if( prices[ level ] != null )
					return level;
			return -1;
		}

		/// <summary>
		/// The price of reaching _level, or null when the type has no step there.
		/// </summary>
		public Item GetUpdatePriceForLevel( int _level, ComponentJobQueue.UpdateType _type )
		{
			Item[] prices = UpdateSettings[ ( byte )_type ].Prices;
			return _level > 0 && _level < prices.Length ? prices[ _level ] : null;
		}

		/// <summary>
		/// The bonus of the type at _level, as a fraction.
		/// </summary>
		public float GetUpdateKoefForLevel( int _level, ComponentJobQueue.UpdateType _type )
		{
			float[] koefs = UpdateSettings[ ( byte )_type ].Koefs;
			return koefs[ Math.Min( _level, koefs.Length - 1 ) ];
		}
	}

	/// <summary>
	/// Prices[level] is the price of reaching that level (null: no step); Koefs[level] is the bonus there.
	/// </summary>
	public class UpdateSetting
	{
		public Item[] Prices;
		public float[] Koefs;
	}

	public class ComponentJobQueueData
	{
		public readonly EntityBase Entity;
		public readonly ComponentJobQueue Owner;
		private readonly int[] levels;

		public ComponentJobQueueData( EntityBase _entity, ComponentJobQueue _owner )
		{
			Entity = _entity;
			Owner = _owner;
			levels = new int[ _owner.Settings.UpdateSettings.Length ];
		}

		public JobQueueSettings Settings
		{
			get { return Owner.Settings; }
		}

		/// <summary>
		/// The building's level: the lowest of its types' levels.
		/// </summary>
		public int GetUpdateLevel()
		{
			return levels.Min();
		}

		public int GetUpdateLevel( ComponentJobQueue.UpdateType _type )
		{
			return levels[ ( byte )_type ];
		}

		/// <summary>
		/// Pays the price of the type's next level, then raises the type to it.
		/// </summary>
		public bool TryUpdate( ComponentJobQueue.UpdateType _type )
		{
			Item price = Settings.GetUpdatePriceForLevel( levels[ ( byte )_type ] + 1, _type );
			bool paid = false;
			if( price != null )
				Payment.Pay( price, StatisticTag.Buy, () => { levels[ ( byte )_type ]++; paid = true; }, null, Owner.gameObject );
			return paid;
		}
	}
}
