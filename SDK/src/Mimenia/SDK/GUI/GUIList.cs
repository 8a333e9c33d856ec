using System.Collections.Generic;
using UnityEngine;

namespace Mimenia.SDK.GUI
{
	/// <summary>
	/// A list of rows made from Prefab; cleared rows are hidden and reused.
	/// </summary>
	public class GUIList : MonoBehaviour
	{
		public GUIItem Prefab;
		private readonly List<GUIItem> items = new List<GUIItem>();
		private int used;

		public void Clear()
		{
			foreach( var item in items )
				item.gameObject.SetActive( false );
			used = 0;
		}

		public T GetItem<T>() where T : GUIItem
		{
			if( used == items.Count )
			{
				GUIItem item = Instantiate( Prefab );
				item.transform.parent = transform;
				items.Add( item );
			}
			GUIItem row = items[ used++ ];
			row.gameObject.SetActive( true );
			return ( T )row;
		}
	}

	public class GUIItem : MonoBehaviour
	{
	}

	public enum MaterialType : byte
	{
		Grayscale
	}

	public static class Materials
	{
		private static readonly Dictionary<MaterialType, Material> materials = new Dictionary<MaterialType, Material>();

		/// <summary>
		/// The art is missing here: each material is a blank placeholder named by its type.
		/// </summary>
		public static Material Get( MaterialType _type )
		{
			Material material;
			if( !materials.TryGetValue( _type, out material ) )
				materials[ _type ] = material = new Material { name = _type.ToString() };
			return material;
		}
	}
}
