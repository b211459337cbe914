/*
 * An immutable record of one entry in the server's system-event log. The public constructor sets
 * the id, date, severity, type and description once, and they are exposed only through getters.
 * There are no setters, so an instance cannot change after it is built.
 */
using System;

namespace Brarovo.Data
{
    /// <summary>
    /// Системное событие сервера (журнал системных событий)
    /// </summary>
    public class SystemEvent
    {
        private Guid id;

        private DateTime date;

        private SystemEventSeverity severity;

        private SystemEventType type;

        private string description;

        /// <summary>
        /// This parameterless constructor is private. An instance built through it keeps every
        /// field at its default value, and nothing can change them afterwards.
        /// </summary>
        private SystemEvent()
        {
        }

        public SystemEvent(Guid id, DateTime date, SystemEventSeverity severity, SystemEventType type, string description)
        {
            this.id = id;
            this.date = date;
            this.severity = severity;
            this.type = type;
            this.description = description;
        }

        public Guid Id
        {
            get { return id; }
        }

        public DateTime Date
        {
            get { return date; }
        }

        public SystemEventSeverity Severity
        {
            get { return severity; }
        }

        public SystemEventType Type
        {
            get { return type; }
        }

        public string Description
        {
            get { return description; }
        }
    }
}
