using System.Drawing;
using System.Windows.Forms;
using Brarovo.Framework.UI.Common;

namespace Brarovo.UI.AlcoholTurnover
{
    /// <summary>
    /// Вкладка алкогольной декларации. Самих отчётов по обороту алкогольной продукции в исходном коде продукта нет,
    /// поэтому вкладка показывает своё название и прямо говорит об этом
    /// </summary>
    public class AlcoholTabPage : BaseTabPage
    {
        public AlcoholTabPage(string tabBaseName)
            : base(tabBaseName)
        {
        }

        public override string GetTabPageId()
        {
            return GetType().FullName;
        }

        public override UserControl CreateControl()
        {
            var control = new UserControl();
            control.Controls.Add(new Label
            {
                Dock = DockStyle.Fill,
                TextAlign = ContentAlignment.MiddleCenter,
                Text = string.Format("{0}\r\n\r\nОтчёта нет: отчёты по алкогольной декларации не входят в исходный код продукта.", TabBaseName)
            });
            return control;
        }
    }
}
