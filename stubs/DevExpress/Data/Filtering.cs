// Stand-in for DevExpress.Data.Filtering (not served): filter criteria of a grid view (ColumnView.ActiveFilterCriteria):
// field and value operands, the Contains function and AND/OR groups, evaluated against a row's field values.
using System;
using System.Globalization;
using System.Linq;

namespace DevExpress.Data.Filtering
{
    /// <summary>Условие фильтра; вычисляется над значениями полей строки.</summary>
    public abstract class CriteriaOperator
    {
        /// <summary>Значение условия для строки; field — значение поля строки по имени.</summary>
        internal abstract object Evaluate(Func<string, object> field);

        internal bool Fit(Func<string, object> field)
        {
            return Evaluate(field) as bool? == true;
        }
    }

    /// <summary>Значение поля строки.</summary>
    public class OperandProperty : CriteriaOperator
    {
        public OperandProperty(string propertyName)
        {
            PropertyName = propertyName;
        }

        public string PropertyName { get; private set; }

        internal override object Evaluate(Func<string, object> field)
        {
            return field(PropertyName);
        }
    }

    /// <summary>Постоянное значение.</summary>
    public class OperandValue : CriteriaOperator
    {
        public OperandValue(object value)
        {
            Value = value;
        }

        public object Value { get; private set; }

        internal override object Evaluate(Func<string, object> field)
        {
            return Value;
        }
    }

    public enum FunctionOperatorType
    {
        Contains
    }

    /// <summary>Функция над операндами; Contains — первый операнд содержит второй (текстом, без учёта регистра).</summary>
    public class FunctionOperator : CriteriaOperator
    {
        public FunctionOperator(FunctionOperatorType operatorType, params CriteriaOperator[] operands)
        {
            OperatorType = operatorType;
            Operands = operands;
        }

        public FunctionOperatorType OperatorType { get; private set; }

        public CriteriaOperator[] Operands { get; private set; }

        internal override object Evaluate(Func<string, object> field)
        {
            var text = Convert.ToString(Operands[0].Evaluate(field), CultureInfo.CurrentCulture) ?? string.Empty;
            var part = Convert.ToString(Operands[1].Evaluate(field), CultureInfo.CurrentCulture) ?? string.Empty;
            return CultureInfo.CurrentCulture.CompareInfo.IndexOf(text, part, CompareOptions.IgnoreCase) >= 0;
        }
    }

    public enum GroupOperatorType
    {
        And,
        Or
    }

    /// <summary>Все (And) или хотя бы одно (Or) из условий.</summary>
    public class GroupOperator : CriteriaOperator
    {
        public GroupOperator(GroupOperatorType operatorType, params CriteriaOperator[] operands)
        {
            OperatorType = operatorType;
            Operands = operands;
        }

        public GroupOperatorType OperatorType { get; private set; }

        public CriteriaOperator[] Operands { get; private set; }

        internal override object Evaluate(Func<string, object> field)
        {
            return OperatorType == GroupOperatorType.And ? Operands.All(o => o.Fit(field)) : Operands.Any(o => o.Fit(field));
        }
    }
}
