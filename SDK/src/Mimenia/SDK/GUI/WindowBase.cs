using System;
using System.Collections.Generic;
using System.Linq;
using Mimenia.SDK.Entities;
using UnityEngine;

namespace Mimenia.SDK.GUI
{
	/// <summary>
	/// A registry of the live elements of one kind.
	/// </summary>
	public class GUIElement<T> : MonoBehaviour where T : GUIElement<T>
	{
		private static readonly List<T> elements = new List<T>();

		protected virtual void Awake()
		{
			elements.Add( ( T )this );
		}

		protected virtual void OnDestroy()
		{
			elements.Remove( ( T )this );
		}

		public static U GetElement<U>() where U : T
		{
			return elements.OfType<U>().FirstOrDefault();
		}
	}

	/// <summary>
	/// A window; one is open at a time, so opening a window closes the others.
	/// </summary>
	public class WindowBase : GUIElement<WindowBase>
	{
		internal static readonly List<WindowBase> opened = new List<WindowBase>();

		public event Action OnThisClosed;

		protected override void Awake()
		{
			base.Awake();
			gameObject.SetActive( false );
		}

		public bool Open()
		{
			foreach( var window in opened.ToArray() )
				if( window != this )
					window.Close( true );
			if( !opened.Contains( this ) )
			{
				opened.Add( this );
				gameObject.SetActive( true );
				OnOpen();
			}
			return true;
		}

		public virtual bool Open( EntityBase _entity )
		{
			return Open();
		}

		public virtual void OnOpen()
		{
		}

		public virtual void OnClose()
		{
		}

		/// <summary>
		/// No closing animation plays here, so the window closes at once either way.
		/// </summary>
		public void Close( bool immediately )
		{
			if( !opened.Remove( this ) )
				return;
			gameObject.SetActive( false );
			OnClose();
			if( OnThisClosed != null )
				OnThisClosed();
		}
	}
}
