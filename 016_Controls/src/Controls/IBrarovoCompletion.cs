using System.ComponentModel;

namespace Brarovo.Windows.Forms.Controls
{
    public interface IBrarovoCompletion
    {
        event CancelEventHandler QueryCloseUp;
        /// <summary>
        /// Открыт ли попап
        /// </summary>
        bool IsPopupOpen { get; }

        /// <summary>
        /// Отображает попап  
        /// </summary>
        void ShowPopup();
    }
}
