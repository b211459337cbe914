using System;
using System.ComponentModel;
using System.Linq.Expressions;
using DevExpress.XtraEditors.DXErrorProvider;

namespace Brarovo.UI.Common.EditRecords
{
    /// <summary>
    /// Модель редактируемой записи для привязки к форме: сообщает об изменении свойств и об ошибках их значений
    /// (их показывает DXErrorProvider)
    /// </summary>
    public abstract class EditRecord : IDXDataErrorInfo, INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Ошибка значения свойства propertyName (по умолчанию ошибок нет)
        /// </summary>
        public virtual void GetPropertyError(string propertyName, ErrorInfo info)
        {
        }

        /// <summary>
        /// Ошибка записи в целом (по умолчанию ошибок нет)
        /// </summary>
        public virtual void GetError(ErrorInfo info)
        {
        }

        /// <summary>
        /// Сообщить, что значение свойства изменилось: Changed(() => Name)
        /// </summary>
        protected void Changed<T>(Expression<Func<T>> property)
        {
            var handler = PropertyChanged;
            if (handler != null)
            {
                handler(this, new PropertyChangedEventArgs(GetName(property)));
            }
        }

        /// <summary>
        /// propertyName - имя этого свойства: IsProperty(() => Name, propertyName)
        /// </summary>
        protected bool IsProperty<T>(Expression<Func<T>> property, string propertyName)
        {
            return GetName(property) == propertyName;
        }

        private static string GetName<T>(Expression<Func<T>> property)
        {
            return ((MemberExpression)property.Body).Member.Name;
        }
    }
}
