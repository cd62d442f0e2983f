/*
 * Defines six enums, each member with an explicit integer value starting at 0.
 */
namespace Rallelix.Framework.Library
{
    public enum FormType
    {
        Form = 0,
        Popup = 1
    }

    public enum DataMode
    {
        View = 0,
        Edit = 1
    }

    public enum DataState
    {
        UnChanged = 0,
        Changed = 1
    }

    public enum GridMode
    {
        View = 0,
        Edit = 1
    }

    public enum OpenType
    {
        InBrowser = 0,
        Popup = 1,
        Window = 2
    }

    public enum YesNo
    {
        /// <summary>
        /// Yes is 0 and No is 1, so casting the integer 1 to YesNo gives No.
        /// </summary>
        Yes =0,
        No = 1
    }

}
