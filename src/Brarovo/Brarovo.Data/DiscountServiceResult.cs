namespace Brarovo.Data
{
    /// <summary>
    /// Ответ сервиса скидок на сохранение: успех или причина отказа
    /// </summary>
    public class DiscountServiceResult
    {
        private bool success;

        private string message;

        private DiscountServiceResult()
        {
        }

        public DiscountServiceResult(bool success, string message)
        {
            this.success = success;
            this.message = message;
        }

        public bool Success
        {
            get { return success; }
        }

        /// <summary>Причина отказа</summary>
        public string Message
        {
            get { return message; }
        }
    }
}
