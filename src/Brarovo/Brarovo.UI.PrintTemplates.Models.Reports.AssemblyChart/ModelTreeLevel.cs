using System.ComponentModel;

namespace Brarovo.UI.PrintTemplates.Models.Reports.AssemblyChart
{
    /// <summary>
    /// Уровень ингредиента в дереве технологической карты
    /// </summary>
    [Description("Уровень")]
    public class ModelTreeLevel
    {
        public ModelTreeLevel(int level)
        {
            Level = level;
        }

        [Description("Уровень")]
        public int Level { get; set; }

        /// <summary>Отступ для вывода дерева: по две точки на уровень</summary>
        [Description("Отступ")]
        public string Indent
        {
            get { return new string('.', Level * 2); }
        }

        public override string ToString()
        {
            return Level.ToString();
        }
    }
}
