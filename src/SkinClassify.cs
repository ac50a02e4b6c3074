public class SkinClassify
{
    /// <summary>
    /// None is the ball skins, Theme the brick themes; the value is the thousands digit of the item id.
    /// </summary>
    public enum SkinType
    {
        None,
        Theme
    }
}
