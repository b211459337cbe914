/*
 * Edits the flags of a discount type through check boxes on a wizard page, plus its discount
 * places and, for card types, the number of printed digits. Each flag is a PropertyInfo pairing a
 * check box with delegates that copy the value between it and the discount object. On activation
 * the page finds the table row for the object's runtime type, enables boxes from that row, and
 * fills them from row defaults for a new type or from the object otherwise. BeforeNext writes
 * everything back, and the check box handlers keep dependent controls in step with IsCard and
 * IsManual.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using DevExpress.Utils.Helpers;
using DevExpress.XtraEditors;
using Brarovo.Framework.Common;
using Brarovo.UI.Common.Controls.WizardControl;

namespace Brarovo.Plugin.DiscountSystem
{
    public partial class DiscountSettingsPage : WizardPage
    {
        /// <summary>
        /// Set only by the constructor that takes it; the parameterless constructor leaves it null.
        /// </summary>
        readonly DiscountTypeWrp discountTypeWrp;
        public bool IsNewDiscountType { get; set; }
        /// <summary>
        /// One row per discount type: First is the exact runtime type, Second gives each flag's
        /// initial checked value for a new type, Third gives whether its box is enabled. Second's
        /// keys also decide which flags are loaded and saved.
        /// </summary>
        List<Triplet<Type, Dictionary<PropertyInfo, bool>, Dictionary<PropertyInfo, bool>>> editableParams;

        private readonly PropertyInfo isManual =
            new PropertyInfo(
            (t, cb) => cb.Checked = t.IsManual,
            (t, cb) => t.IsManual = cb.Checked);

        private readonly PropertyInfo isCard =
            new PropertyInfo(
            (t, cb) => cb.Checked = t.IsCard,
            (t, cb) => t.IsCard = cb.Checked);

        private readonly PropertyInfo canApplyByCardNumber =
            new PropertyInfo(
            (t, cb) => cb.Checked = t.CanApplyByCardNumber,
            (t, cb) => t.CanApplyByCardNumber = cb.Checked);

        private readonly PropertyInfo isAutomatic =
            new PropertyInfo(
            (t, cb) => cb.Checked = t.IsAutomatic,
            (t, cb) => t.IsAutomatic = cb.Checked);

        /// <summary>
        /// Acts only for DiscountCardTypeNative; for any other type the getter leaves the box
        /// unchanged and the setter writes nothing.
        /// </summary>
        private readonly PropertyInfo canBeAppliedSelectively =
            new PropertyInfo(
                (t, cb) =>
                {
                    var dct = t as DiscountCardTypeNative;
                    if (dct != null)
                    {
                        cb.Checked = dct.СanBeAppliedSelectively;
                    }
                },
                (t, cb) =>
                {
                    var dct = t as DiscountCardTypeNative;
                    if (dct != null)
                    {
                        dct.СanBeAppliedSelectively = cb.Checked;
                    }
                });

        private readonly PropertyInfo isCombinable =
            new PropertyInfo(
            (t, cb) => cb.Checked = t.IsCombinable,
            (t, cb) => t.IsCombinable = cb.Checked);

        /// <summary>
        /// Used as a dictionary key by reference, so the rows must hold these exact field
        /// instances.
        /// </summary>
        private class PropertyInfo
        {
            public Action<DiscountTypeNative, CheckEdit> Get { get; private set; }
            public Action<DiscountTypeNative, CheckEdit> Set { get; private set; }
            public CheckEdit CheckEdit { get; set; }

            public PropertyInfo(Action<DiscountTypeNative, CheckEdit> get, Action<DiscountTypeNative, CheckEdit> set)
            {
                Get = get;
                Set = set;
            }
        }
        
        /// <summary>
        /// InitializeComponent must run first, because it creates the check boxes that each
        /// PropertyInfo is linked to here.
        /// </summary>
        public DiscountSettingsPage()
        {
            InitializeComponent();
            isManual.CheckEdit = checkEditIsManual;
            isCard.CheckEdit = checkEditIsCard;
            canApplyByCardNumber.CheckEdit = checkEditCanApplyByCardNumber;
            isAutomatic.CheckEdit = checkEditIsAutomatic;
            canBeAppliedSelectively.CheckEdit = checkEditCanBeAppliedSelectively;
            isCombinable.CheckEdit = checkEditIsCombinable;
            InitilizeDefaults();
        }

        private void InitilizeDefaults()
        {
            // Example: a new FlyerDiscountTypeNative starts with only IsManual and IsCombinable
            // checked, and only those two boxes are enabled by this table; a
            // LuckyTicketDiscountTypeNative can edit only IsCombinable.
            editableParams = new List<Triplet<Type, Dictionary<PropertyInfo, bool>, Dictionary<PropertyInfo, bool>>>()
            {
                new Triplet<Type, Dictionary<PropertyInfo, bool>, Dictionary<PropertyInfo, bool>>(
                    typeof(DiscountCardTypeNative), 
                    new Dictionary<PropertyInfo, bool>()
                    {
                        {isManual, true},
                        {isCard, true},
                        {canApplyByCardNumber, false},
                        {isAutomatic, false},
                        {canBeAppliedSelectively, false},
                        {isCombinable, true}
                    }, 
                    new Dictionary<PropertyInfo, bool>()
                    {
                        {isManual, true},
                        {isCard, true},
                        {canApplyByCardNumber, true},
                        {isAutomatic, true},
                        {canBeAppliedSelectively, true},
                        {isCombinable, true}
                    }),
                new Triplet<Type, Dictionary<PropertyInfo, bool>, Dictionary<PropertyInfo, bool>>(
                    typeof(FlyerDiscountTypeNative), 
                    new Dictionary<PropertyInfo, bool>()
                    {
                        {isManual, true},
                        {isCard, false},
                        {canApplyByCardNumber, false},
                        {isAutomatic, false},
                        {canBeAppliedSelectively, false},
                        {isCombinable, true}
                    }, 
                    new Dictionary<PropertyInfo, bool>()
                    {
                        {isManual, true},
                        {isCard, false},
                        {canApplyByCardNumber, false},
                        {isAutomatic, false},
                        {canBeAppliedSelectively, false},
                        {isCombinable, true}
                    }),
                new Triplet<Type, Dictionary<PropertyInfo, bool>, Dictionary<PropertyInfo, bool>>(
                    typeof(LuckyTicketDiscountTypeNative), 
                    new Dictionary<PropertyInfo, bool>()
                    {
                        {isManual, false},
                        {isCard, false},
                        {canApplyByCardNumber, false},
                        {isAutomatic, false},
                        {canBeAppliedSelectively, false},
                        {isCombinable, true}
                    }, 
                    new Dictionary<PropertyInfo, bool>()
                    {
                        {isManual, false},
                        {isCard, false},
                        {canApplyByCardNumber, false},
                        {isAutomatic, false},
                        {canBeAppliedSelectively, false},
                        {isCombinable, true}
                    })
            };
        }

        public DiscountSettingsPage(DiscountTypeWrp discountTypeWrp)
            : this()
        {
            this.discountTypeWrp = discountTypeWrp;
        }

        /// <summary>
        /// Saves the page's values into the discount type before the base class handles the move to
        /// the next page.
        /// </summary>
        public override bool BeforeNext()
        {
            ApplySettings();
            return base.BeforeNext();
        }


        /// <summary>
        /// Runs each time the page is shown, so it reloads the controls from the row or the object
        /// and discards unsaved edits.
        /// </summary>
        public override void OnActivate(bool byNextButton)
        {
            var editableParam = GetSettings();
            foreach (var editableParamPropertyInfo in editableParam.Third)
            {
                editableParamPropertyInfo.Key.CheckEdit.Enabled = editableParamPropertyInfo.Value;
            }

            // After ApplySettings clears IsNewDiscountType, returning to this page reads the saved
            // object instead of reapplying defaults.
            if (IsNewDiscountType)
            {
                foreach (var propertyInfo in editableParam.Second)
                {
                    // Setting Checked fires the CheckedChanged handlers, which can already change
                    // dependent controls during this loop.
                    propertyInfo.Key.CheckEdit.Checked = propertyInfo.Value;
                }
            }
            else
            {
                foreach (var propertyInfo in editableParam.Second)
                {
                    propertyInfo.Key.Get(discountTypeWrp.DiscountType, propertyInfo.Key.CheckEdit);
                }
            }

            // Falls back to the manager's full list of places when there is no discount type or it
            // has no places.
            discountPlacesPanel.SetData(discountTypeWrp.DiscountType == null ? DiscountManagmentEngine.DiscountManager.GetDiscountPlaces() : (discountTypeWrp.DiscountType.DiscountPlaces ?? DiscountManagmentEngine.DiscountManager.GetDiscountPlaces()));

            var discType = discountTypeWrp.DiscountType as DiscountCardTypeNative;
            if (discType != null)
            {
                // Only card types carry a digit count; for other types the spinner keeps its
                // previous value.
                spinEditNumOfPrintedDigits.Value = discType.NumOfPrintedDigits;
            }
            // These run after the table's Enabled values, so for CanApplyByCardNumber and
            // CanBeAppliedSelectively their results override Third; for example, a new flyer has
            // IsManual checked, so CanBeAppliedSelectively ends up enabled.
            UpdateCheckEditCanApplyByCardNumberState();
            UpdateCheckEditCanBeAppliedSelectively();
            UpdateSpinEditNumOfPrintedDigitsState();
        }

        /// <summary>
        /// Matches the exact runtime type, so a subclass of a listed type finds no row and Find
        /// returns null.
        /// </summary>
        private Triplet<Type, Dictionary<PropertyInfo, bool>, Dictionary<PropertyInfo, bool>> GetSettings()
        {
            return
                editableParams.Find(
                    t => t.First == discountTypeWrp.DiscountType.GetType());
        }

        private void ApplySettings()
        {
            var editableParam = GetSettings();
            // Writes every flag in the row, including disabled ones, so a disabled box still
            // overwrites the object with its current state.
            foreach (var propertyInfo in editableParam.Second)
            {
                propertyInfo.Key.Set(discountTypeWrp.DiscountType, propertyInfo.Key.CheckEdit);
            }
            // Cleared so that going back to this page loads the values just saved rather than the
            // defaults.
            IsNewDiscountType = false;
            discountTypeWrp.DiscountType.DiscountPlaces = discountPlacesPanel.GetData();

            var discType = discountTypeWrp.DiscountType as DiscountCardTypeNative;
            if (discType != null)
            {
                // The cast truncates any fraction the edit format allows, e.g. 4.7 becomes 4;
                // MaxValue keeps it at most 37.
                discType.NumOfPrintedDigits = (int)spinEditNumOfPrintedDigits.Value;
            }
        }

        /// <summary>
        /// CanApplyByCardNumber, the printed-digit spinner and selective application all depend on
        /// IsCard, so each is recomputed.
        /// </summary>
        private void checkEditIsCard_CheckedChanged(object sender, EventArgs e)
        {
            UpdateCheckEditCanApplyByCardNumberState();
            UpdateSpinEditNumOfPrintedDigitsState();
            UpdateCheckEditCanBeAppliedSelectively();
        }

        /// <summary>
        /// The spinner needs IsCard both enabled and checked, so an enable change alone must update
        /// it too.
        /// </summary>
        private void checkEditIsCard_EnabledChanged(object sender, EventArgs e)
        {
            UpdateSpinEditNumOfPrintedDigitsState();
        }

        /// <summary>
        /// Selective application is allowed when either IsCard or IsManual is checked.
        /// </summary>
        private void checkEditIsManual_CheckedChanged(object sender, EventArgs e)
        {
            UpdateCheckEditCanBeAppliedSelectively();
        }
        private void UpdateCheckEditCanApplyByCardNumberState()
        {
            checkEditCanApplyByCardNumber.Enabled = checkEditIsCard.Checked;
            // Unchecking clears the dependent box so ApplySettings cannot save
            // CanApplyByCardNumber as true without IsCard.
            if (!checkEditIsCard.Checked)
            {
                checkEditCanApplyByCardNumber.Checked = false;
            }
        }

        /// <summary>
        /// When neither card nor manual is checked the box is disabled and cleared, so a hidden
        /// true value is not saved.
        /// </summary>
        private void UpdateCheckEditCanBeAppliedSelectively()
        {
            if (checkEditIsCard.Checked || checkEditIsManual.Checked)
            {
                checkEditCanBeAppliedSelectively.Enabled = true;
            }
            else
            {
                checkEditCanBeAppliedSelectively.Enabled = false;
                checkEditCanBeAppliedSelectively.Checked = false;
            }
        }

        private void UpdateSpinEditNumOfPrintedDigitsState()
        {
            // Example: for a flyer the table disables IsCard, so the spinner stays disabled even
            // if IsCard is checked.
            spinEditNumOfPrintedDigits.Enabled = checkEditIsCard.Enabled && checkEditIsCard.Checked;
        }
    }
}
