/// <summary>
/// Skin icon states; NotUsed is zero and therefore the default.
/// </summary>
public enum IconState
{
	NotUsed = 0,
	InUse = 1,
	New = 2,
}
