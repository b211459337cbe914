using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Xml;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Base;
using Brarovo.Windows.Forms.Controls;

namespace Brarovo.Windows.Forms.Helper
{
    /// <summary>
    /// Сохранение и восстановление раскладки контрола: представлений его гридов (сам контрол, если он грид, и гриды
    /// внутри него) - колонок, их видимости, порядка, ширины и сортировки. Где хранится раскладка под именем
    /// <see cref="UniqueLayoutName"/>, решает наследник.
    /// </summary>
    public abstract class BaseLayoutSaveHelper : IBaseLayout
    {
        private readonly Control control;
        private readonly DefaultLayoutCallback layoutCallback;

        protected BaseLayoutSaveHelper(Control control, DefaultLayoutCallback layoutCallback, string uniqueLayoutName)
        {
            this.control = control;
            this.layoutCallback = layoutCallback;
            UniqueLayoutName = uniqueLayoutName;
            IsSaveLayout = true;
        }

        /// <summary>
        /// Имя раскладки (обычно имя экрана)
        /// </summary>
        public string UniqueLayoutName { get; set; }

        /// <summary>
        /// Сохранять раскладку (иначе <see cref="SaveLayout"/> ничего не делает)
        /// </summary>
        public bool IsSaveLayout { get; set; }

        /// <summary>
        /// Восстановить сохранённую раскладку; если её нет - раскладку по умолчанию задаёт обработчик layoutCallback
        /// </summary>
        public void LoadLayout()
        {
            if (!SavedLayoutExists())
            {
                if (layoutCallback != null)
                    layoutCallback();
                return;
            }
            var document = new XmlDocument();
            using (var stream = OpenRead())
            {
                document.Load(stream);
            }
            var views = GetViews();
            foreach (XmlElement element in document.DocumentElement.SelectNodes("View"))
            {
                var index = XmlConvert.ToInt32(element.GetAttribute("Index"));
                if (index >= views.Count || element.FirstChild == null)
                    continue;
                using (var layout = new MemoryStream(Encoding.UTF8.GetBytes(element.InnerXml)))
                {
                    views[index].RestoreLayoutFromStream(layout);
                }
            }
        }

        /// <summary>
        /// Сохранить раскладку всех представлений
        /// </summary>
        public void SaveLayout()
        {
            if (!IsSaveLayout)
                return;
            var document = new XmlDocument();
            var root = document.AppendChild(document.CreateElement("LayoutSave"));
            var views = GetViews();
            for (var i = 0; i < views.Count; i++)
            {
                var view = (XmlElement)root.AppendChild(document.CreateElement("View"));
                view.SetAttribute("Index", XmlConvert.ToString(i));
                view.SetAttribute("Name", views[i].Name ?? string.Empty);
                using (var layout = new MemoryStream())
                {
                    views[i].SaveLayoutToStream(layout);
                    layout.Position = 0;
                    var viewLayout = new XmlDocument();
                    viewLayout.Load(layout);
                    view.AppendChild(document.ImportNode(viewLayout.DocumentElement, true));
                }
            }
            using (var stream = OpenWrite())
            {
                document.Save(stream);
            }
        }

        /// <summary>
        /// Есть ли сохранённая раскладка
        /// </summary>
        public abstract bool SavedLayoutExists();

        /// <summary>
        /// Поток сохранённой раскладки для чтения
        /// </summary>
        protected abstract Stream OpenRead();

        /// <summary>
        /// Поток для записи раскладки (прежняя заменяется)
        /// </summary>
        protected abstract Stream OpenWrite();

        /// <summary>
        /// Представления гридов контрола по порядку: гриды - сам контрол и вложенные, представления - по ViewCollection
        /// </summary>
        private List<BaseView> GetViews()
        {
            var grids = new List<GridControl>();
            if (control is GridControl)
                grids.Add((GridControl)control);
            grids.AddRange(control.GetChildControls<GridControl>());
            return grids.SelectMany(grid => grid.ViewCollection.Cast<BaseView>()).ToList();
        }
    }
}
