/*
 * Holds one line of an outgoing invoice for printing: number, product data, amounts, price, cost,
 * tax and stock levels. The constructor takes sixteen positional values, thirteen of them decimal,
 * so swapped arguments still compile and must be checked by order. Nothing is computed here:
 * NdsSum and SummWithoutNds are stored as given, not derived from Price or Nds. The first nine
 * properties have private setters, while the last seven (from Nds on) are public and may be
 * changed after construction.
 */
namespace Brarovo.PluginInterfaces.PrintTemplate
{
  public class OutgoingInvoiceItemExtender
  {
    public OutgoingInvoiceItemExtender(int num, string productCode, string productName, string productForeignName, string productUnit, decimal amountInUnit, decimal amountInBaseUnit, decimal price, decimal cost, decimal nds, decimal ndsSum, decimal summWithoutNds, decimal costPrice, decimal costPriceSummary, decimal amountInStoreBefore, decimal amountInStoreAfter)
    {
      Num = num;
      ProductCode = productCode;
      ProductName = productName;
      ProductForeignName = productForeignName;
      ProductUnit = productUnit;
      AmountInUnit = amountInUnit;
      AmountInBaseUnit = amountInBaseUnit;
      Price = price;
      Cost = cost;
      Nds = nds;
      NdsSum = ndsSum;
      SummWithoutNds = summWithoutNds;
      CostPrice = costPrice;
      CostPriceSummary = costPriceSummary;
      AmountInStoreBefore = amountInStoreBefore;
      AmountInStoreAfter = amountInStoreAfter;
    }

    public int Num { get; private set; }

    public string ProductCode { get; private set; }

    public string ProductName { get; private set; }

    public string ProductForeignName { get; private set; }

    public string ProductUnit { get; private set; }

    public decimal AmountInUnit { get; private set; }

    public decimal AmountInBaseUnit { get; private set; }

    public decimal Price { get; private set; }

    public decimal Cost { get; private set; }

    /// <summary>
    /// From here on the setters are public.
    /// </summary>
    public decimal Nds { get; set; }

    public decimal NdsSum { get; set; }

    public decimal SummWithoutNds { get; set; }

    public decimal CostPrice { get; set; }

    public decimal CostPriceSummary { get; set; }

    public decimal AmountInStoreBefore { get; set; }

    public decimal AmountInStoreAfter { get; set; }
  }
}
