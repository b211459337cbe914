using System.Linq;

namespace Brarovo.Framework.Common
{
    public static class FileHelper
    {
        /// <summary>
        /// Символы, недопустимые в имени файла (в Windows; на всех системах одни и те же, чтобы имена совпадали)
        /// </summary>
        private static readonly char[] InvalidFileNameChars =
            "<>:\"/\\|?*".Concat(Enumerable.Range(0, 32).Select(c => (char)c)).ToArray();

        /// <summary>
        /// Имя файла из строки: недопустимые символы заменяются на replacement
        /// </summary>
        public static string NormalizeFileName(string name, char replacement)
        {
            return new string(name.Select(c => InvalidFileNameChars.Contains(c) ? replacement : c).ToArray());
        }
    }
}
