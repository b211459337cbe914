/*
 * Converts discount definitions between the domain model (DiscountType and its subtypes,
 * DiscountPeriod, RemovalType) and their native counterparts, in both directions. Each public type
 * converter tests the concrete subtype with a chain of is-checks, builds the matching target with
 * its type-specific fields, then calls a shared base-data helper that copies the common flags,
 * rights, period and places. Rights and periods go through their own helpers. Rights read from
 * native form are resolved against Role entities loaded from EntityManager.INSTANCE. A null input
 * gives null, and so does a subtype that no branch handles.
 */
using System.Collections.Generic;
using System.Linq;
using JetBrains.Annotations;
using Brarovo.Common.Extensions;
using Brarovo.Data;
using Brarovo.Framework.Common;
using Brarovo.Framework.Data;
using Brarovo.Plugin.DiscountSystem;

namespace Brarovo.PluginAdapter.DiscountSystem
{
    public static class DiscountConverter
    {
        /// <summary>
        /// Builds the domain object for a native discount by taking the first matching is-check
        /// among lucky ticket, discount card, service fee and flyer. Type-specific fields are set
        /// first, and SetDiscountBaseDataFromNative then fills the shared fields.
        /// </summary>
        public static DiscountType DiscountDataFromNative(DiscountTypeNative discountTypeNative)
        {
            if (discountTypeNative == null)
            {
                return null;
            }

            if (discountTypeNative is LuckyTicketDiscountTypeNative)
            {
                // Id has to be set here because SetDiscountBaseDataFromNative copies no Id. The
                // Name given here is assigned again by that helper with the same value.
                var luckyTicket = new LuckyTicketDiscountType {Id = discountTypeNative.Id, Name = new LocalizableValue(discountTypeNative.Name)};
                SetDiscountBaseDataFromNative(discountTypeNative, luckyTicket);
                
                return luckyTicket;
            }

            if (discountTypeNative is DiscountCardTypeNative)
            {
                var discountCardNative = (DiscountCardTypeNative) discountTypeNative;
                // Mode comes from two native flags: FixedSumMode false gives PERCENT whatever
                // CanSetSum is; FixedSumMode true with CanSetSum true gives FLEXIBLE_SUM;
                // FixedSumMode true with CanSetSum false gives FIXED_SUM. DiscountDataToNative
                // applies the inverse mapping, so all three modes survive a round trip.
                var discountCard = new DiscountCardType(discountCardNative.Id, discountCardNative.Name)
                    {
                        Percent = discountCardNative.Percent,
                        NumOfPrintedDigits = discountCardNative.NumOfPrintedDigits,
                        Comment = new LocalizableValue(discountCardNative.Comment),
                        IsCategorisedDiscount = discountCardNative.IsCategorisedDiscount,
                        PrintDetailedInPrecheque = discountCardNative.PrintDetailedInPrecheque,
                        ApplicationPriority = discountCardNative.ApplicationPriority,
                        CanBeAppliedSelectively = discountCardNative.СanBeAppliedSelectively,
                        MinOrderSum = discountCardNative.MinOrderSum,
                        Mode = discountCardNative.FixedSumMode ? discountCardNative.CanSetSum ? DiscountCardMode.FLEXIBLE_SUM : DiscountCardMode.FIXED_SUM : DiscountCardMode.PERCENT,
                        Sum = discountCardNative.Sum
                    };
                
                SetDiscountBaseDataFromNative(discountCardNative, discountCard);
                // Per-category discount data is filled onto the already built card from the native
                // card, after the shared fields have been copied.
                DiscountInCategoryConverter.DiscountInCategoryDataFromNative(discountCard, discountCardNative);
                return discountCard;
            }

            if (discountTypeNative is ServiceFeeDiscountTypeNative)
            {
                var serviceFeeDiscountType = new ServiceFeeDiscountType(discountTypeNative.Id, discountTypeNative.Name);
                SetDiscountBaseDataFromNative(discountTypeNative, serviceFeeDiscountType);

                return serviceFeeDiscountType;
            }

            if (discountTypeNative is FlyerDiscountTypeNative)
            {
                var flyerDiscountTypeNative = (FlyerDiscountTypeNative) discountTypeNative;
                // Only the flyer-specific fields are set here. Id comes in through the
                // constructor, and the removal type is rebuilt from its Id alone by
                // RemovalTypeFromNative.
                var flyerDiscountType =
                    new FlyerDiscountType(flyerDiscountTypeNative.Id)
                        {
                            VisualCode = flyerDiscountTypeNative.VisualCode,
                            PrintPrecheque = flyerDiscountTypeNative.PrintPrecheque,
                            RemovalType = RemovalTypeFromNative(flyerDiscountTypeNative.RemovalType),
                        };

                SetDiscountBaseDataFromNative(flyerDiscountTypeNative, flyerDiscountType);
                return flyerDiscountType;
            }

            // A native subtype outside the four handled above is not converted and gives null.
            return null;
        }


