// Stand-in for DevExpress XtraEditors (not served): button, label, panels, split container and list boxes,
// built on System.Windows.Forms.
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.Utils.Controls;
using DevExpress.XtraEditors.Controls;

namespace DevExpress.XtraEditors
{
    public enum ImageLocation
    {
        Default,
        MiddleCenter,
        MiddleLeft,
        MiddleRight,
        TopCenter,
        BottomCenter
    }

    /// <summary>Кнопка (WinForms Button внутри); нажатие закрывает форму с её DialogResult.</summary>
    public class SimpleButton : BaseStyleControl, IButtonControl, IXtraResizableControl
    {
        private readonly Button button;
        private ImageLocation imageLocation;

        public SimpleButton()
        {
            button = new Button { Dock = DockStyle.Fill, UseVisualStyleBackColor = true };
            button.Click += (s, e) => OnClick(e);
            button.KeyDown += (s, e) => OnKeyDown(e);
            Controls.Add(button);
            Size = new Size(75, 23);
        }

        public DialogResult DialogResult { get; set; }

        public Image Image
        {
            get { return button.Image; }
            set { button.Image = value; }
        }

        public ImageLocation ImageLocation
        {
            get { return imageLocation; }
            set
            {
                imageLocation = value;
                // In this stub, TopCenter and BottomCenter fall through to a centred image placed
                // before the text. In DevExpress, those locations put the image above or below the
                // caption.
                button.ImageAlign = value == ImageLocation.MiddleRight ? ContentAlignment.MiddleRight
                    : value == ImageLocation.MiddleLeft ? ContentAlignment.MiddleLeft : ContentAlignment.MiddleCenter;
                button.TextImageRelation = value == ImageLocation.MiddleRight ? TextImageRelation.TextBeforeImage
                    : value == ImageLocation.MiddleCenter ? TextImageRelation.Overlay : TextImageRelation.ImageBeforeText;
            }
        }

        /// <summary>Наименьший размер, в который помещаются текст и картинка.</summary>
        Size IXtraResizableControl.MinSize
        {
            get
            {
                var text = TextRenderer.MeasureText(Text ?? string.Empty, Font);
                var imageWidth = Image == null ? 0 : Image.Width + 4;
                return new Size(text.Width + imageWidth + 16, Math.Max(text.Height, Image == null ? 0 : Image.Height) + 8);
            }
        }

        public void NotifyDefault(bool value)
        {
            button.NotifyDefault(value);
        }

        public void PerformClick()
        {
            if (CanSelect) OnClick(EventArgs.Empty);
        }

        /// <summary>
        /// Как у кнопки WinForms: форма получает DialogResult кнопки до обработчиков Click, и обработчик может сбросить
        /// его в None, чтобы форма осталась открытой. Mono закрывает модальную форму сразу при присвоении DialogResult,
        /// поэтому до обработчиков значение кладётся в поле формы, а закрывает форму присвоение после них.
        /// </summary>
        protected override void OnClick(EventArgs e)
        {
            var form = FindForm();
            if (form == null || DialogResult == DialogResult.None)
            {
                base.OnClick(e);
                return;
            }
            var field = typeof(Form).GetField("dialog_result", BindingFlags.Instance | BindingFlags.NonPublic)
                        ?? typeof(Form).GetField("dialogResult", BindingFlags.Instance | BindingFlags.NonPublic);
            if (field == null)
            {
                base.OnClick(e);
                form.DialogResult = DialogResult;
                return;
            }
            field.SetValue(form, DialogResult);
            base.OnClick(e);
            var result = form.DialogResult;
            if (result == DialogResult.None) return;
            field.SetValue(form, DialogResult.None);
            form.DialogResult = result;
        }

        protected override void OnTextChanged(EventArgs e)
        {
            base.OnTextChanged(e);
            button.Text = Text;
        }

        protected override void OnGotFocus(EventArgs e)
        {
            base.OnGotFocus(e);
            button.Focus();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            Appearance.ApplyTo(button);
            base.OnPaint(e);
        }
    }

    /// <summary>Надпись: рисует свой текст по Appearance.</summary>
    public class LabelControl : BaseStyleControl
    {
        public LabelControl()
        {
            SetStyle(ControlStyles.Selectable, false);
            SetStyle(ControlStyles.ResizeRedraw | ControlStyles.SupportsTransparentBackColor, true);
            BackColor = Color.Transparent;
            Size = new Size(63, 13);
        }

