namespace Brarovo.UI.PrintTemplates.Reports.OP6
{
    /// <summary>
    /// Количество продукта, отпущенное по типу оплаты (и в час закрытия заказов, если форма почасовая)
    /// </summary>
    public class OP6TemplateItem
    {
        public OP6TemplateItem(string productName, string productCode, string productUnit, string paymentType, decimal amount)
            : this(productName, productCode, productUnit, paymentType, null, paymentType, amount, 0)
        {
        }

        /// <param name="productName">продукт</param>
        /// <param name="productCode">его код</param>
        /// <param name="productUnit">единица измерения</param>
        /// <param name="paymentType">тип оплаты (заголовок графы)</param>
        /// <param name="paymentTypeId">id типа оплаты</param>
        /// <param name="sortPaymentType">ключ порядка граф</param>
        /// <param name="amount">количество</param>
        /// <param name="numericHour">час (0 - графа не по часам)</param>
        public OP6TemplateItem(string productName, string productCode, string productUnit, string paymentType, string paymentTypeId, string sortPaymentType,
            decimal amount, int numericHour)
        {
            ProductName = productName;
            ProductCode = productCode;
            ProductUnit = productUnit;
            PaymentType = paymentType;
            PaymentTypeId = paymentTypeId;
            SortPaymentType = sortPaymentType;
            Amount = amount;
            NumericHour = numericHour;
        }

        public string ProductName { get; private set; }

        public string ProductCode { get; private set; }

        public string ProductUnit { get; private set; }

        public string PaymentType { get; private set; }

        public string PaymentTypeId { get; private set; }

        public string SortPaymentType { get; private set; }

        public decimal Amount { get; private set; }

        public int NumericHour { get; private set; }
    }
}