        /// <summary>
        /// Inverse of DiscountDataFromNative. Id and TypeName are written by
        /// SetDiscountBaseDataToNative, so the subtype branches set neither. A lucky ticket or
        /// service fee gets nothing beyond that shared data.
        /// </summary>
        [CanBeNull]
        public static DiscountTypeNative DiscountDataToNative(DiscountType discountType)
        {
            if (discountType == null)
            {
                return null;
            }

            if (discountType is LuckyTicketDiscountType)
            {
                var luckyTicketDiscountTypeNative = new LuckyTicketDiscountTypeNative();
                SetDiscountBaseDataToNative(discountType, luckyTicketDiscountTypeNative);
                
                return luckyTicketDiscountTypeNative;
            }

            if (discountType is DiscountCardType)
            {
                var discountCard = (DiscountCardType) discountType;
                
                // FIXED_SUM maps to FixedSumMode true and CanSetSum false, FLEXIBLE_SUM maps to
                // both true, and PERCENT maps to both false. The two MidaRex1 flags are written
                // only in this direction; DiscountDataFromNative does not read them back.
                var discountCardTypeNative = new DiscountCardTypeNative
                    {
                        Percent = discountCard.Percent.GetValueOrFakeDefault(), //Не использовать Value, иначе будет exception в сферах без сети
                        NumOfPrintedDigits = discountCard.NumOfPrintedDigits,
                        Comment = discountCard.Comment.Local,
                        IsCategorisedDiscount = discountCard.IsCategorisedDiscount,
                        PrintDetailedInPrecheque = discountCard.PrintDetailedInPrecheque,
                        ApplicationPriority = discountCard.ApplicationPriority,
                        СanBeAppliedSelectively = discountCard.CanBeAppliedSelectively,
                        MinOrderSum = discountCard.MinOrderSum,
                        DiscountInCategory = DiscountInCategoryConverter.DiscountInCategoryDataToNative(discountCard),
                        FixedSumMode = discountCard.Mode.In(DiscountCardMode.FIXED_SUM, DiscountCardMode.FLEXIBLE_SUM),
                        CanSetSum = discountCard.Mode == DiscountCardMode.FLEXIBLE_SUM,
                        Sum = discountCard.Sum.GetValueOrFakeDefault(), //Не использовать Value, иначе будет exception в сферах без сети
                        IsMidaRex1Discount = discountCard.IsMidaRex1Discount,
                        IsDefaultMidaRex1Discount = discountCard.IsDefaultMidaRex1
                    };

                // The shared fields are copied after the card-specific initializer. The helper
                // writes none of the card-specific properties, so neither step overwrites the
                // other.
                SetDiscountBaseDataToNative(discountCard, discountCardTypeNative);
                return discountCardTypeNative;
            }

            if (discountType is FlyerDiscountType)
            {
                var flyerDiscountType = (FlyerDiscountType) discountType;
                var flyerDiscountTypeNative = new FlyerDiscountTypeNative
                                                  {
                                                      VisualCode = flyerDiscountType.VisualCode,
                                                      PrintPrecheque = flyerDiscountType.PrintPrecheque,
                                                      RemovalType = RemovalTypeToNative(flyerDiscountType.RemovalType),
                                                  };

                SetDiscountBaseDataToNative(flyerDiscountType, flyerDiscountTypeNative);
                return flyerDiscountTypeNative;
            }
            
            if (discountType is ServiceFeeDiscountType)
            {
                var serviceFeeDiscountTypeNative = new ServiceFeeDiscountTypeNative();

                SetDiscountBaseDataToNative(discountType, serviceFeeDiscountTypeNative);
                return serviceFeeDiscountTypeNative;
            }

            // An unhandled domain subtype gives null, which is what the CanBeNull annotation on
            // this method signals.
            return null;
        }


