// Stand-in for DevExpress XtraEditors.Repository (not served): the settings of an editor, shared by a stand-alone
// editor (its Properties) and by grid/tree columns, which create an editor from them and show values through them.
using System;
using System.Collections;
using System.ComponentModel;
using System.Globalization;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Mask;
using DevExpress.XtraPrinting;

namespace DevExpress.XtraEditors.Repository
{
    public class RepositoryItem : Component, ISupportInitialize
    {
        private bool readOnly;

        public RepositoryItem()
        {
            Appearance = new AppearanceObject();
            DisplayFormat = new FormatInfo();
            EditFormat = new FormatInfo();
        }

        public event KeyPressEventHandler KeyPress;

        /// <summary>Настройки изменились: редактор показывает себя заново.</summary>
        internal event EventHandler PropertiesChanged;

        public AppearanceObject Appearance { get; private set; }
        public BorderStyles BorderStyle { get; set; }
        public FormatInfo DisplayFormat { get; private set; }
        public FormatInfo EditFormat { get; private set; }
        public EditValueChangedFiringMode EditValueChangedFiringMode { get; set; }
        public string Name { get; set; }

        public bool ReadOnly
        {
            get { return readOnly; }
            set { readOnly = value; RaisePropertiesChanged(); }
        }

        /// <summary>Идёт инициализация (между BeginInit и EndInit): настройки задаёт код дизайнера.</summary>
        internal bool Initializing { get; private set; }

        public void BeginInit()
        {
            Initializing = true;
        }

        public void EndInit()
        {
            Initializing = false;
            RaisePropertiesChanged();
        }

        public virtual void Assign(RepositoryItem item)
        {
            var a = item.Appearance;
            if (a.Options.UseBackColor) Appearance.BackColor = a.BackColor;
            if (a.Options.UseForeColor) Appearance.ForeColor = a.ForeColor;
            if (a.Options.UseFont) Appearance.Font = a.Font;
            Appearance.Options.UseTextOptions = a.Options.UseTextOptions;
            Appearance.TextOptions.HAlignment = a.TextOptions.HAlignment;
            BorderStyle = item.BorderStyle;
            CopyFormat(item.DisplayFormat, DisplayFormat);
            CopyFormat(item.EditFormat, EditFormat);
            EditValueChangedFiringMode = item.EditValueChangedFiringMode;
            Name = item.Name;
            readOnly = item.ReadOnly;
            KeyPress = item.KeyPress;
            RaisePropertiesChanged();
        }

        /// <summary>Элемент печати ячейки: её текст и значение.</summary>
        public virtual IVisualBrick GetBrick(PrintCellHelperInfo info)
        {
            return new TextBrick { Text = info.DisplayText, TextValue = info.EditValue };
        }

        /// <summary>Редактор с этими настройками (для правки в ячейке).</summary>
        internal virtual BaseEdit CreateEditor()
        {
            return null;
        }

        /// <summary>Текст, которым показывается значение.</summary>
        internal virtual string GetDisplayText(object value)
        {
            return DisplayFormat.GetDisplayText(value);
        }

        /// <summary>Значение из введённого текста; false, если текст не годится.</summary>
        internal virtual bool TryParse(string text, out object value)
        {
            value = text;
            return true;
        }

        internal void RaisePropertiesChanged()
        {
            var handler = PropertiesChanged;
            if (handler != null) handler(this, EventArgs.Empty);
        }

        internal void RaiseKeyPress(object sender, KeyPressEventArgs e)
        {
            var handler = KeyPress;
            if (handler != null) handler(sender, e);
        }

        private static void CopyFormat(FormatInfo from, FormatInfo to)
        {
            to.FormatType = from.FormatType;
            to.FormatString = from.FormatString;
            to.Format = from.Format;
        }

        internal static T CreateEditor<T>(RepositoryItem source) where T : BaseEdit, new()
        {
            var edit = new T();
            edit.PropertiesCore.Assign(source);
            return edit;
        }
    }

    public class RepositoryItemCollection : NotifyingCollection
    {
        public void AddRange(RepositoryItem[] items)
        {
            foreach (var item in items) AddItem(item);
        }
    }

    public class RepositoryItemTextEdit : RepositoryItem
    {
        private string nullText;

        public RepositoryItemTextEdit()
        {
            Mask = new MaskProperties();
        }

