using System;
using Brarovo.Data;
using Brarovo.Framework.Common;
using Brarovo.UI.Common.Repository;

namespace Brarovo.UI.BrdCustomers
{
    /// <summary>
    /// Создание и правка гостей доставки в окне гостя с сохранением на сервере
    /// </summary>
    public class BrdCustomersController
    {
        private readonly BrdCustomersRepository customersRepository;

        /// <param name="customersRepository">гости</param>
        /// <param name="streetsRepository">улицы адресов (окно гостя здесь адреса не правит)</param>
        public BrdCustomersController(BrdCustomersRepository customersRepository, StreetsRepository streetsRepository)
        {
            this.customersRepository = customersRepository;
        }

        /// <summary>
        /// Новый гость с именем name (пользователь дополняет его в окне гостя); null - гость не создан
        /// </summary>
        public Customer AddCustomer(string name)
        {
            var customer = new Customer(Guid.NewGuid(), name, null, null);
            if (!Edit(customer, "Новый гость"))
            {
                return null;
            }
            Customer saved;
            return customersRepository.Data.TryGetValue(customer.Id, out saved) ? saved : customer;
        }

        /// <summary>
        /// Изменить гостя с Id customerId; false - гостя нет или изменения не сохранены
        /// </summary>
        public bool EditRecord(Guid customerId)
        {
            customersRepository.Update(false);
            Customer customer;
            return customersRepository.Data.TryGetValue(customerId, out customer) && Edit(customer, "Гость");
        }

        private bool Edit(Customer customer, string caption)
        {
            using (var dialog = new CustomerEditDialog(caption, customer.Name, customer.Surname, customer.MainOrFirstPhone))
            {
                if (dialog.ShowDialog(MainFormInstance.MainForm) != System.Windows.Forms.DialogResult.OK)
                {
                    return false;
                }
                customer.Name = dialog.CustomerName;
                customer.Surname = dialog.CustomerSurname;
                customer.MainOrFirstPhone = dialog.CustomerPhone;
            }
            return customersRepository.Save(customer);
        }
    }
}
