using System.Windows.Forms;

namespace Brarovo.Framework.Common
{
    /// <summary>
    /// Главное окно приложения: владелец диалогов и окно, через которое код из других потоков попадает в поток
    /// интерфейса. Задаёт запуск программы.
    /// </summary>
    public static class MainFormInstance
    {
        public static Form MainForm { get; set; }
    }
}
