/*
 * Connectivity-check message of a franchise group: a request has no parent, and each reply carries
 * the request's id in ParentId, so replies are matched to their request by comparing ParentId with
 * Id.
 */
using System;

namespace Brarovo.Data
{
    /// <summary>
    /// Сообщение проверки связи группы франшизы: запрос (без родителя) и ответы на него (<see cref="ParentId"/> - запрос)
    /// </summary>
    public class PingMessageRecord
    {
        private Guid id;

        private Guid? parentId;

        private DateTime date;

        private string sourceName;

        private string targetName;

        private string text;

        /// <summary>
        /// Leaves all fields at their defaults: empty Guid, null parent, DateTime.MinValue and null
        /// strings.
        /// </summary>
        private PingMessageRecord()
        {
        }

        /// <summary>
        /// Every field is set once here and is exposed read-only.
        /// </summary>
        public PingMessageRecord(Guid id, Guid? parentId, DateTime date, string sourceName, string targetName, string text)
        {
            this.id = id;
            this.parentId = parentId;
            this.date = date;
            this.sourceName = sourceName;
            this.targetName = targetName;
            this.text = text;
        }

        public Guid Id
        {
            get { return id; }
        }

        /// <summary>Запрос, на который это ответ; null у запроса</summary>
        public Guid? ParentId
        {
            get { return parentId; }
        }

        /// <summary>
        /// Stored as given; no time zone conversion is done here.
        /// </summary>
        public DateTime Date
        {
            get { return date; }
        }

        /// <summary>Отправитель</summary>
        public string SourceName
        {
            get { return sourceName; }
        }

        /// <summary>Получатель</summary>
        public string TargetName
        {
            get { return targetName; }
        }

        public string Text
        {
            get { return text; }
        }
    }
}
