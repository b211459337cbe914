// Stand-in for the back-office server: its delivery services (deliveryOrders, deliveryOrdersLoading,
// deliveryOrdersDraft, deliveryStopList, customerOrdersHistory, deliveryCourierLocation), answered from the store.
using System;
using System.Collections.Generic;
using System.Linq;
using Brarovo.Common.Extensions;
using Brarovo.Data;
using Brarovo.Framework.Common;
using Brarovo.Framework.Common.XmlSerialization;
using Brarovo.Framework.Data;

namespace BackOfficeServer
{
    /// <summary>
    /// Сервисы доставки сервера
    /// </summary>
    internal static class DeliveryServices
    {
        public static void Register(Server server)
        {
            server.Register("deliveryOrders", "saveDeliveryOrder", args => SaveDeliveryOrder(server, args.Get<DeliveryOrder>("deliveryOrder")));
            server.Register("deliveryOrders", "cancelDeliveryOrder", args => CancelDeliveryOrder(server, args.Get<DeliveryOrder>("deliveryOrder")));
            server.Register("deliveryOrders", "assignOperator", args =>
            {
                var order = server.Get<DeliveryOrder>(args.Get<Guid?>("deliveryId"), "Delivery order");
                var user = args.Get<User>("deliveryOperator");
                order.DeliveryOperator = server.Get<User>(user == null ? (Guid?)null : user.Id, "User");
                server.Save(order);
                return order;
            });
            server.Register("deliveryOrders", "forceCloseDeliveries", args =>
            {
                foreach (var order in args.Get<ICollection<DeliveryOrder>>("deliveryOrders").Select(o => server.Get<DeliveryOrder>(o.Id, "Delivery order")))
                {
                    if (order.DeliveryStatus == DeliveryStatus.NEW)
                    {
                        order.DeliveryStatus = DeliveryStatus.CLOSED;
                        order.ForceClosed = true;
                        order.ForceCloseTime = order.CloseTime = DateTime.Now;
                        server.Save(order);
                    }
                }
                return null;
            });
            server.Register("deliveryOrders", "loadDeliveryOrder", args => Response(server, args.Get<DeliveryOrdersBrdDataLoadingRequest>("request"),
                new[] { server.Get<DeliveryOrder>(args.Get<Guid?>("deliveryOrderId"), "Delivery order") }));
            server.Register("deliveryOrders", "loadDeliveryOrdersByPhone", args =>
            {
                var phone = Digits(args.Get<string>("phone"));
                return Response(server, args.Get<DeliveryOrdersBrdDataLoadingRequest>("request"),
                    Orders(server).Where(o => Digits(o.PhoneNumber) == phone));
            });
            server.Register("deliveryOrders", "loadSplitDeliveryOrders", args => SplitOrders(server, args.Get<DeliveryOrder>("deliveryOrder").Id));

            server.Register("deliveryOrdersLoading", "getAllDeliveryOrdersBrdData", args =>
            {
                var request = args.Get<DeliveryOrdersBrdDataLoadingRequest>("request");
                var day = request.DeliveryOrdersLoadingRequest == null ? DateTime.Today : request.DeliveryOrdersLoadingRequest.Date.Date;
                return Response(server, request, Orders(server).Where(o => o.DeliveryDate.Date == day));
            });

            server.Register("deliveryOrdersDraft", "deleteDeliveryOrderDrafts", args =>
            {
                var drafts = Drafts(server, new[] { args.Get<Guid?>("deliveryOrderId").GetValueOrFakeDefault() });
                drafts.ForEach(server.Delete);
                return drafts.Select(d => d.Id).ToList();
            });
            server.Register("deliveryOrdersDraft", "loadDeliveryOrderDraft", args => Drafts(server, new[] { args.Get<Guid?>("deliveryOrderId").GetValueOrFakeDefault() }));
            server.Register("deliveryOrdersDraft", "loadDeliveryOrdersDraft", args => Drafts(server, args.Get<ICollection<Guid>>("deliveryOrderIds")));

            server.Register("deliveryStopList", "clearAllStopLists", args =>
            {
                server.All<DeliveryStopListItem>().ToList().ForEach(server.Delete);
                return null;
            });

            server.Register("customerOrdersHistory", "loadCustomerOrdersHistory", args =>
            {
                var customer = server.Get<Customer>(args.Get<Guid?>("customerId"), "Customer");
                var orders = Orders(server).Where(o => o.Customer.Id == customer.Id).OrderByDescending(o => o.CreatedTime).ToList();
                return new CustomerOrdersHistoryResult(orders, orders.Where(o => o.DeliveryStatus != DeliveryStatus.CANCELLED).Sum(o => o.OrderSum));
            });

            // пользователь сессии - первый пользователь (как у session.getCurrentUser)
            server.Register("deliveryCourierLocation", "getCouriersDemoInfo", args => new DeliveryCourierDemoInfo(server.All<User>().First().NameLocal == "demo_courier"));
            server.Register("deliveryCourierLocation", "loadAllOnlineCourierLocations", args => args.Get<Dictionary<string, bool>>("courier").Select(c =>
            {
                // значение - нужен весь сегодняшний путь курьера (иначе только последняя точка)
                var courier = server.Get<User>(new Guid(c.Key), "Courier");
                var locations = Locations(server, courier, DateTime.Today);
                var package = new DeliveryCourierLocationsPackage(courier, locations.Select(l => (DateTime?)l.Date).FirstOrDefault());
                package.Locations = c.Value ? locations : locations.Skip(locations.Count - 1).ToList();
                package.Orders = Orders(server).Where(o => o.Courier != null && o.Courier.Id == courier.Id && o.DeliveryStatus == DeliveryStatus.NEW).ToList();
                return package;
            }).ToList());
            server.Register("deliveryCourierLocation", "loadCourierLocationsDaily", args =>
                Locations(server, args.Get<User>("courier"), (args.Get<DateTime?>("date") ?? DateTime.Today).Date));
        }

