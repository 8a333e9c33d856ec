namespace Mimenia.SDK.GUI
{
	/// <summary>
	/// The roulette window, from which bonus prizes are granted.
	/// </summary>
	public class UIRoulette : WindowBase
	{
	}
}
