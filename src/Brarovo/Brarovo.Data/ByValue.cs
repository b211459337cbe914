namespace Brarovo.Data
{
    /// <summary>
    /// Аргумент вызова сервера, передаваемый целиком (значением), а не ссылкой на сущность кэша
    /// </summary>
    public class ByValue<T>
    {
        private T value;

        private ByValue()
        {
        }

        public ByValue(T value)
        {
            this.value = value;
        }

        public T Value
        {
            get { return value; }
        }
    }
}