        /// <summary>
        /// Сохранить заказ. Если заказ на сервере изменился после того, как клиент его получил (другая ревизия),
        /// заказ не сохраняется: версия клиента остаётся черновиком заказа, клиент получает конфликт.
        /// Новому заказу присваиваются номер и время создания; сумма - по неудалённым блюдам; новый гость
        /// сохраняется. Блюда разных подразделений (касс) дают заказы, разделённые по кассам.
        /// </summary>
        private static DeliveryOrderSaveResult SaveDeliveryOrder(Server server, DeliveryOrder order)
        {
            var stored = server.All<DeliveryOrder>().FirstOrDefault(o => o.Id == order.Id);
            if (stored != null && stored.Revision != order.Revision)
            {
                var draft = new DeliveryOrderDraft(order.Id, order.Customer, order.DeliveryStatus, order.PhoneNumber, order.OrderSum, order.DeliveryDate,
                    order.Problem, order.OrderType, order.CreatedTime, stored);
                Serializer.FieldsCopy(order, draft);
                draft.Id = Guid.NewGuid();
                server.Save(draft);
                return new DeliveryOrderSaveResult(true, string.Format("Заказ {0} уже изменён другим пользователем; изменения сохранены в черновик",
                    stored.GetDeliveryNumberWrapper()));
            }
            if (stored != null && stored.DeliveryStatus != DeliveryStatus.NEW)
            {
                throw new BrarovoException(string.Format("Заказ {0} {1}, его нельзя изменить", stored.GetDeliveryNumberWrapper(), stored.DeliveryStatus));
            }
            if (order.DeliveryNumber.IsNullOrEmpty())
            {
                order.DeliveryNumber = (Orders(server).Count() + 1).ToString();
            }
            if (order.CreatedTime == default(DateTime))
            {
                order.CreatedTime = DateTime.Now;
            }
            order.LastModifyDate = DateTime.Now;
            order.OrderSum = order.Items.Where(i => !i.Deleted).Sum(i => i.Sum);
            if (!server.All<Customer>().Contains(order.Customer))
            {
                server.Save(order.Customer);
            }
            server.Save(order);
            Split(server, order);
            return new DeliveryOrderSaveResult(false, null);
        }

        private static void Split(Server server, DeliveryOrder order)
        {
            SplitOrders(server, order.Id).ForEach(server.Delete);
            var parts = order.Items.Where(i => !i.Deleted).GroupBy(i => server.ProductDepartments[server.Get<Product>(i.Product.Id, "Product").Id]).ToList();
            if (parts.Count < 2)
            {
                return;
            }
            foreach (var part in parts)
            {
                var split = new DeliveryOrder(Guid.NewGuid(), order.Customer, order.DeliveryStatus, order.PhoneNumber, part.Sum(i => i.Sum), order.Address,
                    order.DeliveryDate, order.Problem, order.DeliveryNumber, order.OrderType, order.CreatedTime, order.SplitBetweenPersons);
                split.SourceId = order.Id;
                split.Comment = part.Key.NameLocal;
                split.Items.AddRange(part.Select(i => new DeliveryOrderItem(Guid.NewGuid(), split, i.Amount, i.Price, i.ComboId, i.ComboGroupId,
                    i.Product, i.Sum, false, i.Comment, i.Status)));
                server.Save(split);
            }
        }

