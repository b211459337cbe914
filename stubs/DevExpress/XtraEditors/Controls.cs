// Stand-in for DevExpress XtraEditors.Controls (not served): editor buttons, list items and their collections,
// and the event arguments that the editors raise.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using DevExpress.Utils;

namespace DevExpress.XtraEditors.Controls
{
    public enum BorderStyles
    {
        Default,
        NoBorder,
        Simple,
        Flat,
        Style3D
    }

    public enum ButtonPredefines
    {
        Glyph,
        Ellipsis,
        Plus,
        Combo,
        SpinUp,
        SpinDown
    }

    public enum CheckStyles
    {
        Standard,
        Radio
    }

    public enum TextEditStyles
    {
        Standard,
        HideTextEditor,
        DisableTextEditor
    }

    public enum EditValueChangedFiringMode
    {
        Default,
        Buffered
    }

    /// <summary>Кнопка в правой части редактора.</summary>
    public class EditorButton
    {
        private bool visible = true;

        public EditorButton()
            : this(ButtonPredefines.Ellipsis)
        {
        }

        public EditorButton(ButtonPredefines kind)
        {
            Kind = kind;
        }

        public ButtonPredefines Kind { get; set; }

        public bool Visible
        {
            get { return visible; }
            set
            {
                visible = value;
                if (Collection != null) Collection.RaiseChanged();
            }
        }

        internal EditorButtonCollection Collection { get; set; }

        internal string Glyph
        {
            get
            {
                switch (Kind)
                {
                    case ButtonPredefines.Ellipsis: return "...";
                    case ButtonPredefines.Plus: return "+";
                    case ButtonPredefines.Combo: return "\u25BE";
                    case ButtonPredefines.SpinUp: return "\u25B4";
                    case ButtonPredefines.SpinDown: return "\u25BE";
                    // A Glyph button gets an empty caption here and has no image to draw.
                    // DevExpress draws the button's own Image for this kind.
                    default: return string.Empty;
                }
            }
        }
    }

    public class EditorButtonCollection : NotifyingCollection
    {
        public EditorButton this[int index]
        {
            get { return (EditorButton)List[index]; }
        }

        /// <summary>Настройки, которым принадлежат кнопки.</summary>
        internal DevExpress.XtraEditors.Repository.RepositoryItem Owner { get; set; }

        /// <summary>В коллекции только кнопки по умолчанию, созданные вместе с настройками.</summary>
        internal bool HasDefaultButtons { get; set; }

        /// <summary>Добавляет кнопки; кнопки из кода дизайнера (при инициализации) заменяют кнопки по умолчанию.</summary>
        public void AddRange(EditorButton[] buttons)
        {
            if (HasDefaultButtons && Owner != null && Owner.Initializing) Clear();
            HasDefaultButtons = false;
            foreach (var button in buttons) AddItem(button);
        }

        protected override void OnInsertComplete(int index, object value)
        {
            ((EditorButton)value).Collection = this;
            base.OnInsertComplete(index, value);
        }
    }

    public class ButtonPressedEventArgs : EventArgs
    {
        public ButtonPressedEventArgs(EditorButton button)
        {
            Button = button;
        }

        public EditorButton Button { get; private set; }
    }

    public delegate void ButtonPressedEventHandler(object sender, ButtonPressedEventArgs e);

    public class ChangingEventArgs : CancelEventArgs
    {
        public ChangingEventArgs(object oldValue, object newValue)
        {
            OldValue = oldValue;
            NewValue = newValue;
        }

        internal object OldValue { get; private set; }

        public object NewValue { get; set; }
    }

    public delegate void ChangingEventHandler(object sender, ChangingEventArgs e);

    public class ClosedEventArgs : EventArgs
    {
    }

    public delegate void ClosedEventHandler(object sender, ClosedEventArgs e);

    public class CustomDisplayTextEventArgs : EventArgs
    {
        public CustomDisplayTextEventArgs(object value, string displayText)
        {
            Value = value;
            DisplayText = displayText;
        }

        internal object Value { get; private set; }

