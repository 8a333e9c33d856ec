using Mimenia.SDK.Entities;
using Mimenia.SDK.Items;

namespace Mimenia.SDK
{
	public class Player
	{
		/// <summary>The player whose city is shown.</summary>
		public static Player Current;
		/// <summary>The player on this device.</summary>
		public static Player Active;

		public readonly PlayerItems Items = new PlayerItems();
		public readonly EntityList Entities = new EntityList();

		public bool IsCurrent()
		{
			return Current == this;
		}
	}
}
