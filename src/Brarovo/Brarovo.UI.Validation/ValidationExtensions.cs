/*
 * Reduces a record's record-level error and its per-property errors to the one with the highest
 * ErrorType, checking properties in the order TypeDescriptor lists them.
 */
using System.ComponentModel;
using DevExpress.XtraEditors.DXErrorProvider;

namespace Brarovo.UI.Validation
{
    public static class ValidationExtensions
    {
        /// <summary>
        /// Проверить запись: самая серьёзная из ошибок записи и её свойств (ErrorType.None - ошибок нет)
        /// </summary>
        public static ErrorInfo ValidateData(this IDXDataErrorInfo record)
        {
            var result = new ErrorInfo();
            record.GetError(result);
            foreach (PropertyDescriptor property in TypeDescriptor.GetProperties(record))
            {
                var info = new ErrorInfo();
                record.GetPropertyError(property.Name, info);
                // Strictly greater, so on equal ErrorType the earlier error stays: the
                // record-level one first, then the first property listed.
                if (info.ErrorType > result.ErrorType)
                {
                    result = info;
                }
            }
            return result;
        }
    }
}
