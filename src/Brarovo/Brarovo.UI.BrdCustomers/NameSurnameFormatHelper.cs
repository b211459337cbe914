using System.Linq;

namespace Brarovo.UI.BrdCustomers
{
    /// <summary>
    /// Имя гостя для показа
    /// </summary>
    public static class NameSurnameFormatHelper
    {
        /// <summary>
        /// "Имя Фамилия": заданные части через пробел, без лишних пробелов; нет ни одной части - пустая строка
        /// </summary>
        public static string NameWithSurname(string name, string surname)
        {
            return string.Join(" ", new[] { name, surname }.Where(part => !string.IsNullOrWhiteSpace(part)).Select(part => part.Trim()));
        }
    }
}
