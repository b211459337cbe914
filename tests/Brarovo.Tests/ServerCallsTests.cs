/*
 * Tests server calls made through the delivery service client against an in-process back-office
 * server, and tests the entity cache that those calls keep up to date. Orders built by NewOrder
 * are saved, then loaded back through the synchronous, task and callback calling forms. Other
 * tests check that a server refusal reaches each form's error path and the message box the UI
 * helper shows. The last test checks that entity events change cached objects in place and reach a
 * subscribed component only until it is disposed.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Brarovo.Data;
using Brarovo.Framework.Data;
using Brarovo.Framework.Rpc;
using Xunit;

namespace Brarovo.Tests
{
    /// <summary>
    /// Вызовы сервера через клиента (RemoteMethodCaller, подключённый к стенд-ину) и кэш сущностей
    /// </summary>
    public class ServerCallsTests
    {
        private readonly IDeliveryServiceClientFactory services = new DeliveryServiceClientFactory();

        public ServerCallsTests()
        {
            // xUnit builds a new instance for every test, so each test starts connected to a newly
            // constructed server.
            ServerConnection.Connect(new BackOfficeServer.Server());
        }

        /// <summary>
        /// Builds an unsaved order for a new guest customer, using the given phone for both the
        /// customer and the order. It takes the first cached street and order type and sets
        /// delivery to noon today. It adds one item per product, at quantity 1m with the product's
        /// price in both price arguments. Passing no products gives an order with no items. The
        /// cache must already hold a Street and an OrderType, or First throws.
        /// </summary>
        internal static DeliveryOrder NewOrder(string phone, params Product[] products)
        {
            var cache = EntityManager.INSTANCE;
            var order = new DeliveryOrder(Guid.NewGuid(), new Customer(Guid.NewGuid(), "Гость", null, phone), DeliveryStatus.NEW, phone, 0m,
                new DeliveryAddress(cache.GetAll<Street>().First(), "1", null), DateTime.Today.AddHours(12), new DeliveryProblem(false, null), null,
                cache.GetAll<OrderType>().First(), default(DateTime), false);
            foreach (var product in products)
            {
                // Each item holds a reference back to the order whose Items list it joins.
                order.Items.Add(new DeliveryOrderItem(Guid.NewGuid(), order, 1m, product.Price, product, product.Price, DeliveryOrderItemStatus.ADDED));
            }
            return order;
        }

        private static DeliveryOrdersBrdDataLoadingRequest Request()
        {
            // All six request arguments are null; the order to load is named by the id passed next
            // to the request.
            return new DeliveryOrdersBrdDataLoadingRequest(null, null, null, null, null, null);
        }

        [Fact]
        public void TaskAndCallbackForms_GetTheServersAnswer()
        {
            var order = NewOrder("+7 900 000-00-01", EntityManager.INSTANCE.GetAll<Product>().First());
            // The save must finish before the loads below, or they could not find the order.
            services.DeliveryOrdersService.SaveDeliveryOrder(order).CallSync();

            // Task form: the final argument becomes the task's AsyncState, checked below.
            var task = services.DeliveryOrdersService.LoadDeliveryOrder(Request(), order.Id, "state");
            DeliveryOrdersBrdDataLoadingResponse answered = null;
            var done = new ManualResetEvent(false);
            // Callback form: the first delegate gets errors and the second gets the response. Both
            // set the event, so a failure ends the wait at once instead of at the timeout, and
            // answered then stays null.
            services.DeliveryOrdersService.LoadDeliveryOrder(Request(), order.Id, (e, state) => done.Set(), response =>
            {
                answered = response;
                done.Set();
            });
            Assert.True(done.WaitOne(10000));

            Assert.Equal("state", task.AsyncState);
            // Reading Result blocks until the task form's load has finished.
            Assert.Equal(order.Id, task.Result.DeliveryOrdersLoadingResponse.DeliveryOrders.Single().Id);
            Assert.Equal(order.Id, answered.DeliveryOrdersLoadingResponse.DeliveryOrders.Single().Id);
        }

        [Fact]
        public void ServerError_ReachesEachCallingFormsErrorPath()
        {
            var unknown = Guid.NewGuid();

            // A random id is unknown to the server, so the same refused load is tried through the
            // synchronous, task and callback forms.
            var sync = Assert.Throws<ServerException>(() => services.DeliveryOrdersService.LoadDeliveryOrder(Request(), unknown).CallSync());
            var task = services.DeliveryOrdersService.LoadDeliveryOrder(Request(), unknown, "state");
            // Wait wraps the failure in an AggregateException, so the ServerException is its
            // InnerException.
            var taskError = Assert.Throws<AggregateException>(() => task.Wait()).InnerException;
            Exception callbackError = null;
            var resultCalled = false;
            var done = new ManualResetEvent(false);
            services.DeliveryOrdersService.LoadDeliveryOrder(Request(), unknown, (e, state) =>
            {
                callbackError = e;
                done.Set();
            }, response => resultCalled = true);
            Assert.True(done.WaitOne(10000));

            Assert.Contains(unknown.ToString(), sync.Message);
            Assert.Equal("state", task.AsyncState);
            Assert.IsType<ServerException>(taskError);
            Assert.IsType<ServerException>(callbackError);
            // The callback receives an error carrying the same message as the synchronous throw.
            Assert.Equal(sync.Message, callbackError.Message);
            Assert.False(resultCalled);
        }

        [Fact]
        public void ScreensCall_ShowsTheServersRefusalToTheUser()
        {
            var unknown = Guid.NewGuid();
            string shown = null;
            var previous = SynchronizationContext.Current;
            // The Windows Forms context is installed only for the call below and is restored in
            // finally, so later code on this thread does not inherit it.
            SynchronizationContext.SetSynchronizationContext(new WindowsFormsSynchronizationContext());
            using (var timer = new System.Windows.Forms.Timer { Interval = 50 })
            {
                // Every 50 ms the tick looks for an open MessageBoxForm, reads its private
                // msgbox_text field by reflection and closes it, so no user input is needed. Ticks
                // before the box appears do nothing.
                timer.Tick += (sender, e) =>
                {
                    var box = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.GetType().Name == "MessageBoxForm");
                    if (box != null)
                    {
                        shown = (string)box.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(box);
                        box.Close();
                    }
                };
                timer.Start();
                try
                {
                    // Call returns false because the server refuses the load.
                    Assert.False(new AsyncCallHelper().Call(services.DeliveryOrdersService.LoadDeliveryOrder(Request(), unknown)));
                }
                finally
                {
                    SynchronizationContext.SetSynchronizationContext(previous);
                }
            }

            // The text shown to the user must name the unknown id from the server's refusal.
            Assert.Contains(unknown.ToString(), shown);
        }

        [Fact]
        public void EntityEvents_UpdateTheCacheInPlace_AndReachListenersUntilDisposed()
        {
            var cache = EntityManager.INSTANCE;
            var order = NewOrder("+7 900 000-00-02", cache.GetAll<Product>().First());
            var component = new Component();
            var heard = new System.Collections.Generic.List<EntityEventType>();
            // The listener lives as long as the component and records each event type in arrival
            // order.
            component.SubscribeEntityListener<DeliveryOrder>((o, type) => heard.Add(type));

            services.DeliveryOrdersService.SaveDeliveryOrder(order).CallSync();
            // Keep this instance so later assertions can show that updates change this same object
            // rather than replace it.
            var cached = cache.Get<DeliveryOrder>(order.Id);
            var user = cache.GetAll<User>().First();
            // Assigning an operator changes the saved order, so the listener hears an UPDATE after
            // the earlier INSERT.
            services.DeliveryOrdersService.AssignOperator(user, order.Id).CallSync();
            // The count before clearing proves there were stop-list items for ClearAllStopLists to
            // remove from the cache.
            var stopListBefore = cache.GetAll<DeliveryStopListItem>().Count;
            services.DeliveryStopListService.ClearAllStopLists().CallSync();
            // After Dispose the listener must miss the next order's insert, so heard keeps exactly
            // two events.
            component.Dispose();
            services.DeliveryOrdersService.SaveDeliveryOrder(NewOrder("+7 900 000-00-03", cache.GetAll<Product>().First())).CallSync();

            Assert.Same(cached, cache.Get<DeliveryOrder>(order.Id));
            Assert.Equal(user.Id, cached.DeliveryOperator.Id);
            Assert.Equal(new[] { EntityEventType.INSERT, EntityEventType.UPDATE }, heard.ToArray());
            Assert.True(stopListBefore > 0);
            Assert.Empty(cache.GetAll<DeliveryStopListItem>());
        }
    }
}
