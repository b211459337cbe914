/*
 * Runs a call-centre delivery scenario against a server connected in-process. It builds two
 * courier orders for one new customer, saves them, reloads them by phone, and then works on the
 * reloaded copies through the delivery, draft, history, courier location, loading and stop list
 * services. The calls use three styles: CallSync, a task's Result, and callbacks synchronised by
 * one ManualResetEvent. After some calls the shared EntityManager cache is read to show the
 * resulting state. The exit code is 2 for bad arguments, 1 if a callback's error handler ran, and
 * 0 otherwise.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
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
    /// загружает их обратно по телефону с частями по кассам, назначает второму оператора (пользователя сессии);
    /// сохраняет загруженную до этого копию второго - устаревшее сохранение оставляет черновик, который загружается
    /// и удаляется; отменяет первый, печатает историю заказов гостя и координаты курьера второго заказа, принудительно
    /// закрывает второй, печатает заказы дня доставки второго со стоп-листом, очищает стоп-листы и печатает стоп-лист снова.
    /// С ORDER_ID дополнительно загружает этот заказ; ошибку сервера (например, такого заказа нет) сообщает
    /// обработчик ошибок сервиса, код выхода 1.
    /// </summary>
    public static class DeliveryExample
    {
        public static int Run(string[] args)
        {
            // Stays Guid.Empty unless a third argument parses, and it is only read when
            // args.Length == 3.
            Guid orderId = Guid.Empty;
            // Accepts two or three arguments, and a third must parse as a Guid; for example, "Anna
            // 555 abc" prints the usage line and returns 2.
            if (args.Length < 2 || args.Length > 3 || (args.Length == 3 && !Guid.TryParse(args[2], out orderId)))
            {
                Console.Error.WriteLine("usage: Delivery NAME PHONE [ORDER_ID]");
                return 2;
            }
            // The connection is made before any cache lookup or service call below.
            ServerConnection.Connect(new BackOfficeServer.Server());
            IDeliveryServiceClientFactory services = new DeliveryServiceClientFactory();
            var cache = EntityManager.INSTANCE;

            var customer = new Customer(Guid.NewGuid(), args[0], null, args[1]);
            // First throws InvalidOperationException when the cache has no matching entity, and
            // the same holds for the street, courier location and terminal lookups below.
            var courierOrderType = cache.GetAll<OrderType>().First(t => t.OrderServiceType == OrderServiceType.DELIVERY_BY_COURIER);
            var street = cache.GetAll<Street>().First();
            var products = cache.GetAll<Product>();
            // The courier of the first cached location is reused for the second order, the online
            // location query and the daily path.
            var courierOnDuty = cache.GetAll<DeliveryCourierLocation>().First().Courier;
            // The first order has one item and is due in one hour.
            var first = NewOrder(customer, courierOrderType, cache.GetAll<DeliveryTerminal>().First(), street, DateTime.Now.AddHours(1), products.Take(1));
            // The second order has the first and last products and is due in two hours; with a
            // single product it holds that product twice.
            var second = NewOrder(customer, courierOrderType, cache.GetAll<DeliveryTerminal>().First(), street, DateTime.Now.AddHours(2), new[] { products.First(), products.Last() });
            second.Courier = courierOnDuty;

            // сохранение: синхронный вызов
            foreach (var order in new[] { first, second })
            {
                // Each save prints the server's conflict flag and message.
                var saved = services.DeliveryOrdersService.SaveDeliveryOrder(order).CallSync();
                Console.WriteLine("saved: conflict={0} {1}", saved.HasConflict, saved.ConflictMessage);
            }

            // загрузка по телефону: задача
            var request = new DeliveryOrdersBrdDataLoadingRequest(null, null, null, null, null, null);
            // Result blocks until the task completes; a failure surfaces as an AggregateException.
            var byPhone = services.DeliveryOrdersService.LoadDeliveryOrdersByPhone(request, args[1], null).Result;
            Console.WriteLine("orders of {0}:", args[1]);
            // The list is materialised once, and its First and Last stand for the first and second
            // orders below, so the steps rely on the order of the server's response.
            var loaded = byPhone.DeliveryOrdersLoadingResponse.DeliveryOrders.ToList();
            loaded.ForEach(Print);
            // Split parts are requested for the last loaded order only.
            foreach (var split in services.DeliveryOrdersService.LoadSplitDeliveryOrders(loaded.Last()).CallSync())
            {
                Console.Write("  split part: ");
                Print(split);
            }

            // оператор: заказ берёт пользователь сессии; копия, загруженная до этого, устаревает
            var edited = loaded.Last();
            // The operator is the session's current user; assigned is the server's returned order,
            // while edited keeps the state loaded earlier.
            var assigned = services.DeliveryOrdersService.AssignOperator(ServerSession.CurrentSession.GetCurrentUser(), edited.Id).CallSync();
            Console.WriteLine("operator of {0}: {1}", assigned.GetDeliveryNumberWrapper(), assigned.DeliveryOperator.NameLocal);

            // черновики: устаревшее сохранение оставляет черновик; загрузка одного заказа, нескольких, удаление
            edited.Comment = "позвонить за 10 минут";
            var stale = services.DeliveryOrdersService.SaveDeliveryOrder(edited).CallSync();
            Console.WriteLine("stale save: conflict={0} {1}", stale.HasConflict, stale.ConflictMessage);
            // Each draft is printed with its own comment and the delivery number of the order it
            // belongs to.
            foreach (var draft in services.DeliveryOrdersDraftService.LoadDeliveryOrderDraft(edited.Id).CallSync())
            {
                Console.Write("  draft \"{0}\" of {1}: ", draft.Comment, draft.DeliveryOrder.GetDeliveryNumberWrapper());
                Print(draft);
            }
            // One call counts the drafts of all loaded orders by their ids.
            var drafts = services.DeliveryOrdersDraftService.LoadDeliveryOrdersDraft(loaded.Select(o => o.Id).ToList()).CallSync();
            Console.WriteLine("drafts of orders {0}: {1}", string.Join(", ", loaded.Select(o => o.GetDeliveryNumberWrapper())), drafts.Count);
            // After deleting, the drafts are reloaded to print how many remain for the edited
            // order.
            var deleted = services.DeliveryOrdersDraftService.DeleteDeliveryOrderDrafts(edited.Id).CallSync();
            Console.WriteLine("deleted drafts: {0}; drafts of {1} left: {2}", string.Join(", ", deleted), edited.GetDeliveryNumberWrapper(),
                services.DeliveryOrdersDraftService.LoadDeliveryOrderDraft(edited.Id).CallSync().Count);

            // отмена первого: асинхронный вызов с обработчиками
            var toCancel = loaded.First();
            // Uses the first cached cancel cause; First throws if there is none.
            toCancel.DeliveryCancelCause = cache.GetAll<DeliveryCancelCause>().First();
            toCancel.DeliveryCancelComment = "отменён в примере";
            // failed and done are shared between the callbacks and this thread; done is reused at
            // the optional load.
            var failed = false;
            var done = new ManualResetEvent(false);
            // Serves both asynchronous calls: it marks the run failed, making the exit code 1, and
            // releases the waiting thread so WaitOne does not hang.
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
            // Waits without a timeout, so it blocks for good if neither callback runs.
            done.WaitOne();
            // Reads the status from the shared cache by id rather than from the call's result.
            Console.WriteLine("cache: order {0} is {1}", toCancel.GetDeliveryNumberWrapper(), cache.Get<DeliveryOrder>(toCancel.Id).DeliveryStatus);

            // история заказов гостя
            var history = services.CustomerOrdersHistoryService.LoadCustomerOrdersHistory(customer.Id).CallSync();
            Console.WriteLine("history of {0}: {1} orders, sum {2:0.00}", customer.Name, history.DeliveryOrders.Count, history.TotalSum);
            history.DeliveryOrders.ToList().ForEach(Print);

            // курьер второго заказа: демо-курьер, последняя точка онлайн, весь путь за сегодня
            var demo = services.DeliveryCourierLocationService.GetCouriersDemoInfo().CallSync();
            Console.WriteLine("current user is demo courier: {0}", demo.IsDemoCourier);
            // The dictionary is keyed by the courier id as a string, with the value false.
            var online = services.DeliveryCourierLocationService.LoadAllOnlineCourierLocations(
                new Dictionary<string, bool> { { courierOnDuty.Id.ToString(), false } }).CallSync();
            foreach (var package in online)
            {
                Console.WriteLine("online: {0} since {1:HH:mm} at {2}, orders: {3}", package.Courier.NameLocal, package.StartTime,
                    string.Join(" ", package.Locations.Select(Position)), string.Join(", ", package.Orders.Select(o => o.GetDeliveryNumberWrapper())));
            }
            var path = services.DeliveryCourierLocationService.LoadCourierLocationsDaily(courierOnDuty, null).CallSync();
            Console.WriteLine("day of {0}: {1}", courierOnDuty.NameLocal, string.Join(" ", path.Select(Position)));

            // принудительное закрытие второго
            services.DeliveryOrdersService.ForceCloseDeliveries(new[] { edited }).CallSync();
            var closed = cache.Get<DeliveryOrder>(edited.Id);
            Console.WriteLine("force-closed {0}: {1} at {2:HH:mm}", closed.GetDeliveryNumberWrapper(), closed.DeliveryStatus, closed.ForceCloseTime);

            // заказы дня доставки второго заказа со стоп-листом
            var dayRequest = new DeliveryOrdersBrdDataLoadingRequest(null, null, new DeliveryOrdersLoadingRequest(second.DeliveryDate.Date), null, null, null);
            var day = services.DeliveryOrdersLoadingService.GetAllDeliveryOrdersBrdData(dayRequest).CallSync();
            Console.WriteLine("orders of {0:dd.MM.yyyy}:", second.DeliveryDate);
            day.DeliveryOrdersLoadingResponse.DeliveryOrders.ToList().ForEach(Print);
            PrintStopList("stop list", day);

            // очистка стоп-листов, затем стоп-лист дня снова
            services.DeliveryStopListService.ClearAllStopLists().CallSync();
            // Reusing dayRequest makes both stop list printouts cover the same day.
            PrintStopList("stop list after clearing", services.DeliveryOrdersLoadingService.GetAllDeliveryOrdersBrdData(dayRequest).CallSync());

            if (args.Length == 3)
            {
                // done was set by the cancel callback, so without Reset the following WaitOne
                // would return at once.
                done.Reset();
                // Reuses the empty request from the phone lookup together with the parsed orderId.
                services.DeliveryOrdersService.LoadDeliveryOrder(request, orderId, onError, response =>
                {
                    response.DeliveryOrdersLoadingResponse.DeliveryOrders.ToList().ForEach(Print);
                    done.Set();
                });
                done.WaitOne();
            }
            // failed is true only if onError ran for the cancel or the optional load.
            return failed ? 1 : 0;
        }

        private static DeliveryOrder NewOrder(Customer customer, OrderType orderType, DeliveryTerminal terminal, Street street, DateTime deliveryDate,
            IEnumerable<Product> products)
        {
            // A new order has status NEW, sum 0m, house "1", no problem, and default(DateTime) for
            // the last date argument.
            var order = new DeliveryOrder(Guid.NewGuid(), customer, DeliveryStatus.NEW, customer.MainOrFirstPhone, 0m,
                new DeliveryAddress(street, "1", null), deliveryDate, new DeliveryProblem(false, null), null, orderType, default(DateTime), false);
            order.DeliveryTerminal = terminal;
            foreach (var product in products)
            {
                // Each product becomes one item with quantity 1 at the product's price.
                order.Items.Add(new DeliveryOrderItem(Guid.NewGuid(), order, 1m, product.Price, product, product.Price, DeliveryOrderItemStatus.ADDED));
            }
            return order;
        }

        private static void PrintStopList(string title, DeliveryOrdersBrdDataLoadingResponse day)
        {
            Console.WriteLine("{0}: {1} items", title, day.DeliveryStopListItems.Count);
            foreach (var item in day.DeliveryStopListItems)
            {
                Console.WriteLine("  {0}: {1} left at {2}", item.Product.NameLocal, item.Balance, item.Terminal.NameLocal);
            }
        }

        private static string Position(DeliveryCourierLocation location)
        {
            // The invariant culture keeps a dot in the coordinates, giving output such as "14:05
            // 55.75,37.61 ±10 m".
            return string.Format(CultureInfo.InvariantCulture, "{0:HH:mm} {1},{2} ±{3} m", location.Date, location.Latitude, location.Longitude, location.Accuracy);
        }

        private static void Print(AbstractDeliveryOrder order)
        {
            // Serves both orders and drafts, since both are passed here as AbstractDeliveryOrder.
            Console.WriteLine("  #{0} {1} {2} {3:0.00} to {4} {5} at {6:HH:mm}, cook from {7:HH:mm}, {8}: {9}", order.GetDeliveryNumberWrapper(), order.DeliveryStatus,
                order.Customer.Name, order.OrderSum, order.Address.Street.NameLocal, order.Address.House, order.DeliveryDate, order.GetCookingStartTime(),
                order.Id, string.Join(", ", order.Items.Select(i => i.Product.NameLocal)));
        }
    }
}
