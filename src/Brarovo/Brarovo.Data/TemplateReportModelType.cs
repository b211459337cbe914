using Brarovo.Framework.Data;

namespace Brarovo.Data
{
    /// <summary>
    /// Тип модели печати в шаблоне на сервере: имя типа и версия модели, под которую сделан шаблон
    /// </summary>
    [DataClass("TemplateReportModelType")]
    public class TemplateReportModelType
    {
        private string name;

        private int version;

        protected TemplateReportModelType()
        {
        }

        public TemplateReportModelType(string name, int version)
        {
            this.name = name;
            this.version = version;
        }

        /// <summary>Имя типа модели</summary>
        public string Name
        {
            get { return name; }
        }

        /// <summary>Версия модели</summary>
        public int Version
        {
            get { return version; }
        }

        public override string ToString()
        {
            return name + " v" + version;
        }
    }
}