        /// <summary>
        /// Each schedule item becomes one dictionary entry, keyed by a DateIntervalNative built
        /// from its Begin and End, with its days mapped to System.DayOfWeek values through
        /// ToDayOfWeek. ToDictionary throws if two items give keys that compare equal. A period
        /// with no items gives an empty dictionary.
        /// </summary>
        public static DiscountPeriodNative PeriodDataToNative(DiscountPeriod discountPeriod)
        {
            if (discountPeriod == null)
            {
                return null;
            }

            var convertedItems =
                discountPeriod.Periods.ToDictionary(kvp => new DateIntervalNative(kvp.Begin, kvp.End),
                                                    kvp => kvp.DaysOfWeek
                                                              .Select(day => day.ToDayOfWeek())
                                                              .ToList());
            var discountPeriodNative = new DiscountPeriodNative(discountPeriod.Id, discountPeriod.NameLocal, convertedItems);
            return discountPeriodNative;
        }
        
        
        /// <summary>
        /// Rebuilds a DiscountPeriod by wrapping the native name in a LocalizableValue. Each
        /// interval is added to Periods as one PeriodScheduleItem spanning From to To.
        /// </summary>
        public static DiscountPeriod PeriodDataFromNative(DiscountPeriodNative discountPeriodNative)
        {
            if (discountPeriodNative == null)
            {
                return null;
            }
            
            var discountPeriod = new DiscountPeriod(discountPeriodNative.Id, new LocalizableValue(discountPeriodNative.PeriodName));
            foreach (var interval in discountPeriodNative.Intervals)
            {
                // The days are collected into a set, so days in the native list that map to equal
                // WeekDays values are kept once. For example, Monday, Monday, Friday gives a
                // two-day set.
                var weekDaysHashSet = new HashSet<WeekDays>();
                foreach (var dayOfWeek in interval.Value)
                {
                    weekDaysHashSet.Add(WeekDays.FromDayOfWeek(dayOfWeek));
                }
                
                discountPeriod.Periods.Add(new PeriodScheduleItem(interval.Key.From, interval.Key.To, weekDaysHashSet));
            }
            return discountPeriod;
        }


        /// <summary>
        /// Copies the fields shared by every discount subtype from native form. Id and TypeName are
        /// not copied here. Rights are always replaced with a non-null object. DiscountPeriod
        /// becomes null when the native period is null. Discount places are filled last by
        /// DiscountPlacesConverter.
        /// </summary>
        private static void SetDiscountBaseDataFromNative(DiscountTypeNative discountTypeNative, DiscountType discountType)
        {
            discountType.Name = new LocalizableValue(discountTypeNative.Name);
            discountType.ShortName = new LocalizableValue(discountTypeNative.ShortName);
            discountType.IsConformationRequired = discountTypeNative.IsConformationRequired;
            discountType.ApplyOnlyInPeriod = discountTypeNative.ApplyOnlyInPeriod;
            discountType.MatchPeriodForEachDish = discountTypeNative.MatchPeriodForEachDish;
            discountType.Deleted = discountTypeNative.Deleted;
            discountType.Activated = discountTypeNative.Activated;
            discountType.IsAutomatic = discountTypeNative.IsAutomatic;
            discountType.IsCard = discountTypeNative.IsCard;
            discountType.CanApplyByCardNumber = discountTypeNative.CanApplyByCardNumber;
            discountType.IsManual = discountTypeNative.IsManual;
            discountType.IsCombinable = discountTypeNative.IsCombinable;

            DiscountRights discountRights;
            CopyRightsFromNative(discountTypeNative.Rights, out discountRights);
            discountType.Rights = discountRights;

            var discountPeriod = PeriodDataFromNative(discountTypeNative.DiscountPeriod);
            discountType.DiscountPeriod = discountPeriod;

            DiscountPlacesConverter.DiscountPlacesFromNative(discountType, discountTypeNative);
        }


        /// <summary>
        /// Copies the shared fields to native form, and unlike the reverse helper it also writes Id
        /// and TypeName. Localized values are flattened to their local strings through NameLocal
        /// and ShortName.Local.
        /// </summary>
        private static void SetDiscountBaseDataToNative(DiscountType discountType, DiscountTypeNative discountTypeNative)
        {
            discountTypeNative.Id = discountType.Id;
            discountTypeNative.Name = discountType.NameLocal;
            discountTypeNative.ShortName = discountType.ShortName.Local;
            discountTypeNative.IsConformationRequired = discountType.IsConformationRequired;
            discountTypeNative.ApplyOnlyInPeriod = discountType.ApplyOnlyInPeriod;
            discountTypeNative.MatchPeriodForEachDish = discountType.MatchPeriodForEachDish;
            discountTypeNative.Deleted = discountType.Deleted;
            discountTypeNative.Activated = discountType.Activated;
            discountTypeNative.TypeName = discountType.TypeName;
            discountTypeNative.IsAutomatic = discountType.IsAutomatic;
            discountTypeNative.IsCard = discountType.IsCard;
            discountTypeNative.IsManual = discountType.IsManual;
            discountTypeNative.CanApplyByCardNumber = discountType.CanApplyByCardNumber;
            discountTypeNative.IsCombinable = discountType.IsCombinable;

            DiscountRightsNative discountRightsNative;
            CopyRightsToNative(discountType.Rights, out discountRightsNative);
            discountTypeNative.Rights = discountRightsNative;

            // A null domain period passes through PeriodDataToNative as a null native period.
            var discountPeriodNative = PeriodDataToNative(discountType.DiscountPeriod);
            discountTypeNative.DiscountPeriod = discountPeriodNative;

            discountTypeNative.DiscountPlaces = DiscountPlacesConverter.DiscountPlacesToNative(discountType);
        }


