/*
 * Builds the header block for print templates (organisation name, department lines and
 * legal-entity details) from stores, departments or a user. The store path groups the stores first
 * by their department entity and then by that entity's JurPerson. It picks one of three layouts
 * from VisualConfiguration (chain or RMS), whether the stores cover every not-deleted store, and
 * whether they share one JurPerson. The private formatters all read that same two-level grouping
 * and turn it into comma-joined text.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Brarovo.Common;
using Brarovo.Data;
using Brarovo.Framework.Common;
using Brarovo.Framework.Data;
using Brarovo.UI.Common;

namespace Brarovo.UI.PrintTemplates.Utils
{
    /// <summary>
    /// Рассчитывает значения для печати в шаблоны. Зависит от бренда, конфигурации подразделений, расположения подразделений в
    /// юридических лиц/к подразделениям УО
    /// </summary>
    public static class PrintTemplateHeaderSettingsHelper
    {
        #region Implementation

        /// <summary>
        /// Joins every list of names in the header text.
        /// </summary>
        private const string separator = ", ";
        /// <summary>
        /// Puts details in brackets after a name, e.g. "Main (Store A, Store B)".
        /// </summary>
        private const string detailMask = "{0} ({1})";

        #region Constructors for print

        public static PrintTemplateHeaderSettings CreateEmpty()
        {
            return new PrintTemplateHeaderSettings(string.Empty, string.Empty, string.Empty, PrintTemplateJurPersonSettings.CreateEmpty());
        }

        /// <summary>
        /// Null entries are dropped first; a null or empty array, or one holding only nulls, gives
        /// the empty header instead of reaching the grouping code.
        /// </summary>
        public static PrintTemplateHeaderSettings Create(params Store[] stores)
        {
            if (stores != null && stores.Any() && !stores.All(store => store == null))
                return Create(stores.Where(store => store != null));

            return CreateEmpty();
        }

        /// <summary>
        /// Checks run in a fixed order: in chain mode a set covering all stores wins before the
        /// single/multiple JurPerson test, and RMS mode always takes the single layout; any other
        /// configuration throws.
        /// </summary>
        public static PrintTemplateHeaderSettings Create(this IEnumerable<Store> stores)
        {
            // The stores are enumerated several times below (JurPerson count, grouping, all-stores
            // check), so a non-list source is materialised once here.
            var storesList = stores as IList<Store> ?? stores.ToList();
            var isSingleJurPerson = IsSingleJurPerson(storesList);

            // The grouping is deferred, so each formatter that reads it regroups the stores again.
            var storeHierarchy =
                storesList.GroupBy<Store, DepartmentEntity>(store => store.GetDepartmentEntity())
                          .GroupBy(group => group.Key.GetJurPerson());

            if (VisualConfiguration.INSTANCE.IsChain && IsAllCorporation(storesList))
            {
                return CreateAllCorporationHeader(isSingleJurPerson, storeHierarchy);
            }

            if (VisualConfiguration.INSTANCE.IsChain && !isSingleJurPerson)
            {
                return CreateMultipleRMS(storeHierarchy);
            }

            if (VisualConfiguration.INSTANCE.IsRMS || (VisualConfiguration.INSTANCE.IsChain && isSingleJurPerson))
            {
                return CreateSingleRMS(storeHierarchy);
            }

            throw new BrarovoException(Properties.Resources.PrintTemplateHeaderSettingsHelperUnforeseenConfiguration);
        }

        /// <summary>
        /// Each department is expanded into the stores under it in its hierarchy, and the header is
        /// then built as for those stores.
        /// </summary>
        public static PrintTemplateHeaderSettings Create(IEnumerable<DepartmentEntity> deps)
        {
            var stores = deps.SelectMany(d => d.GetDepartmentStoresByHierarchy());
            return Create(stores);
        }

        public static PrintTemplateHeaderSettings Create(User user)
        {
            var header = CreateEmpty();
            if (user != null)
            {
                Store repStore;
                // A user who represents a store gets that store's header; otherwise the name comes
                // from the user's company and the legal details from the user.
                header = user.TryGetRepresentedStore(out repStore) ? Create(repStore) : new PrintTemplateHeaderSettings(user.Company, new PrintTemplateJurPersonSettings(user));
            }
            return header;
        }

        /// <summary>
        /// In chain mode a null or empty department list leaves both name and department empty; the
        /// same department text fills both the second and third header fields.
        /// </summary>
        public static PrintTemplateHeaderSettings CreateNonWarehouse(IEnumerable<DepartmentEntity> departments)
        {
            var name = string.Empty;
            var department = string.Empty;

            if (VisualConfiguration.INSTANCE.IsChain)
            {
                if (departments != null && departments.Any())
                {
                    // Several departments under one JurPerson yield its name once because of
                    // Distinct.
                    name = departments.Select(d => d.GetJurPerson().NameLocal).Distinct().Join(separator);
                    if (IsAllCorporation(departments))
                    {
                        department = DepartmentEntity.ALL_DEPARTMENT_ENTITIES;
                    }
                    else
                    {
                        department = departments.Select(d => d.NameLocal).Join(separator);
                    }
                }
            }
            else
            {
                name = CompanySetup.INSTANCE.LegalName;
                department = CompanySetup.INSTANCE.OrgDevelopment;
            }

            return new PrintTemplateHeaderSettings(name, department, department);
        }

        /// <summary>
        /// Legal-entity details are filled only when every store belongs to one JurPerson, since
        /// one set of address and code can't describe several.
        /// </summary>
        private static PrintTemplateHeaderSettings CreateAllCorporationHeader(bool isSingleJurPerson, IEnumerable<IGrouping<JurPerson, IGrouping<DepartmentEntity, Store>>> hierarchy)
        {
            return new PrintTemplateHeaderSettings(
                CompanySetup.Corporation.NameLocal,
                DepartmentEntity.ALL_DEPARTMENT_ENTITIES,
                DepartmentEntity.ALL_DEPARTMENT_ENTITIES,
                isSingleJurPerson ? GetJurPersonSettings(hierarchy) : PrintTemplateJurPersonSettings.CreateEmpty());
        }

        /// <summary>
        /// With JurPersons J1 (departments A, B) and J2 (C) this gives "J1 (A, B), J2 (C)", then
        /// "A, B, C", then each department followed by its stores in brackets.
        /// </summary>
        private static PrintTemplateHeaderSettings CreateMultipleRMS(IEnumerable<IGrouping<JurPerson, IGrouping<DepartmentEntity, Store>>> hierarchy)
        {
            return new PrintTemplateHeaderSettings(
                GetFormattedJurPerson(hierarchy),
                GetFormattedOrgDepartment(hierarchy),
                GetFormattedDepartment(hierarchy));
        }

        private static PrintTemplateHeaderSettings CreateSingleRMS(IEnumerable<IGrouping<JurPerson, IGrouping<DepartmentEntity, Store>>> hierarchy)
        {
            return new PrintTemplateHeaderSettings(
                GetSingleFormattedJurPerson(hierarchy).NameLocal,
                GetFormattedOrgDepartment(hierarchy),
                GetFormattedDepartment(hierarchy),
                GetJurPersonSettings(hierarchy));
        }

        #endregion

        #region Service methods

        /// <summary>
        /// True when no not-deleted store is missing from the given set; extra or deleted stores in
        /// the set don't change the result.
        /// </summary>
        private static bool IsAllCorporation(IEnumerable<Store> stores)
        {
            return !EntityManager.INSTANCE.GetAllNotDeleted<Store>().Except(stores).Any();
        }

        private static bool IsAllCorporation(IEnumerable<DepartmentEntity> departments)
        {
            return !MultiDepartments.Instance.NotDeletedDepartments.Except(departments).Any();
        }

        /// <summary>
        /// An empty set gives a count of 0 and so counts as not single.
        /// </summary>
        private static bool IsSingleJurPerson(IEnumerable<Store> stores)
        {
            return stores.Select(store => store.GetJurPerson()).Distinct().Count() == 1;
        }

        /// <summary>
        /// Zero or several JurPersons give a new blank JurPerson rather than an exception.
        /// </summary>
        private static JurPerson GetSingleFormattedJurPerson(IEnumerable<IGrouping<JurPerson, IGrouping<DepartmentEntity, Store>>> hierarchy)
        {
            if (hierarchy.Count() != 1)
            {
                return new JurPerson();
            }

            return hierarchy.Single().Key;
        }

        private static string GetFormattedJurPerson(IEnumerable<IGrouping<JurPerson, IGrouping<DepartmentEntity, Store>>> hierarchy)
        {
            return hierarchy.Select(deps => string.Format(detailMask, deps.Key.NameLocal, deps.Select(stores => stores.Key).Cast<INamed>().AsString(separator))).Join(separator);
        }

        private static string GetFormattedOrgDepartment(IEnumerable<IGrouping<JurPerson, IGrouping<DepartmentEntity, Store>>> hierarchy)
        {
            return hierarchy.Select(deps => deps.Select(stores => stores.Key).Cast<INamed>().AsString(separator)).Join(separator);
        }

        private static string GetFormattedDepartment(IEnumerable<IGrouping<JurPerson, IGrouping<DepartmentEntity, Store>>> hierarchy)
        {
            return hierarchy.SelectMany(deps => deps.Select(stores => string.Format(detailMask, stores.Key.NameLocal, stores.Select(store => store).AsString()))).Join(separator);
        }

        private static PrintTemplateJurPersonSettings GetJurPersonSettings(IEnumerable<IGrouping<JurPerson, IGrouping<DepartmentEntity, Store>>> hierarchy)
        {
            // Address and accounting reason code come from the first department in grouping order;
            // with no departments both are empty strings.
            var departments = hierarchy.SelectMany(group => group.Select(d => d.Key)).ToArray();
            return new PrintTemplateJurPersonSettings(
                GetSingleFormattedJurPerson(hierarchy),
                departments.Any() ? departments.First().Address : string.Empty,
                departments.Any() ? departments.First().AccountingReasonCode : string.Empty);
        }

        #endregion

        #endregion
    }
}
