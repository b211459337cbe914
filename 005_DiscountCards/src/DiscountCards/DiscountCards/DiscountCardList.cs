/*
 * Shows discount cards in a DevExpress grid and lets the user add, edit, delete, restore, print
 * and export them to customers. SetData fills cardList from the given cards and keeps deleted ones
 * only while the "show deleted" box is checked. Entity listeners then keep cardList and
 * cardTypeList in step with later changes. The action handlers send asynchronous service calls and
 * never touch cardList themselves, so rows change only through SetData or the DiscountCardChanged
 * listener. SetData must run before any card type event arrives, because cardTypeList is created
 * there.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.Text.RegularExpressions;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using Brarovo.Common;
using Brarovo.Data;
using Brarovo.UI.Common;
using Brarovo.UI.PrintTemplates;
using Brarovo.UI.PrintTemplates.Documents.DiscountCards;
using Brarovo.Windows.Forms.Controls.BrarovoGrid;
using Brarovo.Framework.Data;
using Brarovo.Framework.UI.Common;
using Brarovo.Windows.Forms.Helper;
using Brarovo.UI.DiscountCards.Properties;
using CommonResources = Brarovo.UI.Common.Properties.Resources;


namespace Brarovo.UI.DiscountCards
{
    public partial class DiscountCardList : XtraUserControl
    {
        #region Properties
        /// <summary>
        /// Characters the card number editor accepts besides digits and control keys.
        /// </summary>
        private const string validCardNumberChars = "=*?";

        /// <summary>
        /// Stays null until SetData assigns a copy of the passed card types.
        /// </summary>
        private List<DiscountCardType> cardTypeList;
        public List<DiscountCardType> CardTypeList
        {
            get { return cardTypeList; }
        }

        /// <summary>
        /// This one instance is the grid's DataSource; SetData clears and refills it rather than
        /// replacing it.
        /// </summary>
        private readonly CardList cardList = new CardList();

        private bool ShowDeleted
        {
            get { return checkShowDeleted.Checked; }
        }
        /// <summary>
        /// Возвращает список выбранных карт.
        /// </summary>
        private IEnumerable<DiscountCardRecord> SelectedDiscountCards
        {
            get { return gridView.GetSelectedRecords<DiscountCardRecord>(); }
        }
        #endregion

        public DiscountCardList()
        {
            InitializeComponent();

            // Keeps the Clear button's enabled state in step with the search filter.
            gridView.ActiveFilter.Changed += ActiveFilter_Changed;

            // Card and card type events from the entity layer reach the two handlers in the
            // Delegates region.
            this.SubscribeEntityListener<DiscountCard>(DiscountCardChanged);
            this.SubscribeEntityListener<DiscountCardType>(DiscountCardTypeChanged);

            gridControlDiscount.UpdateSettings();

            // Registers the card number and owner name columns with the search box.
            searchTextEdit.Add(colcardNum);
            searchTextEdit.Add(colownerName);
        }

        private bool isGroup = false;
        private void sbGroup_Click(object sender, EventArgs e)
        {
            // GroupIndex 0 groups by the third column and -1 removes that grouping, so each click
            // toggles between the two.
            int newIndex = isGroup ? -1 : 0;

            gridView.Columns[2].GroupIndex = newIndex;
            isGroup = !isGroup;
            sbGroup.Text = isGroup ? Resources.UnGroup : Resources.Group;
        }

        /// <summary>
        /// Удаляет выбранные карты.
        /// </summary>
        private void DeleteSelectedItems()
        {
            // Only records not yet marked deleted and with a non-empty card Id take part.
            var items = SelectedDiscountCards.Where(card => !card.Deleted && card.Card.Id != Guid.Empty).ToList();

            var cardsToDelete = items.Select(c => c.Card).ToList();

            // With no eligible records, no dialog is shown and nothing is sent.
            if (!items.Any())
                return;

            //отображаем окно, с просьбой подтвердить удаление
            var confirmationMessage = items.Count == 1
                                        ? string.Format(Resources.DiscountCardListDeleteCardConfirmation, cardsToDelete.Single().Track, cardsToDelete.Single().NameLocal, cardsToDelete.Single().Type)
                                        : string.Format(CommonResources.ConfirmDeletionForAllSelectedRecords, items.Count);
            // A single card gets a dedicated caption; several cards share the generic delete
            // caption.
            var confirmButtonCaption = items.Count == 1 ? Resources.DiscountCardListDeleteCardConfirmButtonCaption : CommonResources.DeleteActionCaption;
            var cancelButtonCaption = items.Count == 1 ? CommonResources.YesButtonCaption : CommonResources.Delete;

            var d = GuiUtil.ShowConfirmationDialog(this, confirmationMessage, confirmButtonCaption, cancelButtonCaption);

            // Any answer other than Yes cancels the whole deletion.
            if (d != DialogResult.Yes)
                return;

            // One service call deletes all confirmed cards together.
            new AsyncCallHelper(this).Call(ServiceClientFactory.UsersService.DeleteDiscountCards(cardsToDelete));
        }

        private void sbDelete_Click(object sender, EventArgs e)
        {
            DeleteSelectedItems();
        }

        private void sbRestore_Click(object sender, EventArgs e)
        {
            RestoreSelectedItems();
        }

        private void CardNumberEdit_OnKeyPress(object sender, KeyPressEventArgs e)
        {
            // Setting Handled for any other character stops it from reaching the editor.
            if (char.IsControl(e.KeyChar) || char.IsDigit(e.KeyChar) || validCardNumberChars.Contains(e.KeyChar))
                return;
            e.Handled = true;
        }
       
        /// <summary>
        /// Печать дисконтных карт
        /// </summary>
        private void simpleButtonPrint_Click(object sender, EventArgs e)
        {
            // A chain prints under its company name, otherwise the legal name is used.
            var companyName = VisualConfiguration.INSTANCE.IsChain ? CompanySetup.INSTANCE.CompanyName : CompanySetup.INSTANCE.LegalName;
            var properties = new DiscountCardsTemplateProperties(companyName, DateTime.Now.ToShortDateString());
            //Собираем данные для отчёта
            var cardItems = (from c in gridControlDiscount.GetRows<DiscountCardRecord>(false) select new DiscountCardsTemplateItem(c.Number, c.OwnerName, c.CardTypeName)).ToList();

            // The template receives the grid's rows as data, each reduced to number, owner name
            // and card type name.
            var container = new DiscountCardsTemplateContainer(properties, cardItems);
            //формируем и показываем отчёт
            PrintTemplateProvider.Instance.ShowReport(container, false);
        }

        private void buttonAdd_Click(object sender, EventArgs e)
        {
            // The editor starts from a blank record and is disposed when the using block ends.
            using (var form = new DiscountCardEditor(new DiscountCardRecord()))
            {
                if (form.ShowDialog() == DialogResult.OK)
                {
                    // The card is only sent to the service when the dialog closes with OK.
                    var methodCall = ServiceClientFactory.UsersService.CreateDiscountCard(new ByValue<DiscountCard>(form.Card));
                    new AsyncCallHelper(this).Call(methodCall);
                }
            }
        }

        private void gridView_DoubleClick(object sender, EventArgs e)
        {
            // Negative row handles, such as group rows, have no card behind them.
            if (cardList == null || gridView.FocusedRowHandle < 0)
                return;

            // The data source index maps the visible row back to its position in cardList, which
            // differs from the row handle once the grid is sorted or grouped.
            if (gridView.GetDataSourceRowIndex(gridView.FocusedRowHandle) < 0)
                return;

            DiscountCardRecord discountCard = cardList[gridView.GetDataSourceRowIndex(gridView.FocusedRowHandle)];

            var form = new DiscountCardEditor(discountCard);
            if (form.ShowDialog() == DialogResult.OK)
            {
                var methodCall = ServiceClientFactory.UsersService.UpdateDiscountCard(new ByValue<DiscountCard>(form.Card));
                new AsyncCallHelper(this).Call(methodCall);
            }
        }

        /// <summary>
        /// Обработка события смены выбранной строки
        /// </summary>
        private void gridView_FocusedDataRecordChanged(object sender, FocusedDataRecordChangedEventArgs e)
        {
            // Both buttons are enabled only on rows backed by a record; a group row disables them.
            sbDelete.Enabled = e.FocusedRowHandle >= 0 && (gridView.GetDataSourceRowIndex(e.FocusedRowHandle) >= 0);
            sbRestore.Enabled = e.FocusedRowHandle >= 0 && (gridView.GetDataSourceRowIndex(e.FocusedRowHandle) >= 0);
        }

        private void sbClear_Click(object sender, EventArgs e)
        {
            searchTextEdit.Text = string.Empty;
        }

        private void ActiveFilter_Changed(object sender, EventArgs e)
        {
            // The Clear button depends on the search text being non-empty, not on the filter
            // object itself.
            sbClear.Enabled = searchTextEdit.Text != string.Empty;
        }

        private void checkShowDeleted_CheckedChanged(object sender, EventArgs e)
        {
            // Reloads every card so the ShowDeleted filter in SetData is applied again; the
            // Deleted column is visible only while deleted cards are shown.
            SetData(EntityManager.INSTANCE.GetAll<DiscountCard>(), EntityManager.INSTANCE.GetAllNotDeleted<DiscountCardType>());
            gridView.Columns.ColumnByFieldName("Deleted").Visible = ShowDeleted;
        }

        private void gridView_CustomDrawCell(object sender, RowCellCustomDrawEventArgs e)
        {
            var card = gridView.GetRow<DiscountCardRecord>(e.RowHandle);
            // Rows whose record is deletable and deleted are drawn struck out.
            e.StrikeOutDeletable(card);
        }

        private void barButtonSalesSelectedSessions_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            using (var exporterForm = new DiscountCardToCustomerExporterForm())
            {
                if (exporterForm.ShowDialog() != DialogResult.OK)
                    return;

                // Each new customer is saved with its own asynchronous call.
                foreach (Customer c in exporterForm.NewCustomers)
                {
                    var call = ServiceClientFactory.CustomerService.SaveCustomer(c);
                    new AsyncCallHelper(this).Call(call);
                }
            }
        }

        #region Delegates implementation
        /// <summary>
        /// Делегат, обрабатывает события изменения данных в списке общих дисконтных карт
        /// </summary>
        /// <param name="card">Дисконтная карта</param>
        /// <param name="eventType">Тип события</param>
        private void DiscountCardChanged(DiscountCard card, EntityEventType eventType)
        {
            // EndDataUpdate sits in finally, so the early return and any exception still end the
            // update.
            gridView.BeginDataUpdate();
            try
            {
                if (cardList == null)
                    return;
                // Finds the existing row for this card, or null when the card is not listed.
                var cardRow = cardList.GetRecordByCard(card);
                //Определяем события, происходящие с записями и вносим соответствующие изменения в таблицы
                switch (eventType)
                {
                    case EntityEventType.INSERT:
                        // Skipping known cards avoids a duplicate row when an insert is reported
                        // twice.
                        if (cardRow == null)
                            cardList.Add(new DiscountCardRecord(card));
                        break;
                    case EntityEventType.DELETE:
                        // While deleted cards are shown, the row stays and is drawn struck out
                        // instead.
                        if (cardRow != null && (!ShowDeleted))
                            cardList.Remove(cardRow);
                        break;
                    // An update to a card that is not deleted leaves cardList as it is; the
                    // refresh below redraws the changed values.
                    case EntityEventType.UPDATE:
                        if (card.Deleted)
                        {
                            if (cardRow != null && (!ShowDeleted))
                                cardList.Remove(cardRow);
                        }
                        break;
                }

                gridView.RefreshData();
                // Printing is enabled only while at least one row remains.
                EnablePrintButton(cardList.Count > 0);
            }
            finally
            {
                gridView.EndDataUpdate();
            }
        }

        /// <summary>
        /// Делегат, обрабатывает события изменения данных в списке типов дисконтных карт.
        /// </summary>
        /// <param name="cardType">Тип дисконтной карты</param>
        /// <param name="eventType">Тип события</param>
        private void DiscountCardTypeChanged(DiscountCardType cardType, EntityEventType eventType)
        {
            gridView.BeginDataUpdate();
            try
            {
                switch (eventType)
                {
                    case EntityEventType.INSERT:
                        // Only types flagged IsCard belong in the list.
                        if (cardType.IsCard)
                            cardTypeList.Add(cardType);
                        break;
                    case EntityEventType.UPDATE:
                        DiscountCardType cardTypeIn = cardTypeList.FirstOrDefault(cardTypeInList => cardTypeInList.Id.Equals(cardType.Id));
                        // For example, an update that marks a listed type deleted removes it, and
                        // an update for an unlisted live card type adds it.
                        if (cardTypeIn == null && !cardType.Deleted && cardType.IsCard)
                            cardTypeList.Add(cardType);
                        else if (cardTypeIn != null
                            && (cardType.Deleted || !cardType.IsCard))
                                cardTypeList.Remove(cardTypeIn);
                        break;
                    case EntityEventType.DELETE:
                        DiscountCardType cardTypeDeleted = cardTypeList.FirstOrDefault(cardTypeInList => cardTypeInList.Id.Equals(cardType.Id));
                        if (cardTypeDeleted != null)
                            cardTypeList.Remove(cardTypeDeleted);
                        break;
                }
                gridView.RefreshData();
            }
            finally
            {
                gridView.EndDataUpdate();
            }
        }
        #endregion

        /// <summary>
        /// Устанавливает данные для отображения в гриде
        /// </summary>
        /// <param name="list">Список дисконтных карт</param>
        /// <param name="cardTypes">Список типов дисконтных карт системы</param>
        public void SetData(IList<DiscountCard> list, IList<DiscountCardType> cardTypes)
        {
            // Clearing the shared instance keeps the grid bound to the same object.
            cardList.Clear();

            foreach (var card in list)
            {
                // Deleted cards are skipped unless the checkbox asks for them.
                if (!ShowDeleted && card.Deleted)
                    continue;
                cardList.Add(new DiscountCardRecord(card));
            }

            // Copying the card types means later edits to cardTypeList do not change the caller's
            // list.
            cardTypeList = new List<DiscountCardType>(cardTypes);
            gridControlDiscount.DataSource = cardList;
            EnablePrintButton(cardList.Count > 0);
        }

        /// <summary>
        /// Восстанавливает выбранные карты.
        /// </summary>
        private void RestoreSelectedItems()
        {
            // Only records already marked deleted are restored, one service call per card.
            var itemsToRestore = SelectedDiscountCards.Where(card => card.Deleted);
            foreach (DiscountCardRecord itemRestore in itemsToRestore)
                new AsyncCallHelper(this).Call(
                    ServiceClientFactory.UsersService.UndeleteDiscountCard(itemRestore.Card));
        }

        public bool ExistCardNumber(string cardNUmber, Guid cardId)
        {
            // A match on the same Id is ignored, so a card keeps its own number while being
            // edited. Only records in cardList are compared, which leaves out deleted cards while
            // they are hidden.
            var discountCard = cardList.FirstOrDefault(c => c.Number == cardNUmber && c.Id != cardId );
            return discountCard != null;
        }

        private void EnablePrintButton(bool enable)
        {
            simpleButtonPrint.Enabled = enable;
        }

        private void gridControlDiscount_KeyDown(object sender, KeyEventArgs e)
        {
            // Only the Delete key is handled; it runs the same confirmed deletion as the Delete
            // button.
            switch (e.KeyCode)
            {
                case Keys.Delete:
                    DeleteSelectedItems();
                    break;
            }
        }

        private void buttonActions_Click(object sender, EventArgs e)
        {
            Point point;
            Point button = buttonActions.Location;
            // The menu opens 2 pixels below the button's bottom edge, converted to screen
            // coordinates.
            point = new Point(button.X, buttonActions.Location.Y + buttonActions.Height + 2);
            ShowPopupActions(PointToScreen(point));
        }

        private void ShowPopupActions(Point location)
        {
            popupMenuActions.ShowPopup(location);
        }
    }
}
