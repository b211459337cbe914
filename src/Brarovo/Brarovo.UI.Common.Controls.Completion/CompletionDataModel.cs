using System.Collections.Generic;

namespace Brarovo.UI.Common.Controls.Completion
{
    /// <summary>
    /// Данные выпадающего списка редактора с автодополнением (<see cref="Brarovo.UI.Common.BrarovoCompletion"/>)
    /// </summary>
    public abstract class CompletionDataModel
    {
        /// <summary>
        /// Пункты списка; текст пункта - его ToString()
        /// </summary>
        public abstract IList<object> GetItems();

        /// <summary>
        /// Значение редактора, которое даёт пункт (по умолчанию сам пункт)
        /// </summary>
        public virtual object GetValue(object item)
        {
            return item;
        }
    }
}