        public MaskProperties Mask { get; private set; }
        public int MaxLength { get; set; }
        public bool ValidateOnEnterKey { get; set; }

        public string NullText
        {
            get { return nullText; }
            set { nullText = value; RaisePropertiesChanged(); }
        }

        public override void Assign(RepositoryItem item)
        {
            var source = item as RepositoryItemTextEdit;
            if (source != null)
            {
                Mask.Assign(source.Mask);
                MaxLength = source.MaxLength;
                nullText = source.NullText;
                ValidateOnEnterKey = source.ValidateOnEnterKey;
            }
            base.Assign(item);
        }

        internal override BaseEdit CreateEditor()
        {
            return CreateEditor<TextEdit>(this);
        }

        internal override string GetDisplayText(object value)
        {
            if (value == null || value is DBNull) return nullText ?? string.Empty;
            // Only numeric masks act as display format in this stub, while DevExpress also applies
            // DateTime masks when UseMaskAsDisplayFormat is set.
            if (Mask.MaskType == MaskType.Numeric && Mask.UseMaskAsDisplayFormat && !string.IsNullOrEmpty(Mask.EditMask))
            {
                return new FormatInfo { FormatType = FormatType.Numeric, FormatString = Mask.EditMask }.GetDisplayText(value);
            }
            return base.GetDisplayText(value);
        }

        /// <summary>С числовой маской годится только число; пустой текст — null.</summary>
        internal override bool TryParse(string text, out object value)
        {
            // DateTime and RegEx masks take any text here unchecked, while DevExpress restricts
            // typed input to what the mask allows.
            if (Mask.MaskType != MaskType.Numeric)
            {
                value = text;
                return true;
            }
            value = null;
            if (string.IsNullOrWhiteSpace(text)) return true;
            decimal number;
            if (!decimal.TryParse(text, NumberStyles.Number, CultureInfo.CurrentCulture, out number)) return false;
            value = number;
            return true;
        }
    }

    public class RepositoryItemMemoEdit : RepositoryItemTextEdit
    {
        internal override BaseEdit CreateEditor()
        {
            return CreateEditor<MemoEdit>(this);
        }
    }

    public class RepositoryItemButtonEdit : RepositoryItemTextEdit
    {
        private TextEditStyles textEditStyle;

        public RepositoryItemButtonEdit()
        {
            Buttons = new EditorButtonCollection { Owner = this };
            Buttons.Changed += (s, e) => RaisePropertiesChanged();
        }

        public EditorButtonCollection Buttons { get; private set; }

        public TextEditStyles TextEditStyle
        {
            get { return textEditStyle; }
            set { textEditStyle = value; RaisePropertiesChanged(); }
        }

        public override void Assign(RepositoryItem item)
        {
            var source = item as RepositoryItemButtonEdit;
            if (source != null)
            {
                textEditStyle = source.TextEditStyle;
                Buttons.Clear();
                foreach (EditorButton button in source.Buttons)
                {
                    Buttons.AddRange(new[] { new EditorButton(button.Kind) { Visible = button.Visible } });
                }
            }
            base.Assign(item);
        }

        internal override BaseEdit CreateEditor()
        {
            return CreateEditor<ButtonEdit>(this);
        }
    }

    public class RepositoryItemTimeEdit : RepositoryItemButtonEdit
    {
    }

    public class RepositoryItemPopupBase : RepositoryItemButtonEdit
    {
        public RepositoryItemPopupBase()
        {
            Buttons.AddRange(new[] { new EditorButton(ButtonPredefines.Combo) });
            Buttons.HasDefaultButtons = true;
        }

        public DefaultBoolean AllowDropDownWhenReadOnly { get; set; }

        public override void Assign(RepositoryItem item)
        {
            var source = item as RepositoryItemPopupBase;
            if (source != null) AllowDropDownWhenReadOnly = source.AllowDropDownWhenReadOnly;
            base.Assign(item);
        }
    }

    public class RepositoryItemComboBox : RepositoryItemPopupBase
    {
        private readonly ComboBoxItemCollection items;

        public RepositoryItemComboBox()
        {
            items = CreateItems();
            items.Changed += (s, e) => RaisePropertiesChanged();
        }

        public DefaultBoolean AllowNullInput { get; set; }

        public ComboBoxItemCollection Items
        {
            get { return items; }
        }

