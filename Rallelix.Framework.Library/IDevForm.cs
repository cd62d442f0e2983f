using System.Windows.Forms;

namespace Rallelix.Framework.Library
{
    /// <summary>
    /// BrowserForm 안에서 동작하는 Form의 IDL입니다.
    /// </summary>
    public interface IDevForm
    {
        /// <summary>
        /// BrowserForm 자신의 핸들을 BaseForm으로 전달하여 멤버변수 Browser로 자신의 핸들을 저장해둡니다.
        /// </summary>
        IBrowser Browser { get; set; }

        /// <summary>
        /// These flags share their names with the button properties on IBrowser.
        /// </summary>
        bool ButtonQuery { get; set; }
        /// <summary>
        /// New or 취소 버튼에 대한 표시여부를 결정합니다.
        /// </summary>
        bool ButtonNew { get; set; }

        /// <summary>
        /// Add or 추가 버튼에 대한 표시여부를 결정합니다.
        /// </summary>
        bool ButtonAdd { get; set; }

        /// <summary>
        /// Save or 저장 버튼에 대한 표시여부를 결정합니다.
        /// </summary>
        bool ButtonSave { get; set; }

        /// <summary>
        /// Delete or 삭제 버튼에 대한 표시여부를 결정합니다.
        /// </summary>
        bool ButtonDelete { get; set; }

        /// <summary>
        /// Preview or 미리보기 or 자료확인 버튼에 대한 표시여부를 결정합니다.
        /// </summary>
        bool ButtonPreview { get; set; }

        /// <summary>
        /// Print or 인쇄 버튼에 대한 표시여부를 결정합니다.
        /// </summary>
        bool ButtonPrint { get; set; }

        bool ButtonHelp { get; set; }

        /// <summary>
        /// Each Click method matches the toolbar button of the same name. None returns a value, so
        /// the caller gets no result or status back from these calls.
        /// </summary>
        void ClickQuery();
        void ClickNew();
        void ClickAdd();
        void ClickSave();
        void ClickDelete();
        void ClickPreview();
        void ClickPrint();
        void ClickHelp();
    }
}
