using System;
using System.Windows.Forms;
using Brarovo.Framework.Properties;

namespace Brarovo.UI.Common.Managers
{
    /// <summary>
    /// Управление запущенной программой бэк-офиса
    /// </summary>
    public class AppManager
    {
        public static readonly AppManager Instance = new AppManager();

        private AppManager()
        {
        }

        /// <summary>
        /// Перезапустить программу: спросить пользователя (если askUser) с текстом message, выполнить beforeRestart
        /// и запустить программу заново
        /// </summary>
        public void Restart(string message, Action beforeRestart, bool askUser)
        {
            if (askUser && MessageBox.Show(Form.ActiveForm, message, Resources.GuiUtilInfoMessageCaption, MessageBoxButtons.YesNo,
                    MessageBoxIcon.Question) != DialogResult.Yes)
            {
                return;
            }
            if (beforeRestart != null)
            {
                beforeRestart();
            }
            Application.Restart();
        }
    }
}
