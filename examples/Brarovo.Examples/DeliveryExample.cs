/*
 * Exercises the delivery order service in its three calling styles: blocking CallSync, a task read
 * through Result, and callbacks with an error handler. After connecting to the server, Run builds
 * a customer and two courier orders from the first cached order type, street and terminal and from
 * the cached products. It saves them, reloads the customer's orders by phone and cancels the first
 * one, then lists today's orders and the stop list. The callbacks signal a shared ManualResetEvent
 * that Run waits on, and the shared error handler sets the flag that turns the exit code into 1.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using Brarovo.Data;
using Brarovo.Framework.Data;
using Brarovo.Framework.Rpc;

namespace Brarovo.Examples
{
    /// <summary>
    /// Сервисы доставки (002), как их вызывает экран колл-центра: <c>Delivery NAME PHONE [ORDER_ID]</c>.
    /// Подключает клиента к серверу (стенд-ин BackOfficeServer), сохраняет два заказа гостя NAME с телефоном PHONE,
    /// загружает их обратно по телефону, отменяет первый и печатает заказы дня со стоп-листом.
    /// С ORDER_ID дополнительно загружает этот заказ; ошибку сервера (например, такого заказа нет) сообщает
    /// обработчик ошибок сервиса, код выхода 1.
    /// </summary>
    public static class DeliveryExample
    {
        public static int Run(string[] args)
        {
            Guid orderId = Guid.Empty;
            // A third argument must parse as a GUID, which becomes the order loaded at the end.
            if (args.Length < 2 || args.Length > 3 || (args.Length == 3 && !Guid.TryParse(args[2], out orderId)))
            {
                Console.Error.WriteLine("usage: Delivery NAME PHONE [ORDER_ID]");
                return 2;
            }
            // The connection has to come first, because the entity cache read below is filled from
            // this server.
            ServerConnection.Connect(new BackOfficeServer.Server());
            IDeliveryServiceClientFactory services = new DeliveryServiceClientFactory();
            var cache = EntityManager.INSTANCE;

            var customer = new Customer(Guid.NewGuid(), args[0], null, args[1]);
            var courier = cache.GetAll<OrderType>().First(t => t.OrderServiceType == OrderServiceType.DELIVERY_BY_COURIER);
            var street = cache.GetAll<Street>().First();
            var products = cache.GetAll<Product>();
            // The first order holds one product. The second holds the first and the last cached
            // products, which is the same product twice when the cache holds only one.
            var first = NewOrder(customer, courier, cache.GetAll<DeliveryTerminal>().First(), street, DateTime.Now.AddHours(1), products.Take(1));
            var second = NewOrder(customer, courier, cache.GetAll<DeliveryTerminal>().First(), street, DateTime.Now.AddHours(2), new[] { products.First(), products.Last() });

            // сохранение: синхронный вызов
            foreach (var order in new[] { first, second })
            {
                var saved = services.DeliveryOrdersService.SaveDeliveryOrder(order).CallSync();
                Console.WriteLine("saved: conflict={0} {1}", saved.HasConflict, saved.ConflictMessage);
            }

            // загрузка по телефону: задача
            var request = new DeliveryOrdersBrdDataLoadingRequest(null, null, null, null, null, null);
            // Result blocks until the task has completed.
            var byPhone = services.DeliveryOrdersService.LoadDeliveryOrdersByPhone(request, args[1], null).Result;
            Console.WriteLine("orders of {0}:", args[1]);
            var loaded = byPhone.DeliveryOrdersLoadingResponse.DeliveryOrders.ToList();
            loaded.ForEach(Print);
            // Split parts are requested for the last order the phone search returned.
            foreach (var split in services.DeliveryOrdersService.LoadSplitDeliveryOrders(loaded.Last()).CallSync())
            {
                Console.Write("  split part: ");
                Print(split);
            }

            // отмена первого: асинхронный вызов с обработчиками
            var toCancel = loaded.First();
            // Cause and comment are set on the loaded order before the cancel call, so they are
            // sent with it.
            toCancel.DeliveryCancelCause = cache.GetAll<DeliveryCancelCause>().First();
            toCancel.DeliveryCancelComment = "отменён в примере";
            var failed = false;
            var done = new ManualResetEvent(false);
            // Shared by both callback calls. Either the error callback or the success callback
            // sets the event, so WaitOne returns in both cases.
            AsyncErrorHandler onError = (e, state) =>
            {
                Console.WriteLine("server error: " + e.Message);
                failed = true;
                done.Set();
            };
            services.DeliveryOrdersService.CancelDeliveryOrder(toCancel, onError, result =>
            {
                Console.WriteLine("cancelled {0}: conflict={1} {2}", toCancel.GetDeliveryNumberWrapper(), result.HasConflict, result.ConflictMessage);
                done.Set();
            });
            done.WaitOne();
            // Read from the entity cache rather than from the cancel result, to show the status
            // the client now holds for that order.
            Console.WriteLine("cache: order {0} is {1}", toCancel.GetDeliveryNumberWrapper(), cache.Get<DeliveryOrder>(toCancel.Id).DeliveryStatus);

            // заказы дня со стоп-листом
            var day = services.DeliveryOrdersLoadingService.GetAllDeliveryOrdersBrdData(
                new DeliveryOrdersBrdDataLoadingRequest(null, null, new DeliveryOrdersLoadingRequest(DateTime.Today), null, null, null)).CallSync();
            Console.WriteLine("orders of {0:dd.MM.yyyy}:", DateTime.Today);
            day.DeliveryOrdersLoadingResponse.DeliveryOrders.ToList().ForEach(Print);
            Console.WriteLine("stop list:");
            foreach (var item in day.DeliveryStopListItems)
            {
                Console.WriteLine("  {0}: {1} left at {2}", item.Product.NameLocal, item.Balance, item.Terminal.NameLocal);
            }

            if (args.Length == 3)
            {
                // The event is still set from the cancel, so it must be reset; otherwise the
                // WaitOne below would return at once.
                done.Reset();
                services.DeliveryOrdersService.LoadDeliveryOrder(request, orderId, onError, response =>
                {
                    response.DeliveryOrdersLoadingResponse.DeliveryOrders.ToList().ForEach(Print);
                    done.Set();
                });
                done.WaitOne();
            }
            // 1 when either callback call reported a server error.
            return failed ? 1 : 0;
        }

        private static DeliveryOrder NewOrder(Customer customer, OrderType orderType, DeliveryTerminal terminal, Street street, DateTime deliveryDate,
            IEnumerable<Product> products)
        {
            // A new order in status NEW, using the customer's main or first phone, house "1" on
            // the given street, and the given delivery time and order type.
            var order = new DeliveryOrder(Guid.NewGuid(), customer, DeliveryStatus.NEW, customer.MainOrFirstPhone, 0m,
                new DeliveryAddress(street, "1", null), deliveryDate, new DeliveryProblem(false, null), null, orderType, default(DateTime), false);
            order.DeliveryTerminal = terminal;
            foreach (var product in products)
            {
                // One unit per product, at the product's current price.
                order.Items.Add(new DeliveryOrderItem(Guid.NewGuid(), order, 1m, product.Price, product, product.Price, DeliveryOrderItemStatus.ADDED));
            }
            return order;
        }

        private static void Print(DeliveryOrder order)
        {
            // Prints number, status, customer, sum, street and house, delivery time, cooking start
            // time, order id and the product names of the items.
            Console.WriteLine("  #{0} {1} {2} {3:0.00} to {4} {5} at {6:HH:mm}, cook from {7:HH:mm}, {8}: {9}", order.GetDeliveryNumberWrapper(), order.DeliveryStatus,
                order.Customer.Name, order.OrderSum, order.Address.Street.NameLocal, order.Address.House, order.DeliveryDate, order.GetCookingStartTime(),
                order.Id, string.Join(", ", order.Items.Select(i => i.Product.NameLocal)));
        }
    }
}
