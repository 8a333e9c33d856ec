/// <summary>
/// A world object that reacts to a tap; taps reach it through GameCamera.Tap.
/// </summary>
public interface IClickable
{
    void OnTap();
}
