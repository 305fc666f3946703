/// <summary>
/// Names the two swipe directions, horizontal and vertical.
/// </summary>
public static class KJSwipe
{
	public enum SwipeType { Horizontal, Vertical }
}