        /// <summary>
        /// Отменить заказ (и его части по кассам) по причине и с комментарием из заказа клиента
        /// </summary>
        private static DeliveryOrderSaveResult CancelDeliveryOrder(Server server, DeliveryOrder order)
        {
            var stored = server.Get<DeliveryOrder>(order.Id, "Delivery order");
            if (stored.Revision != order.Revision)
            {
                return new DeliveryOrderSaveResult(true, string.Format("Заказ {0} уже изменён другим пользователем", stored.GetDeliveryNumberWrapper()));
            }
            if (stored.DeliveryStatus != DeliveryStatus.NEW)
            {
                return new DeliveryOrderSaveResult(true, string.Format("Заказ {0} уже {1}", stored.GetDeliveryNumberWrapper(), stored.DeliveryStatus));
            }
            if (order.DeliveryCancelCause == null)
            {
                throw new BrarovoException("Не указана причина отмены заказа " + stored.GetDeliveryNumberWrapper());
            }
            foreach (var cancelled in new[] { stored }.Concat(SplitOrders(server, stored.Id)))
            {
                cancelled.DeliveryStatus = DeliveryStatus.CANCELLED;
                cancelled.CancelTime = DateTime.Now;
                cancelled.DeliveryCancelCause = server.Get<DeliveryCancelCause>(order.DeliveryCancelCause.Id, "Cancel cause");
                cancelled.DeliveryCancelComment = order.DeliveryCancelComment;
                server.Save(cancelled);
            }
            return new DeliveryOrderSaveResult(false, null);
        }

        /// <summary>
        /// Ответ с заказами и данными доставки, изменёнными после ревизий запроса
        /// </summary>
        private static DeliveryOrdersBrdDataLoadingResponse Response(Server server, DeliveryOrdersBrdDataLoadingRequest request, IEnumerable<DeliveryOrder> orders)
        {
            var response = new DeliveryOrdersBrdDataLoadingResponse(new DeliveryOrdersLoadingResponse(orders.OrderBy(o => o.DeliveryDate).ToList()));
            response.Customers = Changed<Customer>(server, request.CustomersRevision);
            response.Streets = Changed<Street>(server, request.StreetsRevision);
            response.DeliveryTerminals = Changed<DeliveryTerminal>(server, request.DeliveryTerminalsRevision);
            response.DeliveryTerminalsExchangeStates = Changed<DeliveryTerminalExchangeState>(server, request.DeliveryTerminalsExchangeStatesRevision);
            response.DeliveryStopListItems = Changed<DeliveryStopListItem>(server, request.DeliveryStopListItemsRevision);
            return response;
        }

        private static List<T> Changed<T>(Server server, int? revision) where T : CachedEntity
        {
            return server.All<T>().Where(e => revision == null || e.Revision > revision).ToList();
        }

        /// <summary>
        /// Заказы (без их частей по кассам)
        /// </summary>
        private static IEnumerable<DeliveryOrder> Orders(Server server)
        {
            return server.All<DeliveryOrder>().Where(o => o.SourceId == null);
        }

        private static List<DeliveryOrder> SplitOrders(Server server, Guid orderId)
        {
            return server.All<DeliveryOrder>().Where(o => o.SourceId == orderId).ToList();
        }

        private static List<DeliveryOrderDraft> Drafts(Server server, ICollection<Guid> orderIds)
        {
            return server.All<DeliveryOrderDraft>().Where(d => orderIds.Contains(d.DeliveryOrder.Id)).ToList();
        }

        private static List<DeliveryCourierLocation> Locations(Server server, User courier, DateTime day)
        {
            return server.All<DeliveryCourierLocation>().Where(l => l.Courier.Id == courier.Id && l.Date.Date == day).OrderBy(l => l.Date).ToList();
        }

        private static string Digits(string phone)
        {
            return new string((phone ?? string.Empty).Where(char.IsDigit).ToArray());
        }
    }
}
