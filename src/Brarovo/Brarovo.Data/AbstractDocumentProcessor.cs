using Brarovo.Framework.Data;

namespace Brarovo.Data
{
    /// <summary>
    /// Обработчик оплаты настраиваемым типом: создаёт документ склада по заказу
    /// </summary>
    [DataClass("AbstractDocumentProcessor")]
    public abstract class AbstractDocumentProcessor
    {
        private Conception conception;

        protected AbstractDocumentProcessor()
        {
        }

        protected AbstractDocumentProcessor(Conception conception)
        {
            this.conception = conception;
        }

        /// <summary>Концепция документов обработчика (null - без концепции)</summary>
        public Conception Conception
        {
            get { return conception; }
        }
    }
}
