using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace Brarovo.Plugin.DiscountSystem {
	/// <summary>
	/// Панель для отображения и выбора мест продажи и групп мест продаж.
	/// </summary>
	public partial class DiscountPlacesPanel : DevExpress.XtraEditors.XtraUserControl {
		private List<DiscountPlace> records;

		public DiscountPlacesPanel() {
			InitializeComponent();
		}

		/// <summary>
		/// Заполняет панель.
		/// </summary>
		/// <param name="dataSource">Коллекция мест продаж и групп мест продаж.</param>
		public void SetData(IList<DiscountPlace> dataSource) {
			records = dataSource as List<DiscountPlace>;
			treeListPointofSale.DataSource = records;
			if (records != null) {
				InitialChecks();
			}
			treeListPointofSale.RefreshDataSource();
			treeListPointofSale.ExpandAll();
			treeListPointofSale.MakeNodeVisible(treeListPointofSale.GetNodeByVisibleIndex(0));
		}

		/// <summary>
		/// Выдает коллекцию мест продаж и групп мест продаж.
		/// </summary>
		/// <returns>Коллекция мест продаж и групп мест продаж.</returns>
		public IList<DiscountPlace> GetData() {
			return treeListPointofSale.DataSource as IList<DiscountPlace>;
		}

		private void treeListPointofSale_MouseDown(object sender, MouseEventArgs e) {
			if(e.Button == MouseButtons.Left) {
				var hitInfo = treeListPointofSale.CalcHitInfo(new System.Drawing.Point(e.X, e.Y));

				//Получаем координаты мыши при нажатии ЛКМ. Если точка нажатия попадает на изображение прямоугольника, то выполнение продолжается дальше, иначе выходим.
				if(hitInfo.HitInfoType != DevExpress.XtraTreeList.HitInfoType.SelectImage)
					return;

				SetCheckedNode(hitInfo.Node);
			}
		}

		private void SetCheckedNode(DevExpress.XtraTreeList.Nodes.TreeListNode node) {
			DiscountPlace record = (DiscountPlace)treeListPointofSale.GetDataRecordByNode(node); // получаем запись из модели данных, соответствующую узлу.
			if (record == null) {
				return; // такого не должно быть, но на всякий случай...
			}
			record.Included = record.Included == CheckState.Checked ? CheckState.Unchecked : CheckState.Checked; // проставляем значение галочек (наоборот)

			CheckChildren(record); // проверяем галки для всех детей
			CheckParents(record); // проверяем галки для всех предков

			treeListPointofSale.RefreshDataSource(); // перестраиваем все дерево.
		}

		/// <summary>
		/// Заполнение начальных галочек.
		/// </summary>
		private void InitialChecks() {
			foreach(var record in records.Where(record => record.IsMeaningfulEntity)) {
				CheckParents(record);
			}
		}

		/// <summary>
		/// Проверка состояния прямоугольников всех детей.
		/// </summary>
		/// <param name="record">Запись, в которой проверяется состояние прямоугольника.</param>
		private void CheckChildren(DiscountPlace record) {
			foreach(DiscountPlace child in records.Where(rec => IsChild(record, rec))) {
				child.Included = record.Included;
			}
		}

		private bool IsChild(DiscountPlace parent, DiscountPlace child) {
			if(parent.PlaceId.Equals(child.PlaceId)) {
				return false;
			}

			Guid? parentId = child.ParentId;
			while(parentId != null) {
				if(parentId.Equals(parent.PlaceId)) {
					return true;
				}
				var ancestor = records.Find(rec => rec.PlaceId.Equals(parentId));
				parentId = ancestor == null ? null : ancestor.ParentId;
			}
			return false;
		}

		private IEnumerable<DiscountPlace> GetAllChildren(DiscountPlace parent) {
			return records.Where(rec => IsChild(parent, rec)).ToList();
		}

		private void CheckParents(DiscountPlace record) {
			Guid? parentId = record.ParentId;
			while(parentId != null) {
				var ancestor = records.Find(rec => rec.PlaceId.Equals(parentId));
				if(ancestor != null) {
					CheckParent(ancestor);
				}
				parentId = ancestor == null ? null : ancestor.ParentId;
			}
		}

		/// <summary>
		/// Проверка состояния прямоугольника у родителя записи.
		/// </summary>
		/// <param name="record">Запись, родителю которой проставляется состояние прямоугольника.</param>
		private void CheckParent(DiscountPlace record) {
			var descendants = GetAllChildren(record);

			bool anyUnchecked = true;
			bool anyChecked = true;
			foreach(var des in descendants) {
				if(des.Included == CheckState.Checked) {
					anyChecked = false;
				} else if(des.Included == CheckState.Unchecked) {
					anyUnchecked = false;
				}
				if(!anyUnchecked && !anyChecked) { // дальнейший цикл не нужен, т.к. прямоугольник будет помечен как Indeterminate
					break;
				}
			}

			if(anyUnchecked) {
				record.Included = CheckState.Checked;
			} else if(anyChecked) {
				record.Included = CheckState.Unchecked;
			} else {
				record.Included = CheckState.Indeterminate;
			}
		}
	}
}
