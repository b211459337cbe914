// Stand-in for DevExpress Utils (not served): appearance, text options, display formats and tool tips
// that the editors, grids and trees of this stand-in paint with.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;

namespace DevExpress.Utils
{
    public enum DefaultBoolean
    {
        True,
        False,
        Default
    }

    public enum HorzAlignment
    {
        Default,
        Near,
        Center,
        Far
    }

    public enum Trimming
    {
        Default,
        None,
        Character,
        EllipsisCharacter
    }

    public enum WordWrap
    {
        Default,
        Wrap,
        NoWrap
    }

    public enum EditorShowMode
    {
        Default,
        MouseDown,
        MouseUp
    }

    public enum FormatType
    {
        None,
        Numeric,
        DateTime,
        Custom
    }

    /// <summary>Цвета и шрифт элемента; Use*-флаги говорят, какие из них заданы.</summary>
    public class AppearanceObject
    {
        private Color backColor;
        private Color foreColor;
        private Font font;

        public AppearanceObject()
        {
            Options = new AppearanceOptions();
            TextOptions = new TextOptions();
        }

        public AppearanceOptions Options { get; private set; }

        public TextOptions TextOptions { get; private set; }

        public Color BackColor
        {
            get { return backColor; }
            set { backColor = value; Options.UseBackColor = true; }
        }

        public Color ForeColor
        {
            get { return foreColor; }
            set { foreColor = value; Options.UseForeColor = true; }
        }

        public Font Font
        {
            get { return font; }
            set { font = value; Options.UseFont = true; }
        }

        /// <summary>Переносит заданные цвета и шрифт на элемент управления.</summary>
        internal void ApplyTo(Control control)
        {
            if (Options.UseBackColor && !backColor.IsEmpty) control.BackColor = backColor;
            if (Options.UseForeColor && !foreColor.IsEmpty) control.ForeColor = foreColor;
            if (Options.UseFont && font != null) control.Font = font;
        }
    }

    public class AppearanceOptions
    {
        public bool UseBackColor { get; set; }
        public bool UseForeColor { get; set; }
        public bool UseFont { get; set; }
        public bool UseTextOptions { get; set; }
    }

    public class TextOptions
    {
        public HorzAlignment HAlignment { get; set; }
        public Trimming Trimming { get; set; }
        public WordWrap WordWrap { get; set; }
    }

    /// <summary>Формат показа значения: тип формата и строка формата.</summary>
    public class FormatInfo
    {
        public FormatType FormatType { get; set; }
        public string FormatString { get; set; }
        public IFormatProvider Format { get; set; }

        /// <summary>Текст значения по формату (то, что показывают редакторы и ячейки).</summary>
        internal string GetDisplayText(object value)
        {
            if (value == null || value is DBNull) return string.Empty;
            var provider = Format ?? CultureInfo.CurrentCulture;
            if (FormatType != FormatType.None && !string.IsNullOrEmpty(FormatString))
            {
                var formattable = value as IFormattable;
                if (formattable != null)
                {
                    return FormatString.Contains("{")
                        ? string.Format(provider, FormatString, value)
                        : formattable.ToString(FormatString, provider);
                }
            }
            return Convert.ToString(value, provider);
        }
    }

    /// <summary>
    /// This stub's mouse arguments have no Handled flag, unlike the DevExpress class, where a
    /// handler can set Handled to stop the control's own handling of the mouse event.
    /// </summary>
    public class DXMouseEventArgs : MouseEventArgs
    {
        public DXMouseEventArgs(MouseButtons button, int clicks, int x, int y, int delta)
            : base(button, clicks, x, y, delta)
        {
        }

        internal static DXMouseEventArgs From(MouseEventArgs e)
        {
            return new DXMouseEventArgs(e.Button, e.Clicks, e.X, e.Y, e.Delta);
        }
    }

    public class LayoutAllowEventArgs : EventArgs
    {
        public LayoutAllowEventArgs(string previousVersion)
        {
            PreviousVersion = previousVersion;
            Allow = true;
        }

        internal string PreviousVersion { get; private set; }
        internal bool Allow { get; set; }
    }

    public delegate void LayoutAllowEventHandler(object sender, LayoutAllowEventArgs e);

    /// <summary>Показывает всплывающие подсказки элементов (поверх WinForms <see cref="ToolTip"/>).</summary>
    public class ToolTipController : Component
    {
        private readonly ToolTip toolTip = new ToolTip();

        public ToolTipController()
        {
        }

        public ToolTipController(IContainer container)
            : this()
        {
            container.Add(this);
        }

        public int AutoPopDelay
        {
            get { return toolTip.AutoPopDelay; }
            set { toolTip.AutoPopDelay = value; }
        }

        internal void SetToolTip(Control control, string text)
        {
            toolTip.SetToolTip(control, text);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing) toolTip.Dispose();
            base.Dispose(disposing);
        }
    }
}

namespace DevExpress.Utils.Controls
{
    public interface IXtraResizableControl
    {
        System.Drawing.Size MinSize { get; }
    }
}