        protected override void OnTextChanged(EventArgs e)
        {
            base.OnTextChanged(e);
            var size = TextRenderer.MeasureText(Text ?? string.Empty, Appearance.Options.UseFont && Appearance.Font != null ? Appearance.Font : Font);
            if (size.Width > Width) Width = size.Width;
            Invalidate();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            var a = Appearance;
            var font = a.Options.UseFont && a.Font != null ? a.Font : Font;
            var color = a.Options.UseForeColor ? a.ForeColor : ForeColor;
            if (!Enabled) color = SystemColors.GrayText;
            if (a.Options.UseBackColor) e.Graphics.Clear(a.BackColor);
            var flags = TextFormatFlags.Left | TextFormatFlags.WordBreak;
            if (a.TextOptions.HAlignment == HorzAlignment.Center) flags |= TextFormatFlags.HorizontalCenter;
            if (a.TextOptions.HAlignment == HorzAlignment.Far) flags |= TextFormatFlags.Right;
            if (a.TextOptions.WordWrap == WordWrap.NoWrap) flags &= ~TextFormatFlags.WordBreak;
            if (a.TextOptions.Trimming == Trimming.EllipsisCharacter) flags |= TextFormatFlags.EndEllipsis;
            TextRenderer.DrawText(e.Graphics, Text, font, ClientRectangle, color, flags);
        }
    }