        internal virtual ComboBoxItemCollection CreateItems()
        {
            return new ComboBoxItemCollection();
        }

        /// <summary>Значение, которое даёт пункт списка.</summary>
        internal virtual object ItemValue(object item)
        {
            return item;
        }

        /// <summary>Текст пункта списка выбирает пункт; иной текст становится значением сам.</summary>
        internal override bool TryParse(string text, out object value)
        {
            foreach (var item in items)
            {
                if (GetDisplayText(ItemValue(item)) == text)
                {
                    value = ItemValue(item);
                    return true;
                }
            }
            value = string.IsNullOrEmpty(text) ? null : text;
            return true;
        }

        public override void Assign(RepositoryItem item)
        {
            var source = item as RepositoryItemComboBox;
            if (source != null)
            {
                AllowNullInput = source.AllowNullInput;
                items.Clear();
                items.AddRange((ICollection)source.Items);
            }
            base.Assign(item);
        }

        internal override BaseEdit CreateEditor()
        {
            return CreateEditor<ComboBoxEdit>(this);
        }
    }

    public class RepositoryItemImageComboBox : RepositoryItemComboBox
    {
        public new ImageComboBoxItemCollection Items
        {
            get { return (ImageComboBoxItemCollection)base.Items; }
        }

        public object LargeImages { get; set; }
        public object SmallImages { get; set; }

        internal override ComboBoxItemCollection CreateItems()
        {
            return new ImageComboBoxItemCollection();
        }

        internal override object ItemValue(object item)
        {
            var imageItem = item as ImageComboBoxItem;
            return imageItem != null ? imageItem.Value : item;
        }

        internal override BaseEdit CreateEditor()
        {
            return CreateEditor<ImageComboBoxEdit>(this);
        }

        /// <summary>Значение показывается описанием его пункта.</summary>
        internal override string GetDisplayText(object value)
        {
            var item = Items.GetItem(value);
            return item != null ? item.Description : base.GetDisplayText(value);
        }
    }

    public class RepositoryItemCheckedComboBoxEdit : RepositoryItemPopupBase
    {
        public RepositoryItemCheckedComboBoxEdit()
        {
            Items = new CheckedListBoxItemCollection();
            Items.Changed += (s, e) => RaisePropertiesChanged();
        }

        public int DropDownRows { get; set; }

        public CheckedListBoxItemCollection Items { get; private set; }

        public override void Assign(RepositoryItem item)
        {
            var source = item as RepositoryItemCheckedComboBoxEdit;
            if (source != null)
            {
                DropDownRows = source.DropDownRows;
                Items.Clear();
                foreach (CheckedListBoxItem listItem in source.Items)
                {
                    Items.Add(new CheckedListBoxItem(listItem.Value, listItem.Description, listItem.CheckState));
                }
            }
            base.Assign(item);
        }

        internal override BaseEdit CreateEditor()
        {
            return CreateEditor<CheckedComboBoxEdit>(this);
        }

        /// <summary>Отмеченные пункты через запятую.</summary>
        internal override string GetDisplayText(object value)
        {
            // The value argument is ignored here, so every value shows the same text, taken from
            // this repository's own check states; DevExpress builds the text from the value it is
            // given.
            var parts = new System.Collections.Generic.List<string>();
            foreach (CheckedListBoxItem item in Items)
            {
                if (item.CheckState == CheckState.Checked) parts.Add(item.ToString());
            }
            return string.Join(", ", parts);
        }
    }

    public class RepositoryItemDateEdit : RepositoryItemPopupBase
    {
        /// <summary>
        /// No CreateEditor override, so editing in a cell gets the ButtonEdit inherited from
        /// RepositoryItemButtonEdit, while DevExpress opens a DateEdit with a calendar drop-down.
        /// </summary>
        public RepositoryItemDateEdit()
        {
            CalendarTimeProperties = new RepositoryItemTimeEdit();
        }

        public RepositoryItemTimeEdit CalendarTimeProperties { get; private set; }

        internal override bool TryParse(string text, out object value)
        {
            value = null;
            if (string.IsNullOrWhiteSpace(text)) return true;
            DateTime date;
            if (!DateTime.TryParse(text, CultureInfo.CurrentCulture, DateTimeStyles.None, out date)) return false;
            value = date;
            return true;
        }
    }

