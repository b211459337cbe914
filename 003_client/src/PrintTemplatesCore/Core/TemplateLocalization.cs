/*
 * Loads the Stimulsoft report localization file for a culture from the Localization folder beside
 * the executable.
 */
using System.Globalization;
using System.IO;
using System.Windows.Forms;
using Stimulsoft.Report;

namespace Brarovo.UI.PrintTemplates.Core
{
    public class TemplateLocalization
    {

        /// <summary>
        /// Tries the full culture name first, then the two-letter language, then ru.xml; for en-US
        /// it checks en-US.xml, then en.xml.
        /// </summary>
        private static string GetFilenameForCulture(CultureInfo culture)
        {
            var folder = Path.Combine(Application.StartupPath, "Localization");
            var filename = Path.Combine(folder, culture.Name + ".xml");
            if (!File.Exists(filename))
            {
                filename = Path.Combine(folder, culture.TwoLetterISOLanguageName + ".xml");
                if (!File.Exists(filename))
                {
                    filename = Path.Combine(folder, "ru.xml");
                }
            }
            return filename;
        }


        public static void SetCulture(CultureInfo culture)
        {
            var fileName = GetFilenameForCulture(culture);
            // If even the fallback file is missing, nothing is loaded and the current localization
            // stays.
            if (File.Exists(fileName))
            {
                StiConfig.LoadLocalization(fileName);
            }
        }
    }
}