    /// <summary>Панель с рамкой.</summary>
    public class PanelControl : Control, ISupportInitialize
    {
        public PanelControl()
        {
            SetStyle(ControlStyles.ResizeRedraw | ControlStyles.SupportsTransparentBackColor, true);
            SetStyle(ControlStyles.Selectable, false);
            Size = new Size(200, 100);
        }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            ControlPaint.DrawBorder(e.Graphics, ClientRectangle, SystemColors.ControlDark, ButtonBorderStyle.Solid);
        }
    }

    /// <summary>Панель с заголовком (Text) сверху.</summary>
    public class GroupControl : PanelControl
    {
        private bool showCaption = true;

        public bool ShowCaption
        {
            get { return showCaption; }
            set
            {
                showCaption = value;
                PerformLayout();
                Invalidate();
            }
        }

        private int CaptionHeight
        {
            get { return showCaption ? Font.Height + 6 : 0; }
        }

        public override Rectangle DisplayRectangle
        {
            get
            {
                var r = ClientRectangle;
                return new Rectangle(r.X + 2, r.Y + CaptionHeight + 2, Math.Max(0, r.Width - 4), Math.Max(0, r.Height - CaptionHeight - 4));
            }
        }

        protected override void OnTextChanged(EventArgs e)
        {
            base.OnTextChanged(e);
            Invalidate();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            if (!showCaption) return;
            var caption = new Rectangle(1, 1, Width - 2, CaptionHeight - 1);
            e.Graphics.FillRectangle(SystemBrushes.ControlLight, caption);
            TextRenderer.DrawText(e.Graphics, Text, Font, caption, ForeColor, TextFormatFlags.Left | TextFormatFlags.VerticalCenter);
        }
    }

    public class SplitGroupPanel : PanelControl
    {
    }

    /// <summary>Две панели и перетаскиваемый разделитель между ними (Horizontal — панели рядом).</summary>
    public class SplitContainerControl : Control, ISupportInitialize
    {
        private const int SplitterWidth = 5;
        private bool horizontal = true;
        private int splitterPosition = 100;
        private bool dragging;

        public SplitContainerControl()
        {
            Panel1 = new SplitGroupPanel();
            Panel2 = new SplitGroupPanel();
            Controls.Add(Panel1);
            Controls.Add(Panel2);
            Size = new Size(400, 300);
        }

        public SplitGroupPanel Panel1 { get; private set; }
        public SplitGroupPanel Panel2 { get; private set; }

        public bool Horizontal
        {
            get { return horizontal; }
            set
            {
                horizontal = value;
                Cursor = value ? Cursors.VSplit : Cursors.HSplit;
                PerformLayout();
            }
        }

        public int SplitterPosition
        {
            get { return splitterPosition; }
            set
            {
                splitterPosition = Math.Max(0, value);
                PerformLayout();
            }
        }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
            PerformLayout();
        }

        protected override void OnLayout(LayoutEventArgs levent)
        {
            base.OnLayout(levent);
            var r = ClientRectangle;
            if (horizontal)
            {
                var p = Math.Min(splitterPosition, Math.Max(0, r.Width - SplitterWidth));
                Panel1.Bounds = new Rectangle(0, 0, p, r.Height);
                Panel2.Bounds = new Rectangle(p + SplitterWidth, 0, Math.Max(0, r.Width - p - SplitterWidth), r.Height);
            }
            else
            {
                var p = Math.Min(splitterPosition, Math.Max(0, r.Height - SplitterWidth));
                Panel1.Bounds = new Rectangle(0, 0, r.Width, p);
                Panel2.Bounds = new Rectangle(0, p + SplitterWidth, r.Width, Math.Max(0, r.Height - p - SplitterWidth));
            }
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            dragging = e.Button == MouseButtons.Left;
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            if (dragging) SplitterPosition = horizontal ? e.X : e.Y;
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            dragging = false;
        }
    }

    /// <summary>Список (WinForms ListBox внутри) из Items или из DataSource.</summary>
    public class BaseListBoxControl : BaseStyleControl, ISupportInitialize
    {
        private object dataSource;

        public BaseListBoxControl()
        {
            InnerList = CreateInnerList();
            InnerList.Dock = DockStyle.Fill;
            InnerList.IntegralHeight = false;
            InnerList.SelectedIndexChanged += (s, e) =>
            {
                var handler = SelectedIndexChanged;
                if (handler != null) handler(this, EventArgs.Empty);
            };
            InnerList.KeyDown += (s, e) => OnKeyDown(e);
            InnerList.DoubleClick += (s, e) => OnDoubleClick(e);
            Controls.Add(InnerList);
            Size = new Size(120, 95);
        }

        public event EventHandler SelectedIndexChanged;

        public object DataSource
        {
            get { return dataSource; }
            set
            {
                dataSource = value;
                OnDataSourceChanged();
            }
        }

        public object SelectedItem
        {
            get { return InnerList.SelectedItem; }
            set { InnerList.SelectedItem = value; }
        }

        internal ListBox InnerList { get; private set; }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
            Fill();
        }

        internal virtual ListBox CreateInnerList()
        {
            return new ListBox();
        }

        /// <summary>Строки источника данных (IList, IListSource или перечисление).</summary>
        internal IEnumerable DataSourceRows()
        {
            var listSource = dataSource as IListSource;
            return listSource != null ? listSource.GetList() : dataSource as IEnumerable;
        }

        internal virtual void OnDataSourceChanged()
        {
            Fill();
        }

        /// <summary>Показывает пункты заново.</summary>
        internal virtual void Fill()
        {
        }
    }

    public class ListBoxControl : BaseListBoxControl
    {
        public ListBoxControl()
        {
            Items = new ListBoxItemCollection();
            Items.Changed += (s, e) => Fill();
        }

        public ListBoxItemCollection Items { get; private set; }

        internal override void Fill()
        {
            if (Items == null) return;
            var selected = SelectedItem;
            InnerList.BeginUpdate();
            InnerList.Items.Clear();
            foreach (var item in DataSourceRows() ?? Items) InnerList.Items.Add(item);
            InnerList.EndUpdate();
            if (selected != null && InnerList.Items.Contains(selected)) SelectedItem = selected;
        }
    }

    /// <summary>Список с флажками: пункты Items (из DataSource — по одному на строку).</summary>
    public class CheckedListBoxControl : BaseListBoxControl
    {
        private bool filling;

        public CheckedListBoxControl()
        {
            Items = new CheckedListBoxItemCollection();
            Items.Changed += (s, e) => Fill();
            ((CheckedListBox)InnerList).ItemCheck += (s, e) =>
            {
                if (filling) return;
                filling = true;
                Items[e.Index].CheckState = e.NewValue;
                filling = false;
            };
        }

        public CheckedListBoxItemCollection Items { get; private set; }

        public bool CheckOnClick
        {
            get { return ((CheckedListBox)InnerList).CheckOnClick; }
            set { ((CheckedListBox)InnerList).CheckOnClick = value; }
        }

        public IList CheckedIndices
        {
            get
            {
                var indices = new ArrayList();
                for (var i = 0; i < Items.Count; i++)
                {
                    if (Items[i].CheckState == CheckState.Checked) indices.Add(i);
                }
                return indices;
            }
        }

        public IList CheckedItems
        {
            get
            {
                var values = new ArrayList();
                foreach (CheckedListBoxItem item in Items)
                {
                    if (item.CheckState == CheckState.Checked) values.Add(item.Value);
                }
                return values;
            }
        }

        internal override ListBox CreateInnerList()
        {
            return new CheckedListBox();
        }

        /// <summary>Пункты — строки источника данных, неотмеченные.</summary>
        internal override void OnDataSourceChanged()
        {
            var rows = DataSourceRows();
            if (rows == null) return;
            filling = true;
            Items.Clear();
            foreach (var row in rows) Items.Add(row);
            filling = false;
            Fill();
        }

        internal override void Fill()
        {
            if (Items == null || filling) return;
            filling = true;
            var list = (CheckedListBox)InnerList;
            var top = list.TopIndex;
            list.BeginUpdate();
            list.Items.Clear();
            foreach (CheckedListBoxItem item in Items) list.Items.Add(item, item.CheckState);
            list.EndUpdate();
            if (top < list.Items.Count) list.TopIndex = top;
            filling = false;
        }
    }
}
