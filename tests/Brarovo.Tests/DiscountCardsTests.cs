/*
 * Drives the discount card list and the card editor as real WinForms controls against an
 * in-process back-office server. The first test adds two cards through the editor and sends each
 * to the users service, then uses the same list to check search, print preview, deletion, the
 * show-deleted filter and restore. The second test checks which inputs the editor refuses and
 * which message it sets on which control, read through Error. Controls are reached by name through
 * Find, and the first test swaps the global department provider and puts it back at its end.
 */
using System;
using System.Collections.Specialized;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Brarovo.BackApi.Core.Departments;
using Brarovo.BackOffice;
using Brarovo.Data;
using Brarovo.Framework.Data;
using Brarovo.Framework.Rpc;
using Brarovo.Framework.UI.Common;
using Brarovo.UI.BrdCustomers;
using Brarovo.UI.DiscountCards;
using Brarovo.UI.PrintTemplates;
using Brarovo.Windows.Forms.Controls.BrarovoGrid;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.DXErrorProvider;
using DevExpress.XtraGrid.Views.Grid;
using Xunit;

namespace Brarovo.Tests
{
    /// <summary>
    /// Дисконтные карты (005): список карт на вкладке бэк-офиса и редактор карты
    /// </summary>
    public class DiscountCardsTests
    {
        [Fact]
        public void CardsAddedInTheEditor_AreListedLive_Found_Printed_AndDeletedCardsAreShownAndRestored()
        {
            ServerConnection.Connect(new BackOfficeServer.Server());
            var type = EntityManager.INSTANCE.GetAllNotDeleted<DiscountCardType>().First(t => t.NameLocal == "Карта гостя 5%");
            var tab = new DiscountCardListTab("Дисконтные карты");
            // The global department provider is saved before it is replaced, so the end of the
            // test can put it back for other tests.
            var mode = MultiDepartmentsProvider.Instance;
            // отдельное предприятие: в печати - юридическое название
            MultiDepartmentsProvider.Instance = new SettingsDepartmentsProvider(new NameValueCollection());
            using (var form = new Form())
            {
                // The tab builds the list control, and a shown form hosts it because the test
                // clicks its buttons and reads its grid as a user would.
                var list = (DiscountCardList)tab.CreateControl();
                form.Controls.Add(list);
                form.Show();
                foreach (var card in new[] { new[] { "7001", "Иван Петров" }, new[] { "7002", "Мария Соколова" } })
                {
                    // OkInEditor fills number, owner and type and presses OK, and only an accepted
                    // editor has a Card worth sending to the server.
                    var editor = OkInEditor(new DiscountCardRecord(), card[0], card[1], type);
                    Assert.Equal(DialogResult.OK, editor.DialogResult);
                    // как кнопка "Добавить" после OK редактора
                    new AsyncCallHelper(list).Call(ServiceClientFactory.UsersService.CreateDiscountCard(new ByValue<DiscountCard>(editor.Card)));
                }
                // Pending window messages are processed here, so changes posted to the form by the
                // two create calls reach the list before the grid is read.
                Application.DoEvents();
                var grid = Find<BrarovoGrid>(list, "gridControlDiscount");
                var view = (GridView)grid.MainView;
                Assert.True(list.ExistCardNumber("7002", Guid.Empty));

                // Typing lowercase "соколова" must still match the owner "Мария Соколова", so the
                // search ignores case, looks at the owner name and leaves only card 7002.
                Find<SearchTextEdit>(list, "searchTextEdit").Text = "соколова";
                Assert.Equal(new[] { "7002" }, grid.GetRows<DiscountCardRecord>(false).Select(r => r.Number));
                Find<SimpleButton>(list, "simpleButtonPrint").PerformClick();
                var preview = Application.OpenForms.OfType<PrintPreviewForm>().Last();
                // One preview line must hold the number, owner and type in their "|" cells, and
                // 7001 must not appear at all, so printing follows the search filter.
                Assert.Contains(preview.ReportText.Split('\n'), line => line.Contains("| 7002 ") && line.Contains("| Мария Соколова |") && line.Contains("| Карта гостя 5% |"));
                Assert.DoesNotContain("7001", preview.ReportText);
                preview.Close();
                // Clearing the search brings both cards back before one is deleted.
                Find<SearchTextEdit>(list, "searchTextEdit").Text = string.Empty;

                // The grid's data source is a CardList of records, so the record for 7001 is taken
                // from it to reach its DiscountCard.
                var first = ((CardList)grid.DataSource).Single(r => r.Number == "7001");
                new AsyncCallHelper(list).Call(ServiceClientFactory.UsersService.DeleteDiscountCards(new[] { first.Card }.ToList()));
                Application.DoEvents();
                Assert.False(list.ExistCardNumber("7001", Guid.Empty));
                // Ticking show-deleted brings the deleted 7001 back into the grid ahead of 7002,
                // with its Deleted flag set.
                Find<CheckEdit>(list, "checkShowDeleted").Checked = true;
                Assert.Equal(new[] { "7001", "7002" }, grid.GetRows<DiscountCardRecord>(false).Select(r => r.Number));
                var deleted = grid.GetRows<DiscountCardRecord>(false).First();
                Assert.True(deleted.Deleted);
                // The record's index in the data source is turned into a view row handle and
                // focused, so the restore button has that row selected when clicked.
                view.FocusedRowHandle = view.GetRowHandle(((CardList)grid.DataSource).IndexOf(deleted));
                Find<SimpleButton>(list, "sbRestore").PerformClick();
                Application.DoEvents();
                // The flag clears on the same record object that was read before restore, so the
                // list updates that row in place.
                Assert.False(deleted.Deleted);
            }
            // The saved provider goes back after the form is disposed.
            MultiDepartmentsProvider.Instance = mode;
        }