    public class RepositoryItemSpinEdit : RepositoryItemButtonEdit
    {
        public RepositoryItemSpinEdit()
        {
            Buttons.AddRange(new[] { new EditorButton(ButtonPredefines.SpinUp), new EditorButton(ButtonPredefines.SpinDown) });
        }

        public bool IsFloatValue { get; set; }
        public decimal MaxValue { get; set; }
        public decimal MinValue { get; set; }

        public override void Assign(RepositoryItem item)
        {
            var source = item as RepositoryItemSpinEdit;
            if (source != null)
            {
                IsFloatValue = source.IsFloatValue;
                MaxValue = source.MaxValue;
                MinValue = source.MinValue;
            }
            base.Assign(item);
        }

        internal override BaseEdit CreateEditor()
        {
            return CreateEditor<SpinEdit>(this);
        }

        /// <summary>Число в пределах MinValue..MaxValue (если пределы заданы); целое, если не IsFloatValue.</summary>
        internal override bool TryParse(string text, out object value)
        {
            value = null;
            decimal number;
            if (!decimal.TryParse(text, NumberStyles.Number, CultureInfo.CurrentCulture, out number)) return false;
            if (!IsFloatValue && number != decimal.Truncate(number)) return false;
            value = Clamp(number);
            return true;
        }

        internal decimal Clamp(decimal number)
        {
            if (MinValue == 0 && MaxValue == 0) return number;
            return Math.Max(MinValue, Math.Min(MaxValue, number));
        }
    }

    public class RepositoryItemCheckEdit : RepositoryItem
    {
        private string caption;
        private CheckStyles checkStyle;

        public RepositoryItemCheckEdit()
        {
            RadioGroupIndex = -1;
        }

        public bool AutoWidth { get; set; }
        public CheckStyles CheckStyle
        {
            get { return checkStyle; }
            set { checkStyle = value; RaisePropertiesChanged(); }
        }
        public string DisplayValueChecked { get; set; }
        public string DisplayValueUnchecked { get; set; }
        public int RadioGroupIndex { get; set; }

        public string Caption
        {
            get { return caption; }
            set { caption = value; RaisePropertiesChanged(); }
        }

        public override void Assign(RepositoryItem item)
        {
            var source = item as RepositoryItemCheckEdit;
            if (source != null)
            {
                AutoWidth = source.AutoWidth;
                checkStyle = source.CheckStyle;
                DisplayValueChecked = source.DisplayValueChecked;
                DisplayValueUnchecked = source.DisplayValueUnchecked;
                RadioGroupIndex = source.RadioGroupIndex;
                caption = source.Caption;
            }
            base.Assign(item);
        }

        internal override BaseEdit CreateEditor()
        {
            return CreateEditor<CheckEdit>(this);
        }

        /// <summary>Флажок печатается текстом DisplayValueChecked/DisplayValueUnchecked, если он задан.</summary>
        public override IVisualBrick GetBrick(PrintCellHelperInfo info)
        {
            var text = info.EditValue is bool ? ((bool)info.EditValue ? DisplayValueChecked : DisplayValueUnchecked) : null;
            return text != null ? new TextBrick { Text = text, TextValue = info.EditValue } : base.GetBrick(info);
        }

        internal override string GetDisplayText(object value)
        {
            if (value is bool)
            {
                var text = (bool)value ? DisplayValueChecked : DisplayValueUnchecked;
                if (text != null) return text;
            }
            return base.GetDisplayText(value);
        }
    }

    public class RepositoryItemRadioGroup : RepositoryItem
    {
        public RepositoryItemRadioGroup()
        {
            Items = new RadioGroupItemCollection();
            Items.Changed += (s, e) => RaisePropertiesChanged();
        }

        public RadioGroupItemCollection Items { get; private set; }

        public override void Assign(RepositoryItem item)
        {
            var source = item as RepositoryItemRadioGroup;
            if (source != null)
            {
                Items.Clear();
                foreach (RadioGroupItem radioItem in source.Items) Items.AddRange(new[] { radioItem });
            }
            base.Assign(item);
        }

        internal override BaseEdit CreateEditor()
        {
            return CreateEditor<RadioGroup>(this);
        }

        internal override string GetDisplayText(object value)
        {
            foreach (RadioGroupItem item in Items)
            {
                if (Equals(item.Value, value)) return item.Description;
            }
            return base.GetDisplayText(value);
        }
    }
}
