using System.Linq;
using Brarovo.UI.Common.Controls.Completion;
using DevExpress.Utils;
using DevExpress.XtraEditors.Repository;

namespace Brarovo.UI.Common
{
    /// <summary>
    /// Настройки редактора с автодополнением <see cref="BrarovoCompletion"/>: источник пунктов (DataModel) и вид списка
    /// </summary>
    public class RepositoryItemBrarovoCompletion : RepositoryItemComboBox
    {
        private CompletionDataModel dataModel;

        /// <summary>Источник пунктов списка; при смене пункты берутся из него заново</summary>
        public CompletionDataModel DataModel
        {
            get { return dataModel; }
            set
            {
                dataModel = value;
                Items.Clear();
                if (value == null)
                {
                    return;
                }
                var items = value.GetItems();
                Items.AddRange(SortData ? items.OrderBy(item => value.GetValue(item) == null ? 0 : 1).ThenBy(item => item.ToString()).ToArray() : items.ToArray());
            }
        }

        /// <summary>Объект, для которого выбирают значение</summary>
        public object CurrentObject { get; set; }

        /// <summary>Текст, которого нет в списке, добавляется как новое значение (иначе значение - null)</summary>
        public bool AddIfNotExists { get; set; }

        /// <summary>Пункты списка по алфавиту</summary>
        public bool SortData { get; set; }

        /// <summary>Удалённые пункты показываются только при точном совпадении имени</summary>
        public bool ExactNameDeletedITemsShow { get; set; }

        /// <summary>Сразу открывать список при вводе</summary>
        public bool ImmediatePopup { get; set; }

        /// <summary>Число строк списка</summary>
        public int DropDownRows { get; set; }

        public int FirstColumnWidth { get; set; }

        public bool HotTrackItems { get; set; }

        public bool ShowAddButton { get; set; }

        public bool ShowEditButton { get; set; }

        public bool ShowFooter { get; set; }

        public bool ShowHeader { get; set; }

        public bool ShowPopupShadow { get; set; }
    }
}
