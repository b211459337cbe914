/*
 * Edit record behind DiscountEditForm: it copies a discount's Name and ShortName into editable
 * fields, reports each change to its base class, and marks either field as a critical error when
 * it is null or whitespace. DiscountType stays null for a discount that does not exist yet.
 */
using System;
using System.Linq.Expressions;

using DevExpress.XtraEditors.DXErrorProvider;

using JetBrains.Annotations;

using Brarovo.Framework.Common;
using Brarovo.UI.Common.EditRecords;

namespace Brarovo.Plugin.DiscountSystem.BraratroCardSettings
{
    public sealed class DiscountEditModel : EditRecord
    {
        private DiscountTypeNative discountType;
        private string discountName;
        private string textInCheque;

        public DiscountEditModel([NotNull] DiscountTypeNative discountType)
        {
            discountName = discountType.Name;
            textInCheque = discountType.ShortName;
            this.discountType = discountType;
        }

        /// <summary>
        /// Leaves every field null, so both names report critical errors until filled in.
        /// </summary>
        public DiscountEditModel() { }

        public String DiscountName
        {
            get { return discountName; }
            set
            {
                discountName = value;
                // The lambda names the changed property for the base class's notification.
                Changed(() => DiscountName);
            }
        }

        public String TextInCheque
        {
            get { return textInCheque; }
            set
            {
                textInCheque = value;
                Changed(() => TextInCheque);
            }
        }

        [CanBeNull]
        public DiscountTypeNative DiscountType
        {
            get { return discountType; }
            set { discountType = value; }
        }

        /// <summary>
        /// Only DiscountName and TextInCheque are checked; for any other property info is left
        /// untouched. A blank name gives ErrorType Critical with the NameMustBeNotEmpty text.
        /// </summary>
        public override void GetPropertyError(String propertyName, ErrorInfo info)
        {
            if (IsProperty(() => DiscountName, propertyName))
            {
                if (DiscountName.IsNullOrWhiteSpace())
                {
                    info.ErrorType = ErrorType.Critical;
                    info.ErrorText = Properties.Resources.NameMustBeNotEmpty;
                }
            }
            else if (IsProperty(() => TextInCheque, propertyName))
            {
                if (TextInCheque.IsNullOrWhiteSpace())
                {
                    info.ErrorType = ErrorType.Critical;
                    info.ErrorText = Properties.Resources.ShortNameMustBeNotEmpty;
                }
            }
        }
    }
}
