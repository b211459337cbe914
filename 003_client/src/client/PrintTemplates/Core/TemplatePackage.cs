/*
 * Stored print-template package: a name, a version, a list of model types and the report packed as
 * a string, plus who last changed it and when. Reports are unpacked on demand with GetStiReport
 * and repacked with SaveData, which also refreshes the modification stamp.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Brarovo.Common;
using Brarovo.Data;
using Brarovo.Framework.Data;
using Brarovo.UI.PrintTemplates.Core.Interfaces;
using Brarovo.UI.PrintTemplates.Models.Common;
using Stimulsoft.Report;

namespace Brarovo.UI.PrintTemplates.Core
{
    /// <summary>
    /// Пакет шаблонов печати
    /// </summary>
    public class TemplatePackage : ITemplatePackage
    {
        /// <summary>
        /// Leaves the modification stamp blank and the Guid empty; only the full constructor and
        /// SaveData fill in the stamp.
        /// </summary>
        public TemplatePackage()
        {
            Modify = new OperationInfo();
            Guid = System.Guid.Empty;
        }

        public TemplatePackage(string name, int version, List<BaseModelInfo> models, string data)
            : this()
        {
            Name = name;
            Version = version;
            Models = models;
            Data = data;
            UpdateOperation(Modify);
        }

        /// <summary>
        /// Глобальный идентификатор пакета
        /// </summary>
        public Guid Guid { get; set; }

        /// <summary>
        /// Наименование
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// Версия пакета шаблонов печати
        /// </summary>
        public int Version { get; set; }

        /// <summary>
        /// Данные удалены
        /// </summary>
        public bool Deleted { get; set; }

        /// <summary>
        /// Модели типов печати
        /// </summary>
        public List<BaseModelInfo> Models { get; set; }

        /// <summary>
        /// Информация о текущей модификации записи
        /// </summary>
        public OperationInfo Modify { get; set; }

        /// <summary>
        /// Шаблон печати
        /// </summary>
        public string Data { get; set; }

        private void UpdateOperation(OperationInfo operation)
        {
            // Stamps with the current server session's user and the local clock time
            // (DateTime.Now, not UTC).
            var user = ServerSession.CurrentSession.GetCurrentUser();

            operation.Stamp = DateTime.Now;
            operation.UserGuid = user.Id;
            operation.UserName = user.NameLocal;
        }

        public override string ToString()
        {
            return Name;
        }

        public StiReport GetStiReport()
        {
            // Each call unpacks Data into a new report, so edits to it are lost unless they are
            // passed back through SaveData.
            var report = new StiReport();
            report.LoadPackedReportFromString(Data);
            return report;
        }

        public void SaveData(StiReport report)
        {
            Data = report.SavePackedReportToString();
            UpdateOperation(Modify);
        }

        public string GetModelsAsText()
        {
            // Builds "Description (vN), " for each model and then trims the trailing separator.
            // For two models with versions 1 and 2 the result is "A (v1), B (v2)", and an empty
            // list gives an empty string.
            var models = Models.Aggregate("", (current, model) =>
                current + $"{model.Type.GetDescriptionAttr()} (v{model.Version}), ");

            models = models.TrimEnd(',', ' ');
            return models;
        }

        /// <summary>
        /// Информация об операции
        /// </summary>
        public class OperationInfo
        {
            /// <summary>
            /// Создано
            /// </summary>
            public DateTime Stamp { get; set; }

            /// <summary>
            /// Имя пользователя
            /// </summary>
            public string UserName { get; set; }

            /// <summary>
            /// Глобальный идентификатор пользователя
            /// </summary>
            public Guid UserGuid { get; set; }
        }
    }
}
