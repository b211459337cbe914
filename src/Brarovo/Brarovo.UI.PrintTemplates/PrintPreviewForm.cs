/*
 * Shows rendered form text in a read-only monospace text box, so the plain-text tables keep their
 * columns aligned. A toolbar offers saving the shown text to a file and closing the window. SaveTo
 * writes the same text without the dialog.
 */
using System;
using System.Drawing;
using System.IO;
using System.Text;
using System.Windows.Forms;

namespace Brarovo.UI.PrintTemplates
{
    /// <summary>
    /// Окно предварительного просмотра печатных форм: текст форм и кнопка сохранения в файл
    /// </summary>
    public class PrintPreviewForm : Form
    {
        private readonly TextBox textBox;

        public PrintPreviewForm(string caption, string text)
        {
            Text = caption;
            ClientSize = new Size(900, 600);
            StartPosition = FormStartPosition.CenterScreen;

            // Newlines are normalized to Environment.NewLine because a multiline TextBox breaks
            // only on full CR LF. Replacing "\r\n" first stops existing CR LF pairs from turning
            // into CR CR LF.
            textBox = new TextBox
            {
                Multiline = true,
                ReadOnly = true,
                WordWrap = false,
                ScrollBars = ScrollBars.Both,
                Dock = DockStyle.Fill,
                BackColor = SystemColors.Window,
                Font = new Font(FontFamily.GenericMonospace, 9f),
                Text = text.Replace("\r\n", "\n").Replace("\n", Environment.NewLine)
            };
            // Puts the caret at the start with nothing selected, so the text does not open fully
            // highlighted.
            textBox.Select(0, 0);

            var toolStrip = new ToolStrip { Dock = DockStyle.Top, GripStyle = ToolStripGripStyle.Hidden };
            toolStrip.Items.Add(new ToolStripButton("Сохранить в файл...", null, (sender, args) => Save()));
            toolStrip.Items.Add(new ToolStripButton("Закрыть", null, (sender, args) => Close()));

            // The fill control is added before the top-docked toolbar. WinForms docks the
            // later-added toolbar first, so the text box fills only the space left below it and is
            // not hidden underneath.
            Controls.Add(textBox);
            Controls.Add(toolStrip);
        }

        /// <summary>Текст форм в окне</summary>
        public string ReportText
        {
            get { return textBox.Text; }
        }

        /// <summary>
        /// Сохранить текст форм в файл (UTF-8)
        /// </summary>
        public void SaveTo(string fileName)
        {
            // This overwrites any existing file. Encoding.UTF8 writes a byte-order mark before the
            // text.
            File.WriteAllText(fileName, textBox.Text, Encoding.UTF8);
        }

        private void Save()
        {
            // The suggested file name is the window caption plus ".txt". The file is written only
            // when the dialog returns OK, and the dialog is disposed afterward.
            using (var dialog = new SaveFileDialog { Filter = "Текст (*.txt)|*.txt|Все файлы (*.*)|*.*", FileName = Text + ".txt" })
            {
                if (dialog.ShowDialog(this) == DialogResult.OK)
                {
                    SaveTo(dialog.FileName);
                }
            }
        }
    }
}
