using System;
using System.Drawing;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace Brarovo.UI.Common.CardProcessing
{
    /// <summary>
    /// Окно "Проведите карту": номер карты вводят с клавиатуры или проводят картой через считыватель,
    /// который печатает дорожки как клавиатура (%дорожка 1?;дорожка 2?, затем Enter). Номер карты -
    /// дорожка 2 без стартового и стопового символов; без дорожек - введённый текст.
    /// </summary>
    public class CardSlideDialog : Form
    {
        private static readonly Regex Track2 = new Regex(";([^;?]*)\\?");

        private static readonly Regex Track1 = new Regex("%[A-Za-z]?([^^?]*)");

        private readonly TextBox textBoxCard;

        /// <summary>Номер считанной или введённой карты (после OK)</summary>
        public string cardNum;

        public CardSlideDialog()
        {
            Text = "Проведите карту";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            MaximizeBox = false;
            MinimizeBox = false;
            ShowInTaskbar = false;
            ClientSize = new Size(360, 110);
            Controls.Add(new Label { Text = "Проведите карту или введите её номер:", Location = new Point(12, 12), Size = new Size(336, 20) });
            textBoxCard = new TextBox { Location = new Point(12, 36), Size = new Size(336, 20) };
            Controls.Add(textBoxCard);
            var buttonOk = new Button { Text = "OK", Location = new Point(192, 72), Size = new Size(75, 25) };
            buttonOk.Click += (sender, e) => Accept();
            Controls.Add(buttonOk);
            var buttonCancel = new Button { Text = "Отмена", DialogResult = DialogResult.Cancel, Location = new Point(273, 72), Size = new Size(75, 25) };
            Controls.Add(buttonCancel);
            AcceptButton = buttonOk;
            CancelButton = buttonCancel;
        }

        /// <summary>
        /// Номер карты из того, что напечатал считыватель или пользователь
        /// </summary>
        private static string ParseCardNumber(string input)
        {
            var text = (input ?? string.Empty).Trim();
            var match = Track2.Match(text);
            if (match.Success && match.Groups[1].Length > 0)
            {
                return match.Groups[1].Value;
            }
            match = Track1.Match(text);
            if (match.Success && match.Groups[1].Length > 0)
            {
                return match.Groups[1].Value;
            }
            return text.Trim(';', '%', '?');
        }

        private void Accept()
        {
            var number = ParseCardNumber(textBoxCard.Text);
            if (number.Length == 0)
            {
                textBoxCard.Focus();
                return;
            }
            cardNum = number;
            DialogResult = DialogResult.OK;
        }
    }
}
