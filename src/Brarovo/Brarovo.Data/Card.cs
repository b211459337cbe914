using Brarovo.Framework.Data;

namespace Brarovo.Data
{
    /// <summary>
    /// Карта сотрудника для входа в систему
    /// </summary>
    [DataClass("Card")]
    public class Card
    {
        private string slip;

        protected Card()
        {
        }

        public Card(string slip)
        {
            this.slip = slip;
        }

        /// <summary>Номер (прокатка) карты</summary>
        public string Slip
        {
            get { return slip; }
        }

        public override string ToString()
        {
            return slip;
        }
    }
}
