namespace Brarovo.UI.PrintTemplates.Documents.OP12
{
    /// <summary>
    /// Строка ОП-12: изделие, продано (количество, цена, сумма) и по учётным ценам (себестоимость)
    /// </summary>
    public class OP12TemplateItem
    {
        public OP12TemplateItem(int num, string calculationCardNumber, string name, string code, decimal amount, decimal price, decimal sum,
            decimal factCost, decimal factSum, string note)
        {
            Num = num;
            CalculationCardNumber = calculationCardNumber;
            Name = name;
            Code = code;
            Amount = amount;
            Price = price;
            Sum = sum;
            FactCost = factCost;
            FactSum = factSum;
            Note = note;
        }

        /// <summary>Номер по порядку</summary>
        public int Num { get; private set; }

        /// <summary>Номер по калькуляционной карточке</summary>
        public string CalculationCardNumber { get; private set; }

        public string Name { get; private set; }

        public string Code { get; private set; }

        public decimal Amount { get; private set; }

        /// <summary>Цена продажи</summary>
        public decimal Price { get; private set; }

        /// <summary>Сумма продажи</summary>
        public decimal Sum { get; private set; }

        /// <summary>Учётная цена (себестоимость единицы)</summary>
        public decimal FactCost { get; private set; }

        /// <summary>Учётная сумма (себестоимость)</summary>
        public decimal FactSum { get; private set; }

        public string Note { get; private set; }
    }
}
