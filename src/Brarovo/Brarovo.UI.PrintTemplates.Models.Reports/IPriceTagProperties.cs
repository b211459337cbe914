using System;
using Brarovo.Data;

namespace Brarovo.UI.PrintTemplates.Models.Reports
{
    /// <summary>
    /// Параметры печати ценников: дата и юридическое лицо
    /// </summary>
    public interface IPriceTagProperties
    {
        /// <summary>Дата цен</summary>
        DateTime Date { get; }

        /// <summary>Юридическое лицо, от имени которого печатаются ценники</summary>
        JurPerson JurPerson { get; }
    }
}