        public string DisplayText { get; set; }
    }

    public delegate void CustomDisplayTextEventHandler(object sender, CustomDisplayTextEventArgs e);

    /// <summary>Пункт списка с флажком.</summary>
    public class CheckedListBoxItem
    {
        private CheckState checkState;

        public CheckedListBoxItem(object value, CheckState checkState)
            : this(value, null, checkState)
        {
        }

        public CheckedListBoxItem(object value, string description, CheckState checkState)
        {
            Value = value;
            Description = description;
            this.checkState = checkState;
        }

        public object Value { get; set; }

        internal string Description { get; set; }

        public CheckState CheckState
        {
            get { return checkState; }
            set
            {
                checkState = value;
                if (Collection != null) Collection.RaiseChanged();
            }
        }

        internal CheckedListBoxItemCollection Collection { get; set; }

        public override string ToString()
        {
            return Description ?? Convert.ToString(Value);
        }
    }

    public class CheckedListBoxItemCollection : NotifyingCollection
    {
        public CheckedListBoxItem this[int index]
        {
            get { return (CheckedListBoxItem)List[index]; }
        }

        /// <summary>Добавляет пункт; значение, не являющееся пунктом, становится неотмеченным пунктом.</summary>
        public void Add(object item)
        {
            AddItem(item as CheckedListBoxItem ?? new CheckedListBoxItem(item, CheckState.Unchecked));
        }

        public void Add(object value, CheckState checkState)
        {
            AddItem(new CheckedListBoxItem(value, checkState));
        }

        public void AddRange(CheckedListBoxItem[] items)
        {
            foreach (var item in items) AddItem(item);
        }

        public List<object> GetCheckedValues()
        {
            var values = new List<object>();
            foreach (CheckedListBoxItem item in List)
            {
                if (item.CheckState == CheckState.Checked) values.Add(item.Value);
            }
            return values;
        }

        protected override void OnInsertComplete(int index, object value)
        {
            ((CheckedListBoxItem)value).Collection = this;
            base.OnInsertComplete(index, value);
        }
    }

    public class ComboBoxItemCollection : NotifyingCollection
    {
        public object this[int index]
        {
            get { return List[index]; }
        }

        public void Add(object item)
        {
            AddItem(item);
        }

        public void AddRange(object[] items)
        {
            foreach (var item in items) AddItem(item);
        }

        public void AddRange(ICollection items)
        {
            foreach (var item in items) AddItem(item);
        }

        public bool Contains(object item)
        {
            return List.Contains(item);
        }

        internal int IndexOf(object item)
        {
            return List.IndexOf(item);
        }
    }

    public class ImageComboBoxItem
    {
        public ImageComboBoxItem(string description, object value, int imageIndex)
        {
            Description = description;
            Value = value;
            ImageIndex = imageIndex;
        }

        internal string Description { get; private set; }
        internal object Value { get; private set; }
        internal int ImageIndex { get; private set; }

        public override string ToString()
        {
            return Description;
        }
    }

    public class ImageComboBoxItemCollection : ComboBoxItemCollection
    {
        /// <summary>Пункт, значение которого равно <paramref name="value"/>.</summary>
        internal ImageComboBoxItem GetItem(object value)
        {
            foreach (var item in List)
            {
                var imageItem = item as ImageComboBoxItem;
                if (imageItem != null && Equals(imageItem.Value, value)) return imageItem;
            }
            return null;
        }
    }

    public class ListBoxItemCollection : NotifyingCollection
    {
        public void Add(object item)
        {
            AddItem(item);
        }
    }

    public class RadioGroupItem
    {
        public RadioGroupItem(object value, string description)
        {
            Value = value;
            Description = description;
        }

        internal object Value { get; private set; }
        internal string Description { get; private set; }
    }

    public class RadioGroupItemCollection : NotifyingCollection
    {
        internal RadioGroupItem this[int index]
        {
            get { return (RadioGroupItem)List[index]; }
        }

        public void AddRange(RadioGroupItem[] items)
        {
            foreach (var item in items) AddItem(item);
        }
    }
}
