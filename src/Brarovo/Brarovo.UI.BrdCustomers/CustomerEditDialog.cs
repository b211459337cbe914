/*
 * Builds a fixed-size modal form in code with three labelled text boxes 28 pixels apart, plus OK
 * and Cancel buttons. OK closes the form with DialogResult.OK only when the name is not blank.
 * After ShowDialog returns OK, the caller reads the trimmed values through the three properties.
 */
using System.Drawing;
using System.Windows.Forms;

namespace Brarovo.UI.BrdCustomers
{
    /// <summary>
    /// Окно гостя: имя, фамилия и телефон; имя обязательно
    /// </summary>
    public class CustomerEditDialog : Form
    {
        private readonly TextBox textBoxName;

        private readonly TextBox textBoxSurname;

        private readonly TextBox textBoxPhone;

        public CustomerEditDialog(string caption, string name, string surname, string phone)
        {
            Text = caption;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            MaximizeBox = false;
            MinimizeBox = false;
            ShowInTaskbar = false;
            ClientSize = new Size(340, 140);
            textBoxName = AddField("Имя:", name, 12);
            textBoxSurname = AddField("Фамилия:", surname, 40);
            textBoxPhone = AddField("Телефон:", phone, 68);
            var buttonOk = new Button { Text = "OK", Location = new Point(172, 104), Size = new Size(75, 25) };
            buttonOk.Click += (sender, e) =>
            {
                // buttonOk has no DialogResult of its own, so a blank or whitespace name leaves
                // the form open with focus on the name box. Enter goes through the same check
                // because this button is the AcceptButton.
                if (string.IsNullOrWhiteSpace(textBoxName.Text))
                {
                    textBoxName.Focus();
                    return;
                }
                DialogResult = DialogResult.OK;
            };
            // Cancel closes the form through its DialogResult; Escape does the same through
            // CancelButton.
            var buttonCancel = new Button { Text = "Отмена", DialogResult = DialogResult.Cancel, Location = new Point(253, 104), Size = new Size(75, 25) };
            Controls.Add(buttonOk);
            Controls.Add(buttonCancel);
            AcceptButton = buttonOk;
            CancelButton = buttonCancel;
        }

        public string CustomerName
        {
            // Surrounding spaces are removed, so "  abc " comes back as "abc".
            get { return textBoxName.Text.Trim(); }
        }

        public string CustomerSurname
        {
            get { return textBoxSurname.Text.Trim(); }
        }

        public string CustomerPhone
        {
            get { return textBoxPhone.Text.Trim(); }
        }

        private TextBox AddField(string caption, string value, int top)
        {
            Controls.Add(new Label { Text = caption, Location = new Point(12, top + 3), Size = new Size(80, 20) });
            // A null value shows as an empty box. The label sits 3 pixels lower so its text lines
            // up with the box.
            var textBox = new TextBox { Text = value ?? string.Empty, Location = new Point(96, top), Size = new Size(232, 20) };
            Controls.Add(textBox);
            return textBox;
        }
    }
}
