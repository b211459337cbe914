using System.Collections.Generic;
using Brarovo.Data;

namespace Brarovo.UI.PrintTemplates.Core.Providers
{
    /// <summary>
    /// Провайдер данных для шаблонов печати, который требует ссылки на документы
    /// </summary>
    public interface IDocumentTemplateDataProvider : ITemplateDataProvider
    {
        /// <summary>
        /// Устанавливает ссылки на документы, которые будут использоваться для предоставления моделей печати
        /// Сами модели загружаются либо при печати, либо при показе предпросмотра
        /// </summary>
        /// <param name="records"></param>
        void SetServerRecords(List<AbstractDocumentListRecord> records);

        /// <summary>
        /// Заполняет документы с сервера без рейтинга из закэшированных
        /// При отсутствии необходимости в списке будет не того типа или если он пустой
        /// с сервера заполняет полную информацию о документе, в том числе и сам документ
        /// </summary>
        void FillData();

        /// <summary>
        /// Количество записей
        /// </summary>
        int ServerRecordsCount { get; }
    }
}
