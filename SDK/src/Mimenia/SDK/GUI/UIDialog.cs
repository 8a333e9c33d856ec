/*
 * Fills the registered dialog window's title, text and price, wires each button to its ButtonInfo,
 * and opens it; WindowBase.Open then closes any other open window. Buttons beyond the given infos
 * are hidden, and infos beyond the buttons are dropped.
 */
using System;
using Mimenia.SDK.Items;
using UnityEngine;
using UnityEngine.UI;

namespace Mimenia.SDK.GUI
{
	/// <summary>
	/// A question with a price; each button shows its text on a Text and its colour on an Image of its own object.
	/// </summary>
	public class UIDialog : WindowBase
	{
		public Text Title;
		public Text Text;
		public Text Price;
		public Button[] Buttons;
		public Sprite BlueSprite;
		public Sprite RedSprite;

		public static void Show( string _title, string _text, Item _price, ButtonInfo[] _buttons )
		{
			UIDialog dialog = GetElement<UIDialog>();
			dialog.Title.text = _title;
			dialog.Text.text = _text;
			dialog.Price.text = _price != null ? _price.Count + " x item " + _price.Id : "";
			for( int i = 0; i < dialog.Buttons.Length; i++ )
			{
				Button button = dialog.Buttons[ i ];
				// Clearing first keeps a reused button from also firing the actions of an earlier
				// Show.
				button.onClick.RemoveAllListeners();
				button.gameObject.SetActive( i < _buttons.Length );
				if( i >= _buttons.Length )
					continue;
				ButtonInfo info = _buttons[ i ];
				button.GetComponent<Text>().text = info.Text;
				button.GetComponent<Image>().sprite = info.Type == ButtonType.Blue ? dialog.BlueSprite : dialog.RedSprite;
				// info is declared inside the loop, so each listener keeps its own; closing before
				// Action runs lets an Action that calls Show again leave the dialog open.
				button.onClick.AddListener( () =>
				{
					if( info.CloseOnClick )
						dialog.Close( false );
					info.Action();
				} );
			}
			dialog.Open();
		}

		public class ButtonInfo
		{
			public readonly string Text;
			public readonly Action Action;
			public readonly ButtonType Type;
			public readonly bool CloseOnClick;

			public ButtonInfo( string _text, Action _action, ButtonType _type, bool _closeOnClick )
			{
				Text = _text;
				Action = _action;
				Type = _type;
				CloseOnClick = _closeOnClick;
			}
		}

		public enum ButtonType : byte
		{
			Blue,
			Red
		}
	}
}
