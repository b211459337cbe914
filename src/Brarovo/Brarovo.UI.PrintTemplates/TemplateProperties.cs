using System;
using System.Collections;
using System.Threading;

namespace Brarovo.UI.PrintTemplates
{
    /// <summary>
    /// Реквизиты печатной формы (шапка организации, номер, дата, период). Ключ словаря форм отчёта, поэтому
    /// сравнимы: формы упорядочены по <see cref="SortKeys"/>. Равна только сама себе: формы с одинаковыми
    /// реквизитами (например, два документа с одним номером и датой) остаются разными и идут в порядке создания.
    /// </summary>
    public abstract class TemplateProperties : IComparable<TemplateProperties>, IComparable
    {
        private static long created;

        private readonly long order = Interlocked.Increment(ref created);

        private readonly PrintTemplateHeaderSettings header;

        protected TemplateProperties(PrintTemplateHeaderSettings header)
        {
            this.header = header;
        }

        /// <summary>Шапка: организация и подразделение</summary>
        public PrintTemplateHeaderSettings Header
        {
            get { return header; }
        }

        /// <summary>
        /// Значения, по которым упорядочены формы (по очереди; null - раньше любого значения)
        /// </summary>
        protected abstract object[] SortKeys { get; }

        public int CompareTo(TemplateProperties other)
        {
            if (ReferenceEquals(this, other))
            {
                return 0;
            }
            if (other == null)
            {
                return 1;
            }
            var keys = SortKeys;
            var otherKeys = other.SortKeys;
            for (var i = 0; i < keys.Length && i < otherKeys.Length; i++)
            {
                var result = Comparer.Default.Compare(keys[i], otherKeys[i]);
                if (result != 0)
                {
                    return result;
                }
            }
            return order.CompareTo(other.order);
        }

        int IComparable.CompareTo(object obj)
        {
            return CompareTo((TemplateProperties)obj);
        }
    }
}
