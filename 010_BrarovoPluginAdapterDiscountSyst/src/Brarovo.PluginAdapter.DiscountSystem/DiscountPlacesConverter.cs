/*
 * Converts where a discount applies between the host model and the plugin's flat list of
 * DiscountPlace entries. VisualConfiguration decides what a place is: restaurant sections when
 * IsRMS is set, otherwise departments when IsChain is set, and nothing in any other configuration.
 * Toward the plugin, every candidate place is listed with a check state, along with grouping
 * entries. Coming back, a null collection on the discount stands for all places, and a concrete
 * collection is kept only when at least one place was left unchecked.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using JetBrains.Annotations;
using Brarovo.Data;
using Brarovo.Framework.Data;
using Brarovo.Plugin.DiscountSystem;
using Brarovo.PluginAdapter.DiscountSystem.Properties;
using Brarovo.UI.Common;
using VisualConfiguration = Brarovo.UI.VisualConfiguration;


namespace Brarovo.PluginAdapter.DiscountSystem
{
    public class DiscountPlacesConverter
    {
        public static void DiscountPlacesFromNative([NotNull] DiscountType discountType, [NotNull] DiscountTypeNative discountTypeNative)
        {
            // IsRMS is tested first, so when both flags are set only Sections is filled. With
            // neither flag set, the discount keeps whatever places it already had.
            if (VisualConfiguration.INSTANCE.IsRMS)
                discountType.Sections = GetDiscountPlacesFromNativeForRms(discountTypeNative);
            else if (VisualConfiguration.INSTANCE.IsChain)
                discountType.Departments = GetDiscountPlacesFromNativeForChain(discountTypeNative);
        }


        /// <summary>
        /// Only places flagged IsMeaningfulEntity count. Checked ones are loaded by PlaceId from
        /// EntityManager, and any other state marks the selection as partial. For example, three
        /// meaningful departments all Checked give null, meaning every department, while one
        /// Unchecked gives a set of the other two. A list with no meaningful places also gives
        /// null.
        /// </summary>
        private static HashSet<DepartmentEntity> GetDiscountPlacesFromNativeForChain(DiscountTypeNative discountTypeNative)
        {
            if(discountTypeNative.DiscountPlaces == null)
                return null;

            var result = new HashSet<DepartmentEntity>();
            var isNotAllSelected = false;
            foreach (var discountPlace in discountTypeNative.DiscountPlaces.Where(place => place.IsMeaningfulEntity))
            {
                if (discountPlace.Included == CheckState.Checked)
                    result.Add(EntityManager.INSTANCE.Get<DepartmentEntity>(discountPlace.PlaceId));
                else
                {
                    isNotAllSelected = true;
                }
            }

            return isNotAllSelected ? result : null;
        }


        /// <summary>
        /// Applies the same rule as the chain variant, but yields restaurant sections in a list.
        /// </summary>
        private static List<RestaurantSection> GetDiscountPlacesFromNativeForRms(DiscountTypeNative discountTypeNative)
        {
            if(discountTypeNative.DiscountPlaces == null)
                return null;

            var result = new List<RestaurantSection>();
            var isNotAllSelected = false;
            foreach (var discountPlace in discountTypeNative.DiscountPlaces.Where(place => place.IsMeaningfulEntity))
            {
                if (discountPlace.Included == CheckState.Checked)
                    result.Add(EntityManager.INSTANCE.Get<RestaurantSection>(discountPlace.PlaceId));
                else
                {
                    isNotAllSelected = true;
                }
            }

            return isNotAllSelected ? result : null;
        }


        public static IList<DiscountPlace> DiscountPlacesToNative(DiscountType discountType)
        {
            var discountPlacces = new List<DiscountPlace>();

            if (VisualConfiguration.INSTANCE.IsRMS)
            {
                // This root entry, with an empty Guid, heads the list, and every section added
                // below names it as parent.
                discountPlacces.Add(new DiscountPlace(Guid.Empty, Resources.AllDiscountPlaces, false, null));
                var sections = EntityManager.INSTANCE.GetAllNotDeleted<RestaurantSection>();
                foreach (RestaurantSection data in sections)
                {
                    // Sections without tables are left out of the list entirely.
                    if (data.Tables != null && data.Tables.Count != 0)
                    {
                        var discountPlace = new DiscountPlace(data.Id, data.NameLocal, true, Guid.Empty);

                        discountPlacces.Add(discountPlace);

                        // With no discount or no section collection, every section starts Checked,
                        // which matches the null-means-all rule applied on the way back.
                        if (discountType != null && discountType.Sections != null)
                            discountPlace.Included = discountType.Sections.Contains(data) ? CheckState.Checked : CheckState.Unchecked;
                        else
                            discountPlace.Included = CheckState.Checked;
                    }
                }
            }
            else if (VisualConfiguration.INSTANCE.IsChain)
            {
                var departments = MultiDepartments.Instance.ChainDepartments.OfType<Department>();
                foreach (Department department in departments)
                {
                    // Created lazily once per department. The lambda captures the parent variable
                    // rather than its value, so the cached predicate keeps comparing against
                    // whichever ancestor is currently being visited.
                    Predicate<DiscountPlace> predicate = null;

                    var discountPlace = new DiscountPlace(department.Id,
                                                          department.NameLocal,
                                                          true,
                                                          department.Parent == null ? (Guid?)null : department.Parent.Id);
                    discountPlacces.Add(discountPlace);

                    if (discountType != null && discountType.Departments != null)
                        discountPlace.Included = discountType.Departments.Contains(department) ? CheckState.Checked : CheckState.Unchecked;
                    else
                        discountPlace.Included = CheckState.Checked;


                    // Walks up the hierarchy and adds each ancestor as a grouping entry that
                    // carries its own parent Id. The walk stops at the first ancestor already in
                    // the list, since that ancestor's own ancestors were added when it was first
                    // inserted.
                    CorporatedEntity parent = department.Parent;
                    while (parent != null)
                    {
                        if (discountPlacces.Find(predicate ?? (predicate = dp => dp.PlaceId.Equals(parent.Id))) != null)
                            break;
                        discountPlacces.Add(new DiscountPlace(parent.Id, parent.NameLocal, false, parent.Parent == null ? (Guid?)null : parent.Parent.Id));
                        parent = parent.Parent;
                    }
                }
            }

            // The list is empty when the configuration is neither RMS nor chain.
            return discountPlacces;
        }
    }
}
