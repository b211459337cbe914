using System;
using Brarovo.Framework.Data;

namespace Brarovo.Data
{
    /// <summary>
    /// Настраиваемый (безналичный) тип оплаты: оплата им оформляется документом своего обработчика
    /// (списание, перемещение, реализация и т.п.)
    /// </summary>
    [DataClass("ConfigurablePaymentType")]
    public class ConfigurablePaymentType : PaymentType
    {
        private AbstractDocumentProcessor documentProcessor;

        protected ConfigurablePaymentType()
        {
        }

        public ConfigurablePaymentType(Guid id, string name, AbstractDocumentProcessor documentProcessor)
            : base(id, name)
        {
            this.documentProcessor = documentProcessor;
        }

        /// <summary>Обработчик: какой документ создаётся при оплате</summary>
        public AbstractDocumentProcessor DocumentProcessor
        {
            get { return documentProcessor; }
        }
    }
}
