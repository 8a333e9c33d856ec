/*
 * Holds the last awakened manager in Instance; runs delayed actions as its own coroutines and
 * reaches windows through WindowBase's registry and open list.
 */
using System;
using System.Collections;
using Mimenia.SDK.Entities;
using UnityEngine;

namespace Mimenia.SDK.GUI
{
	public class GUIManager : MonoBehaviour
	{
		public static GUIManager Instance;

		private void Awake()
		{
			Instance = this;
		}

		public void CallTimeout( Action _action, float _seconds )
		{
			StartCoroutine( Timeout( _action, _seconds ) );
		}

		private IEnumerator Timeout( Action _action, float _seconds )
		{
			yield return new WaitForSeconds( _seconds );
			_action();
		}

		public bool AnyWindowsOpened( bool _withDialogs )
		{
			// With _withDialogs false, open UIDialog windows are ignored, so a lone open dialog
			// gives false.
			return WindowBase.opened.Exists( w => _withDialogs || !( w is UIDialog ) );
		}

		public bool OpenWindow<T>( EntityBase _entity ) where T : WindowBase
		{
			T window = WindowBase.GetElement<T>();
			return window != null && window.Open( _entity );
		}
	}
}
