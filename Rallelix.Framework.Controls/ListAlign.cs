namespace Rallelix.Framework.Controls
{
    /// <summary>
    /// How RadioListBoxDev lays out its buttons.
    /// </summary>
    public enum ListAlign
    {
        Auto = 0,
        Vertical = 1,
        Horizontal = 2
    }
}
