namespace Brarovo.UI.AlcoholTurnover
{
    /// <summary>
    /// Вкладка журнала алкогольных деклараций; как и <see cref="AlcoholTabPage"/>, без отчёта, которого нет в исходном коде
    /// </summary>
    public class AlcoholJournalTabPage : AlcoholTabPage
    {
        public AlcoholJournalTabPage(string tabBaseName)
            : base(tabBaseName)
        {
        }
    }
}
