using System;
using Brarovo.Framework.Data;

namespace Brarovo.Data
{
    /// <summary>
    /// Терминал доставки (ресторан, который готовит и отправляет заказы)
    /// </summary>
    [DataClass("DeliveryTerminal")]
    public class DeliveryTerminal : CachedEntity
    {
        private LocalizableValue name;

        private DeliveryTerminalSettings terminalSettings;

        protected DeliveryTerminal()
        {
        }

        public DeliveryTerminal(Guid id, string name, DeliveryTerminalSettings terminalSettings)
            : base(id)
        {
            this.name = new LocalizableValue(name);
            this.terminalSettings = terminalSettings;
        }

        /// <summary>Название</summary>
        public LocalizableValue Name
        {
            get { return name; }
            set { name = value; }
        }

        /// <summary>Название на текущем языке</summary>
        public string NameLocal
        {
            get { return name == null ? null : name.Local; }
            set { name = new LocalizableValue(value); }
        }

        /// <summary>Настройки терминала</summary>
        public DeliveryTerminalSettings TerminalSettings
        {
            get { return terminalSettings; }
            set { terminalSettings = value; }
        }

        public override string ToString()
        {
            return NameLocal;
        }
    }
}