        /// <summary>
        /// Always produces a native rights object with an empty AllowedRoles set, even for null
        /// input. In that case MustBeConfirmed, ConfirmedBy and ForSecondSlidingOnly keep their
        /// default values. Each allowed role is reduced to a RoleIdentifier holding its Id, local
        /// name and Administrator flag.
        /// </summary>
        private static void CopyRightsToNative(DiscountRights discountRights,
                                               out DiscountRightsNative discountRightsNative)
        {
            discountRightsNative = new DiscountRightsNative {AllowedRoles = new HashSet<RoleIdentifier>()};
            if (discountRights != null)
            {
                foreach (var role in discountRights.AllowedRoles)
                {
                    discountRightsNative.AllowedRoles.Add(new RoleIdentifier(role.Id, role.NameLocal, role.Administrator));
                }
                discountRightsNative.MustBeConfirmed = discountRights.MustBeConfirmed;
                discountRightsNative.ConfirmedBy = discountRights.ConfirmedBy != null ? new RoleIdentifier(discountRights.ConfirmedBy.Id, discountRights.ConfirmedBy.NameLocal, discountRights.ConfirmedBy.Administrator) : null;
                discountRightsNative.ForSecondSlidingOnly = discountRights.ForSecondSlidingOnly;
            }
        }


        /// <summary>
        /// Null native rights give an empty DiscountRights. Otherwise each allowed role identifier
        /// is matched by Id against all Role entities, and identifiers with no matching entity are
        /// dropped. For example, identifiers for roles A and B, where only A exists, give rights
        /// that allow only A.
        /// </summary>
        private static void CopyRightsFromNative(DiscountRightsNative discountRightsNative,
                                                 out DiscountRights discountRights)
        {
            if (discountRightsNative == null)
            {
                discountRights = new DiscountRights();
                return;
            }

            discountRights = new DiscountRights
                {
                    MustBeConfirmed = discountRightsNative.MustBeConfirmed,
                    ForSecondSlidingOnly = discountRightsNative.ForSecondSlidingOnly
                };

            // The same role list serves both the AllowedRoles matching and the ConfirmedBy lookup
            // below.
            var roles = EntityManager.INSTANCE.GetAll<Role>();
            foreach (var roleIdentifier in discountRightsNative.AllowedRoles)
            {
                foreach (var role in roles)
                {
                    if (roleIdentifier.Id == role.Id)
                    {
                        // The break stops after the first Role with a matching Id, so each
                        // identifier adds at most one role.
                        discountRights.AllowedRoles.Add(role);
                        break;
                    }
                }
            }

            // ConfirmedBy ends up null both when the native value is null and when no Role has its
            // Id.
            discountRights.ConfirmedBy = discountRightsNative.ConfirmedBy != null ? roles.FirstOrDefault(role => discountRightsNative.ConfirmedBy.Id == role.Id) : null;
        }


        /// <summary>
        /// Copies the Id, local name, Writeoff and Manual flags. The reverse conversion keeps only
        /// the Id, so a round trip loses the name and both flags.
        /// </summary>
        public static RemovalTypeNative RemovalTypeToNative(RemovalType removalType)
        {
            return new RemovalTypeNative
                       {
                           Id = removalType.Id,
                           Name = removalType.NameLocal,
                           Writeoff = removalType.Writeoff,
                           Manual = removalType.Manual,
                       };
        }


        /// <summary>
        /// Produces a RemovalType that carries only the Id. Name, Writeoff and Manual stay at their
        /// defaults.
        /// </summary>
        private static RemovalType RemovalTypeFromNative(RemovalTypeNative removalTypeNative)
        {
            var removalType = new RemovalType {Id = removalTypeNative.Id};
            return removalType;
        }
    }
}
