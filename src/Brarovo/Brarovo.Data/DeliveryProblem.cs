/*
 * Flag-plus-text record saying whether a delivery has a problem and describing it; the constructor
 * or later setters can set both parts.
 */
using Brarovo.Framework.Data;

namespace Brarovo.Data
{
    /// <summary>
    /// Проблема с доставкой
    /// </summary>
    [DataClass("DeliveryProblem")]
    public class DeliveryProblem
    {
        private bool hasProblem;

        private string description;

        protected DeliveryProblem()
        {
        }

        /// <summary>
        /// The flag and the description are independent: a description may be stored with
        /// HasProblem false, and nothing clears it when the flag changes.
        /// </summary>
        public DeliveryProblem(bool hasProblem, string description)
        {
            this.hasProblem = hasProblem;
            this.description = description;
        }

        /// <summary>Есть проблема</summary>
        public bool HasProblem
        {
            get { return hasProblem; }
            set { hasProblem = value; }
        }

        /// <summary>Описание проблемы</summary>
        public string Description
        {
            get { return description; }
            set { description = value; }
        }
    }
}
