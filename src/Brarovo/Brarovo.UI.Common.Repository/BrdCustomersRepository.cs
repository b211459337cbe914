using System;
using System.Collections.Generic;
using System.Linq;
using Brarovo.Data;
using Brarovo.Framework.Data;

namespace Brarovo.UI.Common.Repository
{
    /// <summary>
    /// Гости доставки (клиенты) из кэша сущностей сервера; сохраняются сервисом гостей
    /// </summary>
    public class BrdCustomersRepository
    {
        public static readonly BrdCustomersRepository Instance = new BrdCustomersRepository();

        private readonly Dictionary<Guid, Customer> data = new Dictionary<Guid, Customer>();

        private BrdCustomersRepository()
        {
        }

        /// <summary>Гости по Id (в том числе удалённые)</summary>
        public Dictionary<Guid, Customer> Data
        {
            get { return data; }
        }

        /// <summary>
        /// Обновить список из кэша: новые гости добавляются, исчезнувшие убираются;
        /// reload - собрать список заново
        /// </summary>
        public void Update(bool reload)
        {
            var customers = EntityManager.INSTANCE.GetAll<Customer>();
            if (reload)
            {
                data.Clear();
            }
            foreach (var customer in customers)
            {
                data[customer.Id] = customer;
            }
            foreach (var id in data.Keys.Except(customers.Select(customer => customer.Id)).ToList())
            {
                data.Remove(id);
            }
        }

        /// <summary>
        /// Сохранить гостя на сервере; false - не сохранён (ошибку показал вызов)
        /// </summary>
        public bool Save(Customer customer)
        {
            if (!new AsyncCallHelper().Call(ServiceClientFactory.CustomerService.SaveCustomer(customer)))
            {
                return false;
            }
            Update(false);
            return true;
        }
    }
}
