/*
 * Concrete department type that adds nothing to DepartmentEntity; both constructors only forward
 * to it.
 */
using System;
using Brarovo.Framework.Data;

namespace Brarovo.Data
{
    /// <summary>
    /// Торговое предприятие
    /// </summary>
    [DataClass("Department")]
    public class Department : DepartmentEntity
    {
        protected Department()
        {
        }

        public Department(Guid id, string name)
            : base(id, name)
        {
        }
    }
}
