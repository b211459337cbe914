/*
 * Named delivery terminal holding a reference to its settings object; the settings can be given at
 * construction or replaced later through the setter.
 */
using System;
using Brarovo.Framework.Data;

namespace Brarovo.Data
{
    /// <summary>
    /// Терминал доставки (ресторан, который готовит и отправляет заказы)
    /// </summary>
    [DataClass("DeliveryTerminal")]
    public class DeliveryTerminal : NamedEntity
    {
        private DeliveryTerminalSettings terminalSettings;

        protected DeliveryTerminal()
        {
        }

        public DeliveryTerminal(Guid id, string name, DeliveryTerminalSettings terminalSettings)
            : base(id, name)
        {
            // Keeps the reference, so changes made elsewhere to the settings object are seen
            // through TerminalSettings; null is accepted.
            this.terminalSettings = terminalSettings;
        }

        /// <summary>Настройки терминала</summary>
        public DeliveryTerminalSettings TerminalSettings
        {
            get { return terminalSettings; }
            set { terminalSettings = value; }
        }
    }
}
