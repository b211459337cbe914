/*
 * Delivery data result holding customers and streets as two independent collections. Each can be
 * read or replaced through its property.
 */
using System.Collections.Generic;
using Brarovo.Framework.Data;

namespace Brarovo.Data
{
    /// <summary>
    /// Данные доставки: гости и улицы, изменённые после ревизий запроса
    /// </summary>
    [DataClass("BrdDataLoadingResponse")]
    public class BrdDataLoadingResponse
    {
        /// <summary>
        /// Neither collection is created by the constructor. Both stay null until they are
        /// assigned, so callers must handle null.
        /// </summary>
        private ICollection<Customer> customers;

        private ICollection<Street> streets;

        public BrdDataLoadingResponse()
        {
        }

        public ICollection<Customer> Customers
        {
            get { return customers; }
            set { customers = value; }
        }

        public ICollection<Street> Streets
        {
            get { return streets; }
            set { streets = value; }
        }
    }
}
