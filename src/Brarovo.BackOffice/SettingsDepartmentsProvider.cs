/*
 * Reads the multi-department flags and the department list once from a settings collection, then
 * serves the same fixed list to every query.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Linq;
using Brarovo.BackApi.Core.Departments;

namespace Brarovo.BackOffice
{
    /// <summary>
    /// Сведения о мультиотделениях из настроек приложения (IsRms, IsChain, IsChainSingleDepartmentMode,
    /// Departments = "guid=имя;guid=имя")
    /// </summary>
    public class SettingsDepartmentsProvider : IMultiDepartmentsProvider
    {
        private readonly List<DepartmentEntityInfo> departments;

        public SettingsDepartmentsProvider(NameValueCollection settings)
        {
            // A missing key takes the default. A present value must be "true" or "false" in any
            // letter case, otherwise bool.Parse throws.
            IsRms = bool.Parse(settings["IsRms"] ?? "true");
            IsChain = bool.Parse(settings["IsChain"] ?? "false");
            IsChainSingleDepartmentMode = bool.Parse(settings["IsChainSingleDepartmentMode"] ?? "false");
            // For example, "11111111-1111-1111-1111-111111111111=Hall; " gives one department,
            // because empty pieces after ';' are dropped. Splitting only at the first '=' lets
            // names contain '='. A piece without '=' or with a bad Guid throws.
            departments = (settings["Departments"] ?? "")
                .Split(new[] { ';' }, StringSplitOptions.RemoveEmptyEntries)
                .Select(d => d.Split(new[] { '=' }, 2))
                .Select(d => new DepartmentEntityInfo(Guid.Parse(d[0].Trim()), d[1].Trim()))
                .ToList();
        }

        public bool IsChain { get; private set; }

        public bool IsRms { get; private set; }

        public bool IsChainSingleDepartmentMode { get; private set; }

        public IEnumerable<DepartmentEntityInfo> GetChainOrRmsDepartments()
        {
            return departments;
        }

        public IEnumerable<DepartmentEntityInfo> GetNotDeletedDepartments()
        {
            return departments;
        }

        public IEnumerable<DepartmentEntityInfo> GetWorkingDepartments()
        {
            return departments;
        }
    }
}
