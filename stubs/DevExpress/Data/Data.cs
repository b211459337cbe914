// Stand-in for DevExpress Data (not served): sort/unbound/summary kinds and the data controller that a grid view
// reads its data source rows and groups through.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;

namespace DevExpress.Data
{
    /// <summary>
    /// Rows here come from an in-memory list held by the data controller, and a column handle is
    /// the index of a property descriptor in its Columns collection. GetRowValue gives null when
    /// the list or columns are not set, or when the row or column is out of range. NumericFormatter
    /// turns a standard numeric format string into an explicit pattern, and returns any other
    /// string unchanged.
    /// </summary>
    public enum ColumnSortOrder
    {
        None,
        Ascending,
        Descending
    }

    public enum UnboundColumnType
    {
        Bound,
        Integer,
        Decimal,
        DateTime,
        String,
        Boolean,
        Object
    }

    public enum SummaryItemType
    {
        Sum,
        Min,
        Max,
        Count,
        Average,
        Custom,
        None
    }

    /// <summary>Строки источника данных и группы, по которым их показывает представление.</summary>
    public class DataController
    {
        public DataController()
        {
            GroupInfo = new GroupRowInfoCollection();
            Helper = new DataControllerHelper(this);
        }

        public GroupRowInfoCollection GroupInfo { get; private set; }

        public DataControllerHelper Helper { get; private set; }

        /// <summary>Строки источника данных (задаёт представление).</summary>
        internal IList ListSource { get; set; }

        /// <summary>Поля строк; номер поля — ColumnHandle столбца.</summary>
        internal PropertyDescriptorCollection Columns { get; set; }

        public int ListSourceRowCount
        {
            get { return ListSource == null ? 0 : ListSource.Count; }
        }
    }

    public class DataControllerHelper
    {
        private readonly DataController controller;

        internal DataControllerHelper(DataController controller)
        {
            this.controller = controller;
        }

        public virtual object GetRowValue(int listSourceRow, int column)
        {
            if (controller.ListSource == null || controller.Columns == null) return null;
            if (listSourceRow < 0 || listSourceRow >= controller.ListSource.Count) return null;
            if (column < 0 || column >= controller.Columns.Count) return null;
            return controller.Columns[column].GetValue(controller.ListSource[listSourceRow]);
        }
    }

    public class GroupRowInfo
    {
        public bool Expanded { get; set; }
        public int Handle { get; set; }
    }

    public class GroupRowInfoCollection : List<GroupRowInfo>
    {
    }
}

namespace DevExpress.Data.Mask
{
    using System.Globalization;
    using System.Text;

    /// <summary>Раскрывает стандартную числовую строку формата .NET ("n2", "c0", "p1", "f3", "d") в явный шаблон ("#,##0.00").</summary>
    public static class NumericFormatter
    {
        public static string Expand(string formatString, CultureInfo culture)
        {
            if (string.IsNullOrEmpty(formatString)) return "#,##0.##";
            var kind = char.ToLowerInvariant(formatString[0]);
            int digits;
            var hasDigits = int.TryParse(formatString.Substring(1), NumberStyles.Integer, CultureInfo.InvariantCulture, out digits);
            if (formatString.Length > 1 && !hasDigits) return formatString;
            var nf = culture.NumberFormat;
            switch (kind)
            {
                case 'n': return "#,##0" + Fraction(hasDigits ? digits : nf.NumberDecimalDigits);
                case 'f': return "0" + Fraction(hasDigits ? digits : nf.NumberDecimalDigits);
                case 'd': return new string('0', hasDigits && digits > 0 ? digits : 1);
                case 'p': return "#,##0" + Fraction(hasDigits ? digits : nf.PercentDecimalDigits) + "%";
                case 'c':
                    var body = "#,##0" + Fraction(hasDigits ? digits : nf.CurrencyDecimalDigits);
                    var symbol = "\"" + nf.CurrencySymbol + "\"";
                    return nf.CurrencyPositivePattern % 2 == 0 ? symbol + body : body + symbol;
                default: return formatString;
            }
        }

        private static string Fraction(int digits)
        {
            return digits > 0 ? "." + new string('0', digits) : string.Empty;
        }
    }
}
