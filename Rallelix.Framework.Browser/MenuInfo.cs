namespace Rallelix.Framework.Browser
{
    /// <summary>
    /// One row of BP_MenuInfo, kept in the menu tree node's Tag.
    /// </summary>
    public class MenuInfo
    {
        public string MenuID;
        public string PMenuID;
        public string MenuType;
        public string MenuName;
        public string ModuleID;
        public string FormID;
        public string AssemblyName;
    }
}
