using System.Collections.Generic;
using System.Linq;

namespace Mimenia.SDK.Entities
{
	/// <summary>
	/// An entity of a player's city; its component data are kept in Data.
	/// </summary>
	public class EntityBase
	{
		public EntityData EntityData = new EntityData();
		public readonly List<object> Data = new List<object>();

		public T GetData<T>() where T : class
		{
			return Data.OfType<T>().FirstOrDefault();
		}
	}

	public class EntityData
	{
		public string name;
		public EntityCategory Category;
	}

	public enum EntityCategory : byte
	{
		None,
		Production,
		Military,
		Transport
	}

	public class EntityList : List<EntityBase>
	{
		public T GetEntity<T>() where T : EntityBase
		{
			return this.OfType<T>().FirstOrDefault();
		}
	}
}
