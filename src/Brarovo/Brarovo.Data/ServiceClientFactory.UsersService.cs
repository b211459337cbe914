/*
 * Adds two shared clients to ServiceClientFactory: one for users and one for customers. Both are
 * created in static readonly fields when the type is initialised, so every property read returns
 * the same object.
 */
namespace Brarovo.Data
{
    public static partial class ServiceClientFactory
    {
        private static readonly UsersService usersService = new UsersService();

        private static readonly CustomerService customerService = new CustomerService();

        /// <summary>Пользователи и дисконтные карты</summary>
        public static UsersService UsersService
        {
            get { return usersService; }
        }

        /// <summary>Гости</summary>
        public static CustomerService CustomerService
        {
            get { return customerService; }
        }
    }
}
