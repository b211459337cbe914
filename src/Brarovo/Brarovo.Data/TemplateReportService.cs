using Brarovo.Framework.Rpc;
using Brarovo.Framework.Rpc.Caller;

namespace Brarovo.Data
{
    /// <summary>
    /// Сервис сервера "templateReports": пользовательские шаблоны печати. Каждый вызов возвращает сохранённый
    /// сервером шаблон; изменение приходит в кэш сущностей событием до возврата из вызова.
    /// </summary>
    public class TemplateReportService
    {
        private readonly RemoteMethodCaller createTemplateReportItemCaller;

        private readonly RemoteMethodCaller updateTemplateReportItemCaller;

        private readonly RemoteMethodCaller setDeletedTemplateReportItemCaller;

        internal TemplateReportService()
        {
            createTemplateReportItemCaller = new RemoteMethodCaller("templateReports", "createTemplateReportItem");
            createTemplateReportItemCaller.AddArg("item", typeof(ByValue<TemplateReportItem>));
            updateTemplateReportItemCaller = new RemoteMethodCaller("templateReports", "updateTemplateReportItem");
            updateTemplateReportItemCaller.AddArg("item", typeof(ByValue<TemplateReportItem>));
            setDeletedTemplateReportItemCaller = new RemoteMethodCaller("templateReports", "setDeletedTemplateReportItem");
            setDeletedTemplateReportItemCaller.AddArg("item", typeof(TemplateReportItem));
            setDeletedTemplateReportItemCaller.AddArg("deleted", typeof(bool));
        }

        /// <summary>
        /// Создать шаблон
        /// </summary>
        public IServiceMethodCall<TemplateReportItem> CreateTemplateReportItem(ByValue<TemplateReportItem> item)
        {
            return createTemplateReportItemCaller.CreateCall<TemplateReportItem>(item);
        }

        /// <summary>
        /// Сохранить изменения шаблона (название, данные, версию, типы моделей)
        /// </summary>
        public IServiceMethodCall<TemplateReportItem> UpdateTemplateReportItem(ByValue<TemplateReportItem> item)
        {
            return updateTemplateReportItemCaller.CreateCall<TemplateReportItem>(item);
        }

        /// <summary>
        /// Пометить шаблон удалённым (deleted) или восстановить его
        /// </summary>
        public IServiceMethodCall<TemplateReportItem> SetDeletedTemplateReportItem(TemplateReportItem item, bool deleted)
        {
            return setDeletedTemplateReportItemCaller.CreateCall<TemplateReportItem>(item, deleted);
        }
    }
}
