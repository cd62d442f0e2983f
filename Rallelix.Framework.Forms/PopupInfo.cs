namespace Rallelix.Framework.Forms
{
    /// <summary>
    /// State of an open popup, held by PopupBaseForm.PopInfo.
    /// </summary>
    public class PopupInfo
    {
    }
}
