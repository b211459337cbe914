namespace Brarovo.Data
{
    /// <summary>
    /// Строка данных сервера на языке пользователя
    /// </summary>
    public class LocalizableValue
    {
        private string local;

        private LocalizableValue()
        {
        }

        public LocalizableValue(string local)
        {
            this.local = local;
        }

        /// <summary>
        /// Значение на текущем языке
        /// </summary>
        public string Local
        {
            get { return local; }
            set { local = value; }
        }

        public override string ToString()
        {
            return local;
        }
    }
}
