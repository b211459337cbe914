// Stand-in for DevExpress XtraEditors.DXErrorProvider (not served): shows errors next to controls (WinForms ErrorProvider
// icons) and takes them from a data source that implements IDXDataErrorInfo.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace DevExpress.XtraEditors.DXErrorProvider
{
    /// <summary>
    /// Only five values here, while the DevExpress enum also has User1 through User9 for custom
    /// icons.
    /// </summary>
    public enum ErrorType
    {
        None,
        Default,
        Information,
        Warning,
        Critical
    }

    public class ErrorInfo
    {
        public ErrorInfo()
        {
            ErrorText = string.Empty;
        }

        public string ErrorText { get; set; }
        public ErrorType ErrorType { get; set; }
    }

    /// <summary>Объект данных сообщает об ошибках своих свойств.</summary>
    public interface IDXDataErrorInfo
    {
        void GetPropertyError(string propertyName, ErrorInfo info);
        void GetError(ErrorInfo info);
    }

    public class DXErrorProvider : Component, ISupportInitialize
    {
        private readonly Dictionary<Control, ErrorInfo> errors = new Dictionary<Control, ErrorInfo>();
        private readonly Dictionary<ErrorType, ErrorProvider> providers = new Dictionary<ErrorType, ErrorProvider>();
        private object dataSource;

        public DXErrorProvider()
        {
        }

        public DXErrorProvider(IContainer container)
            : this()
        {
            container.Add(this);
        }

        public ContainerControl ContainerControl { get; set; }

        public object DataSource
        {
            get { return dataSource; }
            set
            {
                var old = dataSource as BindingSource;
                if (old != null)
                {
                    old.CurrentItemChanged -= OnDataChanged;
                    old.ListChanged -= OnDataChanged;
                }
                dataSource = value;
                var binding = value as BindingSource;
                if (binding != null)
                {
                    binding.CurrentItemChanged += OnDataChanged;
                    binding.ListChanged += OnDataChanged;
                }
                UpdateBinding();
            }
        }

        public bool HasErrors
        {
            get
            {
                foreach (var info in errors.Values)
                {
                    if (!string.IsNullOrEmpty(info.ErrorText) && info.ErrorType != ErrorType.Information && info.ErrorType != ErrorType.None) return true;
                }
                return false;
            }
        }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
            UpdateBinding();
        }

        public void SetError(Control control, string errorText)
        {
            SetError(control, errorText, ErrorType.Default);
        }

        /// <summary>Текст ошибки элемента (пусто — ошибки нет).</summary>
        public string GetError(Control control)
        {
            ErrorInfo info;
            return errors.TryGetValue(control, out info) ? info.ErrorText : string.Empty;
        }

        public void SetErrorType(Control control, ErrorType errorType)
        {
            ErrorInfo info;
            SetError(control, errors.TryGetValue(control, out info) ? info.ErrorText : string.Empty, errorType);
        }

        public void ClearErrors()
        {
            foreach (var control in new List<Control>(errors.Keys)) SetError(control, string.Empty, ErrorType.Default);
            errors.Clear();
        }

        /// <summary>Ошибки свойств текущего объекта источника — у привязанных к ним элементов.</summary>
        private void UpdateBinding()
        {
            var binding = dataSource as BindingSource;
            if (ContainerControl == null || binding == null) return;
            var position = binding.Position;
            var errorInfo = (position >= 0 && position < binding.List.Count ? binding.List[position] : null) as IDXDataErrorInfo;
            UpdateControls(ContainerControl, binding, errorInfo);
        }

        private void UpdateControls(Control parent, BindingSource binding, IDXDataErrorInfo errorInfo)
        {
            foreach (Control control in parent.Controls)
            {
                foreach (Binding b in control.DataBindings)
                {
                    if (b.DataSource != binding) continue;
                    var info = new ErrorInfo();
                    if (errorInfo != null) errorInfo.GetPropertyError(b.BindingMemberInfo.BindingField, info);
                    SetError(control, info.ErrorText, info.ErrorType);
                }
                UpdateControls(control, binding, errorInfo);
            }
        }

        private void OnDataChanged(object sender, EventArgs e)
        {
            UpdateBinding();
        }

        private void SetError(Control control, string errorText, ErrorType errorType)
        {
            errors[control] = new ErrorInfo { ErrorText = errorText ?? string.Empty, ErrorType = errorType };
            foreach (var pair in providers)
            {
                if (pair.Key != errorType) pair.Value.SetError(control, string.Empty);
            }
            if (!string.IsNullOrEmpty(errorText)) Provider(errorType).SetError(control, errorText);
            else if (providers.ContainsKey(errorType)) providers[errorType].SetError(control, string.Empty);
        }

        private ErrorProvider Provider(ErrorType errorType)
        {
            ErrorProvider provider;
            if (!providers.TryGetValue(errorType, out provider))
            {
                provider = new ErrorProvider { BlinkStyle = ErrorBlinkStyle.NeverBlink };
                if (errorType == ErrorType.Information) provider.Icon = SystemIcons.Information;
                else if (errorType == ErrorType.Warning) provider.Icon = SystemIcons.Warning;
                providers.Add(errorType, provider);
            }
            return provider;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                foreach (var provider in providers.Values) provider.Dispose();
                providers.Clear();
            }
            base.Dispose(disposing);
        }
    }
}
