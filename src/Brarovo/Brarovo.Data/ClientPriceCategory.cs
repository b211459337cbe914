/*
 * Named price category for clients. Its code and the manual-assignment flag are set through
 * properties after construction.
 */
using System;
using Brarovo.Framework.Data;

namespace Brarovo.Data
{
    /// <summary>
    /// Ценовая категория клиентов
    /// </summary>
    [DataClass("ClientPriceCategory")]
    public class ClientPriceCategory : NamedEntity
    {
        private string code;

        /// <summary>
        /// Defaults to false, because the constructor does not take it.
        /// </summary>
        private bool assignableManually;

        protected ClientPriceCategory()
        {
        }

        /// <summary>
        /// Code stays null until it is set.
        /// </summary>
        public ClientPriceCategory(Guid id, string name)
            : base(id, name)
        {
        }

        /// <summary>Код</summary>
        public string Code
        {
            get { return code; }
            set { code = value; }
        }

        /// <summary>Назначается клиенту вручную</summary>
        public bool AssignableManually
        {
            get { return assignableManually; }
            set { assignableManually = value; }
        }
    }
}
