using System;
using Mimenia.SDK.Items;
using UnityEngine;

namespace Mimenia.SDK
{
	public static class Payment
	{
		/// <summary>
		/// Takes the price from the current player's items and calls onSuccess; without enough nothing is
		/// taken and onFail, when given, is called.
		/// </summary>
		public static void Pay( Item price, StatisticTag tag, Action onSuccess, Action onFail, GameObject source )
		{
			if( Player.Current.Items.TakeItem( price ) )
				onSuccess();
			else if( onFail != null )
				onFail();
		}
	}
}
