/*
 * Modal dialog asking for one string: a prompt label, a text box filled with the initial value,
 * and OK and Cancel buttons. The caller reads UserString once ShowDialog returns OK.
 */
using System.Drawing;
using System.Windows.Forms;
using Brarovo.Framework.Properties;

namespace Brarovo.Windows.Forms.Controls.BrarovoGrid
{
	/// <summary>
	/// Диалог ввода строки (например, нового заголовка колонки)
	/// </summary>
	public class StringEditDialog : Form
	{
		private readonly TextBox textBox;

		public StringEditDialog(string caption, string prompt, string initialString)
		{
			Text = caption;
			FormBorderStyle = FormBorderStyle.FixedDialog;
			StartPosition = FormStartPosition.CenterParent;
			MinimizeBox = false;
			MaximizeBox = false;
			ShowInTaskbar = false;
			// Layout sums for a 320-wide client area: the text box is 296 wide (320 minus 12 on
			// each side); with the default button width of 75, Cancel ends at 233 + 75 = 308, and
			// OK ends at 227, leaving a 6-pixel gap.
			ClientSize = new Size(320, 100);

			var label = new Label { Text = prompt, Location = new Point(12, 12), AutoSize = true };
			textBox = new TextBox { Text = initialString, Location = new Point(12, 34), Width = 296, Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right };
			var okButton = new Button { Text = "OK", DialogResult = DialogResult.OK, Location = new Point(152, 66), Anchor = AnchorStyles.Bottom | AnchorStyles.Right };
			var cancelButton = new Button { Text = Resources.Cancel, DialogResult = DialogResult.Cancel, Location = new Point(233, 66), Anchor = AnchorStyles.Bottom | AnchorStyles.Right };
			Controls.AddRange(new Control[] { label, textBox, okButton, cancelButton });
			// The Enter key presses OK and Esc presses Cancel; the buttons' DialogResult closes
			// the modal form with that result.
			AcceptButton = okButton;
			CancelButton = cancelButton;
		}

		/// <summary>
		/// Введённая строка
		/// </summary>
		public string UserString
		{
			// Read straight from the text box, so the value stays available after the dialog
			// closes, until the form is disposed.
			get { return textBox.Text; }
		}
	}
}