        [Fact]
        public void Editor_RefusesAnEmptyOrTakenNumber_AndACardWithNeitherTypeNorPriceCategory()
        {
            ServerConnection.Connect(new BackOfficeServer.Server());
            var type = EntityManager.INSTANCE.GetAllNotDeleted<DiscountCardType>().First();
            var existing = new DiscountCard(Guid.NewGuid()) { Track = "7101", NameLocal = "Гость", Type = type };
            // Card 7101 is created synchronously first, so the editor has a taken number to
            // refuse.
            ServiceClientFactory.UsersService.CreateDiscountCard(new ByValue<DiscountCard>(existing)).CallSync();

            var empty = OkInEditor(new DiscountCardRecord(), string.Empty, "Гость", type);
            var taken = OkInEditor(new DiscountCardRecord(), "7101", "Гость", type);
            var noType = OkInEditor(new DiscountCardRecord(), "7102", "Гость", null);
            // Reopening the saved card 7101 with its own number is accepted, so the taken-number
            // check does not count the card being edited.
            var sameCard = OkInEditor(new DiscountCardRecord(EntityManager.INSTANCE.Get<DiscountCard>(existing.Id)), "7101", "Гость", type);
            // This editor gets a number and a price category but no owner and no type, and it is
            // still accepted, so a price category can stand in for the type.
            var priceCategory = new DiscountCardEditor(new DiscountCardRecord());
            priceCategory.Show();
            Find<ButtonEdit>(priceCategory, "buttonEditCardNum").Text = "7102";
            Find<Brarovo.UI.Common.BrarovoCompletion>(priceCategory, "completionPriceCategory").EditValue = EntityManager.INSTANCE.GetAll<ClientPriceCategory>().First();
            Find<SimpleButton>(priceCategory, "buttonOK").PerformClick();

            Assert.Equal("Введите номер карты", Error(empty, "buttonEditCardNum"));
            Assert.Equal("Карта с таким номером уже есть", Error(taken, "buttonEditCardNum"));
            Assert.Equal("Выберите тип карты", Error(noType, "comboType"));
            Assert.All(new[] { empty, taken, noType }, editor => Assert.NotEqual(DialogResult.OK, editor.DialogResult));
            Assert.Equal(DialogResult.OK, sameCard.DialogResult);
            Assert.Equal(DialogResult.OK, priceCategory.DialogResult);
            Assert.Null(priceCategory.Card.Type);
            Assert.NotNull(priceCategory.Card.PriceCategory);
            // Only the three editors whose OK was refused are disposed here.
            foreach (var editor in new[] { empty, taken, noType })
            {
                editor.Dispose();
            }
        }

        /// <summary>
        /// Редактор карты на экране: номер, владелец, тип (null - не выбран), затем OK
        /// </summary>
        private static DiscountCardEditor OkInEditor(DiscountCardRecord record, string number, string owner, DiscountCardType type)
        {
            // The editor is shown before its controls are set and is returned still open, so the
            // caller can read its DialogResult, Card and errors.
            var editor = new DiscountCardEditor(record);
            editor.Show();
            Find<ButtonEdit>(editor, "buttonEditCardNum").Text = number;
            Find<ComboBoxEdit>(editor, "comboBoxOwnerName").Text = owner;
            // A null type leaves comboType with nothing selected, which is how the no-type case is
            // built.
            Find<ComboBoxEdit>(editor, "comboType").SelectedItem = type;
            Find<SimpleButton>(editor, "buttonOK").PerformClick();
            return editor;
        }

        private static string Error(DiscountCardEditor editor, string controlName)
        {
            // The editor keeps its DXErrorProvider in a private field named errorProvider, which
            // is read by reflection; GetError then gives the message set on the named control.
            var errors = (DXErrorProvider)typeof(DiscountCardEditor).GetField("errorProvider", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(editor);
            return errors.GetError(Find<Control>(editor, controlName));
        }

        private static T Find<T>(Control parent, string name) where T : Control
        {
            // Controls.Find searches all nested children, and Single throws when the name is
            // missing or found twice, so a renamed control fails the test at once.
            return (T)parent.Controls.Find(name, true).Single();
        }
    }
}
