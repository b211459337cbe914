using Brarovo.Framework.Rpc;
using Brarovo.Framework.Rpc.Caller;

namespace Brarovo.Data
{
    /// <summary>
    /// Сервис сервера "customers": гости (клиенты доставки)
    /// </summary>
    public class CustomerService
    {
        private readonly RemoteMethodCaller saveCustomerCaller;

        internal CustomerService()
        {
            saveCustomerCaller = new RemoteMethodCaller("customers", "saveCustomer");
            saveCustomerCaller.AddArg("customer", typeof(Customer));
        }

        /// <summary>
        /// Создать или изменить гостя; результат - сохранённый гость
        /// </summary>
        public IServiceMethodCall<Customer> SaveCustomer(Customer customer)
        {
            return saveCustomerCaller.CreateCall<Customer>(customer);
        }
    }
}
