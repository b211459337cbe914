/*
 * Exercises the discount system plugin through the RMS adapter against an in-process back-office
 * server, together with the static converters between native plugin types and server data types.
 * The constructor connects the server, swaps the global department provider for a
 * single-enterprise one and installs the adapter; the adapter-backed tests then work through the
 * shared DiscountManager. Dispose puts the saved provider back. The tests cover adding, updating,
 * deleting and restoring discount types, renaming system discounts and payment-type constraints.
 * They also cover how converters map card modes, category discounts and places, and which removal
 * types the flyer wizard page offers.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using Brarovo.BackApi.Core.Departments;
using Brarovo.BackOffice;
using Brarovo.Data;
using Brarovo.Framework.Data;
using Brarovo.Framework.Rpc;
using Brarovo.Plugin.DiscountSystem;
using Brarovo.Plugin.DiscountSystem.DiscountSettings;
using Brarovo.PluginAdapter.DiscountSystem;
using Brarovo.Windows.Forms;
using DevExpress.XtraEditors;
using Xunit;

namespace Brarovo.Tests
{
    /// <summary>
    /// Система скидок: плагин (006) через свой адаптер (010) работает с сервером и кэшем сущностей
    /// </summary>
    public class DiscountsTests : IDisposable
    {
        /// <summary>
        /// The provider is read when the instance is created, before the constructor replaces it,
        /// and xUnit makes a new instance per test, so each test restores the value it found.
        /// </summary>
        private readonly IMultiDepartmentsProvider mode = MultiDepartmentsProvider.Instance;

        private readonly IDiscountSystemAdapter manager;

        public DiscountsTests()
        {
            ServerConnection.Connect(new BackOfficeServer.Server());
            // отдельное предприятие: места продаж - отделения
            MultiDepartmentsProvider.Instance = new SettingsDepartmentsProvider(new NameValueCollection());
            new DiscountSystemPlugin().SetAdapter(new RMSDiscountSystemAdapter());
            // The manager is read only after SetAdapter, so it talks to the RMS adapter just
            // installed.
            manager = DiscountManagmentEngine.DiscountManager;
        }

        public void Dispose()
        {
            MultiDepartmentsProvider.Instance = mode;
        }

        [Fact]
        public void DiscountAddedThroughTheAdapter_IsListedFromTheCache_EditedDeletedAndRestored()
        {
            var updates = 0;
            // A fresh Component is the subscriber, and the handler only counts notifications.
            manager.SubscribeToDiscountTypeListUpdate(new Component(), (sender, args) => updates++);
            // The new type starts from the full category and place lists returned by the manager,
            // so only the entries edited below differ from their defaults.
            var card = new DiscountCardTypeNative
            {
                Name = "Вечерняя", ShortName = "Вечер", Percent = -5m, Activated = true, IsCategorisedDiscount = true,
                DiscountInCategory = manager.GetDiscountInCategories(), DiscountPlaces = manager.GetDiscountPlaces(), ApplyOnlyInPeriod = true,
                DiscountPeriod = new DiscountPeriodNative(Guid.NewGuid(), "Вечер", new Dictionary<DateIntervalNative, List<DayOfWeek>>
                {
                    { new DateIntervalNative(TimeSpan.FromHours(18), TimeSpan.Zero), new List<DayOfWeek> { DayOfWeek.Friday, DayOfWeek.Saturday } }
                })
            };
            // Only the bar category gets a value, 10.
            card.DiscountInCategory.Single(c => c.Category == "Бар").SetDiscount(10m);
            // The summer veranda is left out, while the main hall keeps its checked state from the
            // list.
            card.DiscountPlaces.Single(p => p.PlaceName == "Летняя веранда").Included = CheckState.Unchecked;
            string error;

            // Each call reports success by its result and fills error otherwise; in
            // GetDiscountTypes, false leaves deleted types out and true includes them, as the
            // delete and restore checks below show.
            Assert.True(manager.AddDiscountType(card, out error));
            var added = (DiscountCardTypeNative)manager.GetDiscountTypes(false).Single(d => d.Id == card.Id);
            added.Name = "Вечерние часы";
            Assert.True(manager.UpdateDiscountType(added, out error));
            var updated = manager.GetDiscountTypes(false).Single(d => d.Id == card.Id);
            Assert.True(manager.DeleteDiscountType(updated, out error));
            // This is read right after the delete and before the restore, to show the deleted type
            // is gone from the non-deleted list.
            var afterDelete = manager.GetDiscountTypes(false).Any(d => d.Id == card.Id);
            var deleted = manager.GetDiscountTypes(true).Single(d => d.Id == card.Id);
            Assert.True(manager.RestoreDiscountType(deleted, out error));

            // The values read back after the add are checked: the kind name, the negative percent
            // kept as -5 and the single bar category still at 10.
            Assert.Equal("DiscountCard", added.TypeName);
            Assert.Equal(-5m, added.Percent);
            Assert.Equal("Бар", added.DiscountInCategory.Single(c => c.HasValue).Category);
            Assert.Equal(10m, added.DiscountInCategory.Single(c => c.HasValue).GetDiscount());
            Assert.Equal(CheckState.Unchecked, added.DiscountPlaces.Single(p => p.PlaceName == "Летняя веранда").Included);
            Assert.Equal(CheckState.Checked, added.DiscountPlaces.Single(p => p.PlaceName == "Основной зал").Included);
            var interval = added.DiscountPeriod.Intervals.Single();
            Assert.Equal(TimeSpan.FromHours(18), interval.Key.From);
            // The days are sorted before comparing, so the order they come back in does not
            // matter.
            Assert.Equal(new List<DayOfWeek> { DayOfWeek.Friday, DayOfWeek.Saturday }, interval.Value.OrderBy(d => d).ToList());
            Assert.Equal("Вечерние часы", updated.Name);
            Assert.False(afterDelete);
            Assert.True(deleted.Deleted);
            // After restore the type is listed again among non-deleted types, with the flag
            // cleared.
            Assert.False(manager.GetDiscountTypes(false).Single(d => d.Id == card.Id).Deleted);
            // A predefined card type with this id stays out of the list even when deleted types
            // are included.
            Assert.DoesNotContain(manager.GetDiscountTypes(true), d => d.Id == PredefinedGuids.DISCOUNT_CARD_TYPE_BRARATRO_NET.Id);
            // Four changes were made, and the count is a lower bound because one change may raise
            // more than one notification.
            Assert.True(updates >= 4);
        }

        [Fact]
        public void SystemDiscounts_AreRenamed_AndAServiceFeeIsDeletedAndRestoredByItsId()
        {
            // The one Mida-rex card discount that is not the default one is picked, and Single
            // fails if there are more.
            var midaRex = manager.GetDiscountTypes(false).OfType<DiscountCardTypeNative>().Single(d => d.IsMidaRex1Discount && !d.IsDefaultMidaRex1Discount);
            var serviceFee = manager.GetDiscountTypes(false).OfType<ServiceFeeDiscountTypeNative>().Single();
            string error;

            // Only the names change here, and the IsMidaRex1Discount flag stays set, as checked
            // below.
            manager.UpdateSystemDiscount(midaRex, "Бонусы", "Бон.");
            // The && runs the read-back only when the call succeeded, and the deleted fee is found
            // by its id in the list that includes deleted types.
            var deletedFee = manager.DeleteDiscountType(serviceFee, out error) && manager.GetDiscountTypes(true).Single(d => d.Id == serviceFee.Id).Deleted;
            var restoredFee = manager.RestoreDiscountType(serviceFee, out error) && !manager.GetDiscountTypes(true).Single(d => d.Id == serviceFee.Id).Deleted;

            var renamed = (DiscountCardTypeNative)manager.GetDiscountTypes(false).Single(d => d.Id == midaRex.Id);
            Assert.Equal("Бонусы", renamed.Name);
            Assert.Equal("Бон.", renamed.ShortName);
            Assert.True(renamed.IsMidaRex1Discount);
            Assert.True(deletedFee);
            Assert.True(restoredFee);
        }

        [Fact]
        public void PaymentTypeMatrix_KeepsTheUnboundPairs_AndTheServersRefusalReachesTheCaller()
        {
            var cash = manager.GetAllPaymentTypes(false).Single(p => p.Name == "Наличные");
            var card = manager.GetDiscountTypes(false).Single(d => d.Name == "Золотая карта 10%");
            var pair = new PaymentTypeDiscountTypePair { PaymentType = cash, DiscountType = card };
            string error;

            // Passing true makes the cash/gold-card pair unbound, and passing false takes it off
            // the unbound list again.
            manager.SetConstraint(cash, card, true);
            // Contains relies on the pair's equality, so a new pair object with the same payment
            // and discount type must match the stored one.
            var unbound = manager.GetUnboundConstraints(false).Contains(pair);
            manager.SetConstraint(cash, card, false);
            var bound = !manager.GetUnboundConstraints(false).Contains(pair);
            // A type named like an existing one is refused even with another kind and short name,
            // and the server's message reaches the caller through error.
            var added = manager.AddDiscountType(new LuckyTicketDiscountTypeNative { Name = "Золотая карта 10%", ShortName = "Ещё одна" }, out error);

            Assert.True(unbound);
            Assert.True(bound);
            Assert.False(added);
            Assert.Contains("уже есть", error);
        }

        [Fact]
        public void DiscountConverter_MapsTheCardModes_AndTheServiceFeeBothWays()
        {
            // The helper converts a native card with the two flags and reads the resulting server
            // mode.
            Func<bool, bool, DiscountCardMode> mode = (fixedSum, canSetSum) =>
                ((DiscountCardType)DiscountConverter.DiscountDataFromNative(new DiscountCardTypeNative { Name = "К", FixedSumMode = fixedSum, CanSetSum = canSetSum })).Mode;
            // The reverse direction for FIXED_SUM with Sum 300 gives FixedSumMode true, CanSetSum
            // false and Sum 300.
            var fixedSumCard = (DiscountCardTypeNative)DiscountConverter.DiscountDataToNative(new DiscountCardType(Guid.NewGuid(), "К") { Mode = DiscountCardMode.FIXED_SUM, Sum = 300m });
            var serviceFee = new ServiceFeeDiscountType(Guid.NewGuid(), "Обслуживание");

            // Traced: no fixed sum gives PERCENT, a fixed sum that cannot be set gives FIXED_SUM,
            // and both flags give FLEXIBLE_SUM.
            Assert.Equal(DiscountCardMode.PERCENT, mode(false, true));
            Assert.Equal(DiscountCardMode.FIXED_SUM, mode(true, false));
            Assert.Equal(DiscountCardMode.FLEXIBLE_SUM, mode(true, true));
            Assert.True(fixedSumCard.FixedSumMode);
            Assert.False(fixedSumCard.CanSetSum);
            Assert.Equal(300m, fixedSumCard.Sum);
            Assert.IsType<ServiceFeeDiscountTypeNative>(DiscountConverter.DiscountDataToNative(serviceFee));
            // The service fee survives the round trip with its id unchanged.
            var back = Assert.IsType<ServiceFeeDiscountType>(DiscountConverter.DiscountDataFromNative(DiscountConverter.DiscountDataToNative(serviceFee)));
            Assert.Equal(serviceFee.Id, back.Id);
        }

        [Fact]
        public void DiscountInCategoryConverter_KeepsOnlyCategoriesWithAValue_SignedByTheirType()
        {
            // Category 0 gets -7, category 2 gets the second of the types with 150, and category 1
            // stays without a value.
            var categories = manager.GetDiscountInCategories();
            categories[0].SetDiscount(-7m);
            categories[2].Type = (string)PercentDiscountInCategory.Types.Cast<object>().ElementAt(1);
            categories[2].Percent = 150m;
            var data = new DiscountCardType(Guid.NewGuid(), "К");

            DiscountInCategoryConverter.DiscountInCategoryDataFromNative(data, new DiscountCardTypeNative { DiscountInCategory = categories });
            var back = DiscountInCategoryConverter.DiscountInCategoryDataToNative(data);

            Assert.Equal(3, PercentDiscountInCategory.Types.Cast<string>().Distinct().Count());
            // Only the two categories with a value reach the data: -7, and 150, which comes in as
            // 100.
            Assert.Equal(new[] { -7m, 100m }, data.CategoryToPercent.Values.OrderBy(v => v));
            Assert.Equal(new[] { categories[0].Type, categories[1].Type, categories[2].Type }, back.Select(c => c.Type));
            // Converting back, the first category holds 7 and its type, equal to the one
            // SetDiscount(-7) set, carries the sign; the untouched one holds 0, and the third
            // holds 100.
            Assert.Equal(new[] { 7m, 0m, 100m }, back.Select(c => c.Percent));
            Assert.False(back[1].HasValue);
        }

        [Fact]
        public void DiscountPlacesConverter_ListsSectionsWithTables_AndRestrictsOnlyWhenSomeAreLeftOut()
        {
            // A null type gives the full place list, which is a whole-restaurant row followed by
            // each section.
            var places = DiscountPlacesConverter.DiscountPlacesToNative(null);
            var all = new LuckyTicketDiscountTypeNative { DiscountPlaces = places };
            var allData = DiscountConverter.DiscountDataFromNative(all);
            places.Single(p => p.PlaceName == "Основной зал").Included = CheckState.Unchecked;
            var someData = DiscountConverter.DiscountDataFromNative(all);
            var someBack = DiscountPlacesConverter.DiscountPlacesToNative(someData);

            Assert.Equal(new[] { "Во всем ресторане", "Основной зал", "Летняя веранда" }, places.Select(p => p.PlaceName));
            Assert.False(places[0].IsMeaningfulEntity);
            // With no place left out, Sections stays null, which means no restriction.
            Assert.Null(allData.Sections);
            // Unchecking the main hall restricts the type to the sections still included.
            Assert.Equal(new[] { "Летняя веранда" }, someData.Sections.Select(s => s.NameLocal));
            // Converting that back marks only the main hall unchecked, while the whole-restaurant
            // row stays checked.
            Assert.Equal(new List<CheckState> { CheckState.Checked, CheckState.Unchecked, CheckState.Checked }, someBack.Select(p => p.Included).ToList());
        }

        [Fact]
        public void FlyerPage_OffersOnlyAutomaticWriteOffTypes()
        {
            // The one removal type that writes off and is not manual is picked.
            var removalType = manager.GetRemovalTypeList(true).Single(r => r.Writeoff && !r.Manual);
            var flyer = new DiscountTypeWrp(new FlyerDiscountTypeNative { VisualCode = "F7", PrintPrecheque = false, RemovalType = removalType });
            var flyerPage = new DiscountFlyerPage(flyer);
            var wizard = new WizardControl();
            wizard.AddPage(flyerPage);

            // Activating the page fills its removal-type combo, which is then read by name.
            flyerPage.OnActivate(true);
            var offered = ((ComboBoxEdit)flyerPage.Controls.Find("comboBoxRemovalTypes", true).Single()).Properties.Items.Cast<RemovalTypeNative>();

            // Only the automatic write-off type is offered.
            Assert.Equal(new[] { removalType }, offered);
            Assert.True(wizard.buttonNext.Enabled);
            // BeforeNext accepts the page and leaves the chosen removal type and the precheque
            // setting on the flyer.
            Assert.True(flyerPage.BeforeNext());
            Assert.Equal(removalType, ((FlyerDiscountTypeNative)flyer.DiscountType).RemovalType);
            Assert.False(((FlyerDiscountTypeNative)flyer.DiscountType).PrintPrecheque);
            wizard.Dispose();
        }
    }
}
