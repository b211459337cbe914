using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Brarovo.UI.Common.Controls.WizardControl;

namespace Brarovo.Windows.Forms
{
    /// <summary>
    /// Мастер: модальное окно, которое показывает страницы <see cref="WizardPage"/> по очереди кнопками "Назад" и
    /// "Далее"; на последней странице кнопка "Далее" называется <see cref="LastNextName"/> и закрывает мастер с OK.
    /// Страницы можно добавлять и убирать, пока мастер открыт (страница может добавить следующие за ней).
    /// </summary>
    public class WizardControl : Form
    {
        private const string NextName = "Далее >";

        private readonly List<WizardPage> pages = new List<WizardPage>();

        private readonly Panel pagePanel;

        private readonly Button buttonBack;

        private readonly Button buttonCancel;

        private WizardPage currentPage;

        /// <summary>
        /// Кнопка "Далее": страница делает её недоступной, пока введённое неверно
        /// </summary>
        public readonly Button buttonNext;

        public WizardControl()
        {
            pagePanel = new Panel { Dock = DockStyle.Fill, Padding = new Padding(8) };
            var buttonsPanel = new Panel { Dock = DockStyle.Bottom, Height = 40 };
            buttonBack = new Button { Text = "< Назад", Size = new Size(90, 25), Anchor = AnchorStyles.Top | AnchorStyles.Right };
            buttonNext = new Button { Text = NextName, Size = new Size(90, 25), Anchor = AnchorStyles.Top | AnchorStyles.Right };
            buttonCancel = new Button { Text = "Отмена", Size = new Size(90, 25), Anchor = AnchorStyles.Top | AnchorStyles.Right, DialogResult = DialogResult.Cancel };
            buttonsPanel.Controls.AddRange(new Control[] { buttonBack, buttonNext, buttonCancel });
            buttonsPanel.Layout += (sender, args) =>
            {
                buttonCancel.Location = new Point(buttonsPanel.Width - buttonCancel.Width - 10, 8);
                buttonNext.Location = new Point(buttonCancel.Left - buttonNext.Width - 16, 8);
                buttonBack.Location = new Point(buttonNext.Left - buttonBack.Width - 6, 8);
            };
            buttonBack.Click += (sender, args) => GoBack();
            buttonNext.Click += (sender, args) => GoNext();
            Controls.Add(pagePanel);
            Controls.Add(buttonsPanel);
            CancelButton = buttonCancel;
            StartPosition = FormStartPosition.CenterParent;
            MinimizeBox = false;
            MaximizeBox = false;
            ShowInTaskbar = false;
            LastNextName = "Готово";
        }

        /// <summary>
        /// Надпись кнопки "Далее" на последней странице
        /// </summary>
        public string LastNextName { get; set; }

        /// <summary>
        /// Страницы мастера по порядку
        /// </summary>
        public IList<WizardPage> Pages
        {
            get { return pages.AsReadOnly(); }
        }

        /// <summary>
        /// Страница, которая сейчас показана
        /// </summary>
        public WizardPage CurrentPage
        {
            get { return currentPage; }
        }

        public void AddPage(WizardPage page)
        {
            page.Wizard = this;
            page.Visible = false;
            page.Dock = DockStyle.Fill;
            pages.Add(page);
            FitPage(page);
            UpdateButtons();
        }

        public void RemovePage(WizardPage page)
        {
            if (!pages.Remove(page))
            {
                return;
            }
            pagePanel.Controls.Remove(page);
            page.Wizard = null;
            UpdateButtons();
        }

        /// <summary>
        /// Показать мастер модально, начиная с первой страницы
        /// </summary>
        public DialogResult DoModal(IWin32Window owner)
        {
            return ShowDialog(owner);
        }

        /// <summary>
        /// Перейти вперёд: страница проверяется и сохраняет введённое; с последней страницы мастер закрывается с OK
        /// </summary>
        public void GoNext()
        {
            if (currentPage == null)
            {
                return;
            }
            string validationResult;
            if (!currentPage.ValidatePageState(out validationResult))
            {
                MessageBox.Show(this, validationResult, Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            if (!currentPage.BeforeNext())
            {
                return;
            }
            var index = pages.IndexOf(currentPage);
            if (index == pages.Count - 1)
            {
                DialogResult = DialogResult.OK;
                return;
            }
            ShowPage(pages[index + 1], true);
        }

        /// <summary>
        /// Вернуться на предыдущую страницу (введённое на текущей не сохраняется)
        /// </summary>
        public void GoBack()
        {
            var index = pages.IndexOf(currentPage);
            if (index > 0)
            {
                ShowPage(pages[index - 1], false);
            }
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            if (pages.Count > 0)
            {
                ShowPage(pages[0], true);
            }
        }

        private void ShowPage(WizardPage page, bool byNextButton)
        {
            if (currentPage != null)
            {
                currentPage.Visible = false;
            }
            currentPage = page;
            if (!pagePanel.Controls.Contains(page))
            {
                pagePanel.Controls.Add(page);
            }
            page.Visible = true;
            buttonNext.Enabled = true;
            UpdateButtons();
            page.OnActivate(byNextButton);
        }

        private void UpdateButtons()
        {
            var index = pages.IndexOf(currentPage);
            buttonBack.Enabled = index > 0;
            buttonNext.Text = index >= 0 && index == pages.Count - 1 ? LastNextName : NextName;
        }

        /// <summary>
        /// Окно растёт, чтобы вместить страницу её собственного размера
        /// </summary>
        private void FitPage(WizardPage page)
        {
            var extra = Size - pagePanel.Size;
            var needed = new Size(page.Width + pagePanel.Padding.Horizontal, page.Height + pagePanel.Padding.Vertical) + extra;
            Size = new Size(Math.Max(Width, needed.Width), Math.Max(Height, needed.Height));
        }
    }
}
