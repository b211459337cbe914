/*
 * Runs delivery scenarios against an in-process BackOfficeServer through the client services:
 * saving, loading by phone, splitting, cancelling and listing orders, conflict drafts, and the
 * cooking start time. Each test connects ServerConnection to a new server before any call and
 * waits for each result with CallSync.
 */
using System;
using System.Linq;
using Brarovo.Common.Services.DeliveryServices;
using Brarovo.Data;
using Brarovo.Framework.Data;
using Brarovo.Framework.Rpc;
using Xunit;

namespace Brarovo.Tests
{
    /// <summary>
    /// Доставка (002): заказы через сервисы доставки и модель заказа
    /// </summary>
    public class DeliveryTests
    {
        [Fact]
        public void Orders_AreSavedLoadedByPhoneCancelled_AndListedForTheDayWithTheStopList()
        {
            ServerConnection.Connect(new BackOfficeServer.Server());
            var services = new DeliveryServiceClientFactory();
            var cache = EntityManager.INSTANCE;
            var products = cache.GetAll<Product>();
            // Both orders share a phone and, after the next line, one customer. The second holds
            // two products so that it can be split.
            var first = ServerCallsTests.NewOrder("8 (900) 111-22-33", products.First());
            var second = ServerCallsTests.NewOrder("8 (900) 111-22-33", products.First(), products.Last());
            second.Customer = first.Customer;
            var request = new DeliveryOrdersBrdDataLoadingRequest(null, null, new DeliveryOrdersLoadingRequest(first.DeliveryDate.Date), null, null, null);

            services.DeliveryOrdersService.SaveDeliveryOrder(first).CallSync();
            services.DeliveryOrdersService.SaveDeliveryOrder(second).CallSync();
            // The phone is given as digits only, while the orders hold it formatted. Both orders
            // are found, numbered 1 and 2 in save order.
            var loaded = services.DeliveryOrdersService.LoadDeliveryOrdersByPhone(request, "89001112233").CallSync().DeliveryOrdersLoadingResponse.DeliveryOrders.ToList();
            var split = services.DeliveryOrdersService.LoadSplitDeliveryOrders(loaded[1]).CallSync();
            loaded[0].DeliveryCancelCause = cache.GetAll<DeliveryCancelCause>().First();
            var cancelled = services.DeliveryOrdersService.CancelDeliveryOrder(loaded[0]).CallSync();
            var day = services.DeliveryOrdersLoadingService.GetAllDeliveryOrdersBrdData(request).CallSync();
            var history = services.CustomerOrdersHistoryService.LoadCustomerOrdersHistory(first.Customer.Id).CallSync();

            Assert.Equal(new[] { "1", "2" }, loaded.Select(o => o.GetDeliveryNumberWrapper()));
            // Splitting the two-product order gives one order per product. Sorted in descending
            // order, the sums must equal the first and the last product's prices, in that order.
            Assert.Equal(new[] { products.First().Price, products.Last().Price }, split.Select(o => o.OrderSum).OrderByDescending(s => s));
            Assert.All(split, o => Assert.Equal("2 (разделён по кассам)", o.GetDeliveryNumberWrapper()));
            Assert.False(cancelled.HasConflict);
            // The day list holds the cancelled first order and the still new second one, and it
            // comes with a non-empty stop list.
            Assert.Equal(new[] { DeliveryStatus.CANCELLED, DeliveryStatus.NEW }, day.DeliveryOrdersLoadingResponse.DeliveryOrders.Select(o => o.DeliveryStatus));
            Assert.NotEmpty(day.DeliveryStopListItems);
            // The customer's history total counts only the second order's items; the cancelled
            // first order is left out.
            Assert.Equal(second.Items.Sum(i => i.Sum), history.TotalSum);
        }

        [Fact]
        public void StaleSave_LeavesADraftOfTheOrder_ThatLoadsAndDeletes()
        {
            ServerConnection.Connect(new BackOfficeServer.Server());
            var services = new DeliveryServiceClientFactory();
            var order = ServerCallsTests.NewOrder("8 (900) 222-33-44", EntityManager.INSTANCE.GetAll<Product>().First());
            services.DeliveryOrdersService.SaveDeliveryOrder(order).CallSync();
            var request = new DeliveryOrdersBrdDataLoadingRequest(null, null, null, null, null, null);
            var loaded = services.DeliveryOrdersService.LoadDeliveryOrder(request, order.Id).CallSync().DeliveryOrdersLoadingResponse.DeliveryOrders.Single();
            // Assigning an operator changes the stored order after it was loaded, so saving the
            // loaded copy is stale. That save reports a conflict and keeps the edited comment as a
            // draft of the order.
            services.DeliveryOrdersService.AssignOperator(EntityManager.INSTANCE.GetAll<User>().First(), order.Id).CallSync();

            loaded.Comment = "позвонить за 10 минут";
            var stale = services.DeliveryOrdersService.SaveDeliveryOrder(loaded).CallSync();
            var drafts = services.DeliveryOrdersDraftService.LoadDeliveryOrdersDraft(new[] { order.Id }).CallSync();
            var deleted = services.DeliveryOrdersDraftService.DeleteDeliveryOrderDrafts(order.Id).CallSync();

            Assert.True(stale.HasConflict);
            Assert.Equal("позвонить за 10 минут", drafts.Single().Comment);
            Assert.Equal(order.Id, drafts.Single().DeliveryOrder.Id);
            // Deleting returns the ids of the drafts it removed, and afterwards no draft is left
            // for the order.
            Assert.Equal(drafts.Select(d => d.Id), deleted);
            Assert.Empty(services.DeliveryOrdersDraftService.LoadDeliveryOrderDraft(order.Id).CallSync());
        }

        [Fact]
        public void CookingStart_LeavesTimeToCookAndDeliver_ButNotBeforeTheOrderWasTaken()
        {
            ServerConnection.Connect(new BackOfficeServer.Server());
            var order = ServerCallsTests.NewOrder("8 (900) 333-44-55", EntityManager.INSTANCE.GetAll<Product>().First());
            // Terminal settings 25 and 40: for a delivery at 12:00, the courier order must start
            // cooking at 10:55, which is 65 minutes before. The pickup order must start at 11:35,
            // subtracting only the 25.
            order.DeliveryTerminal = new DeliveryTerminal(Guid.NewGuid(), "Кухня", new DeliveryTerminalSettings(25, 40));
            var courier = order.GetCookingStartTime();
            order.OrderType = EntityManager.INSTANCE.GetAll<OrderType>().Single(t => t.OrderServiceType == OrderServiceType.DELIVERY_PICKUP);
            var pickup = order.GetCookingStartTime();
            // Created at 11:40, after 11:35, the order can't start cooking before it was taken, so
            // the start becomes the created time.
            order.CreatedTime = order.DeliveryDate.AddMinutes(-20);

            Assert.Equal(order.DeliveryDate.AddMinutes(-25 - 40), courier);
            Assert.Equal(order.DeliveryDate.AddMinutes(-25), pickup);
            Assert.Equal(order.CreatedTime, order.GetCookingStartTime());
        }
    }
}
