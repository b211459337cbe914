namespace Brarovo.UI.PrintTemplates.Utils
{
	/// <summary>
	/// Построитель данных печатного отчёта: получает данные с сервера и собирает из них формы отчёта
	/// </summary>
	public abstract class ReportBuilder
	{
		/// <summary>
		/// Данные отчёта для печати (<see cref="PrintTemplateProvider"/>)
		/// </summary>
		public abstract IMultiReportFactory BuildReport();
	}
}
