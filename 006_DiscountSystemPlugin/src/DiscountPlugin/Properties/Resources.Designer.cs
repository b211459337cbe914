namespace Brarovo.Plugin.DiscountSystem.Properties {
	/// <summary>
	/// A strongly-typed resource class, for looking up localized strings, etc.
	/// </summary>
	[System.CodeDom.Compiler.GeneratedCode("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
	[System.Diagnostics.DebuggerNonUserCode]
	internal class Resources {
		private static System.Resources.ResourceManager resourceMan;

		private static System.Globalization.CultureInfo resourceCulture;

		internal Resources() {
		}

		/// <summary>
		/// Returns the cached ResourceManager instance used by this class.
		/// </summary>
		[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
		internal static System.Resources.ResourceManager ResourceManager {
			get {
				if(ReferenceEquals(resourceMan, null)) {
					System.Resources.ResourceManager temp = new System.Resources.ResourceManager("Brarovo.Plugin.DiscountSystem.Properties.Resources", typeof(Resources).Assembly);
					resourceMan = temp;
				}
				return resourceMan;
			}
		}

		/// <summary>
		/// Overrides the current thread's CurrentUICulture property for all
		/// resource lookups using this strongly typed resource class.
		/// </summary>
		[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
		internal static System.Globalization.CultureInfo Culture {
			get {
				return resourceCulture;
			}
			set {
				resourceCulture = value;
			}
		}

		internal static string CanNotChangeDefaultDiscountMidaRex1 {
			get {
				return ResourceManager.GetString("CanNotChangeDefaultDiscountMidaRex1", resourceCulture);
			}
		}

		internal static string DiscountCardPageValidateMessage {
			get {
				return ResourceManager.GetString("DiscountCardPageValidateMessage", resourceCulture);
			}
		}

		internal static string DiscountInCategoryCharge {
			get {
				return ResourceManager.GetString("DiscountInCategoryCharge", resourceCulture);
			}
		}

		internal static string DiscountInCategoryDiscount {
			get {
				return ResourceManager.GetString("DiscountInCategoryDiscount", resourceCulture);
			}
		}

		internal static string DiscountInCategoryNone {
			get {
				return ResourceManager.GetString("DiscountInCategoryNone", resourceCulture);
			}
		}

		internal static string DiscountMainPageInfoMatchPeriodForEachDishMessage {
			get {
				return ResourceManager.GetString("DiscountMainPageInfoMatchPeriodForEachDishMessage", resourceCulture);
			}
		}

		internal static string DiscountPeriodControlAddPeriod {
			get {
				return ResourceManager.GetString("DiscountPeriodControlAddPeriod", resourceCulture);
			}
		}

		internal static string DiscountPeriodControlAddPeriodErrorMask {
			get {
				return ResourceManager.GetString("DiscountPeriodControlAddPeriodErrorMask", resourceCulture);
			}
		}

		internal static string DiscountPeriodControlDeletePeriodConfirmation {
			get {
				return ResourceManager.GetString("DiscountPeriodControlDeletePeriodConfirmation", resourceCulture);
			}
		}

		internal static string DiscountPeriodControlDeletePeriodError {
			get {
				return ResourceManager.GetString("DiscountPeriodControlDeletePeriodError", resourceCulture);
			}
		}

		internal static string DiscountPeriodControlEditPeriodErrorMask {
			get {
				return ResourceManager.GetString("DiscountPeriodControlEditPeriodErrorMask", resourceCulture);
			}
		}

		internal static string DiscountPeriodControlEditPeriodText {
			get {
				return ResourceManager.GetString("DiscountPeriodControlEditPeriodText", resourceCulture);
			}
		}

		internal static string DiscountPeriodNameFormat {
			get {
				return ResourceManager.GetString("DiscountPeriodNameFormat", resourceCulture);
			}
		}

		internal static string DiscountPeriodPropertyEmptyDiscountNameErrorMessage {
			get {
				return ResourceManager.GetString("DiscountPeriodPropertyEmptyDiscountNameErrorMessage", resourceCulture);
			}
		}

		internal static string DiscountPeriodPropertyNoTimePeriodsErrorMessage {
			get {
				return ResourceManager.GetString("DiscountPeriodPropertyNoTimePeriodsErrorMessage", resourceCulture);
			}
		}

		internal static string DiscountPeriodPropertyPeriodStartLaterThenBeginsErrorMessage {
			get {
				return ResourceManager.GetString("DiscountPeriodPropertyPeriodStartLaterThenBeginsErrorMessage", resourceCulture);
			}
		}

		internal static string DiscountPeriodPropertySameBeginAndEndOfPeriodErrorMessage {
			get {
				return ResourceManager.GetString("DiscountPeriodPropertySameBeginAndEndOfPeriodErrorMessage", resourceCulture);
			}
		}

		internal static string DiscountPeriodSchedule {
			get {
				return ResourceManager.GetString("DiscountPeriodSchedule", resourceCulture);
			}
		}

		internal static string DiscountSecurityPageValidateInfo {
			get {
				return ResourceManager.GetString("DiscountSecurityPageValidateInfo", resourceCulture);
			}
		}

		internal static string DiscountSystemControlAddDiscount {
			get {
				return ResourceManager.GetString("DiscountSystemControlAddDiscount", resourceCulture);
			}
		}

		internal static string DiscountSystemControlAddDiscountErrorMask {
			get {
				return ResourceManager.GetString("DiscountSystemControlAddDiscountErrorMask", resourceCulture);
			}
		}

		internal static string DiscountSystemControlButtonDeleteDiscountToolTip {
			get {
				return ResourceManager.GetString("DiscountSystemControlButtonDeleteDiscountToolTip", resourceCulture);
			}
		}

		internal static string DiscountSystemControlButtonRestoreDeletedDiscountToolTip {
			get {
				return ResourceManager.GetString("DiscountSystemControlButtonRestoreDeletedDiscountToolTip", resourceCulture);
			}
		}

		internal static string DiscountSystemControlDeleteDiscountConfirmation {
			get {
				return ResourceManager.GetString("DiscountSystemControlDeleteDiscountConfirmation", resourceCulture);
			}
		}

		internal static string DiscountSystemControlDeleteDiscountError {
			get {
				return ResourceManager.GetString("DiscountSystemControlDeleteDiscountError", resourceCulture);
			}
		}

		internal static string DiscountSystemControlEditDiscount {
			get {
				return ResourceManager.GetString("DiscountSystemControlEditDiscount", resourceCulture);
			}
		}

		internal static string DiscountSystemControlEditDiscountErrorMask {
			get {
				return ResourceManager.GetString("DiscountSystemControlEditDiscountErrorMask", resourceCulture);
			}
		}

		internal static string DiscountSystemControlLastWizardButton {
			get {
				return ResourceManager.GetString("DiscountSystemControlLastWizardButton", resourceCulture);
			}
		}

		internal static string DiscountSystemControlRestoreDiscountConfirmation {
			get {
				return ResourceManager.GetString("DiscountSystemControlRestoreDiscountConfirmation", resourceCulture);
			}
		}

		internal static string DiscountSystemControlRestoreDiscountError {
			get {
				return ResourceManager.GetString("DiscountSystemControlRestoreDiscountError", resourceCulture);
			}
		}

		internal static string DiscountTypeFactoryManagerDiscountFriendlyName {
			get {
				return ResourceManager.GetString("DiscountTypeFactoryManagerDiscountFriendlyName", resourceCulture);
			}
		}

		internal static string DiscountTypeFactoryManagerFlyerFriendlyName {
			get {
				return ResourceManager.GetString("DiscountTypeFactoryManagerFlyerFriendlyName", resourceCulture);
			}
		}

		internal static string DiscountTypeFactoryManagerLuckyTicketFriendlyName {
			get {
				return ResourceManager.GetString("DiscountTypeFactoryManagerLuckyTicketFriendlyName", resourceCulture);
			}
		}

		internal static string DiscountValidationErrorNameInPrechequeIsNotSpecified {
			get {
				return ResourceManager.GetString("DiscountValidationErrorNameInPrechequeIsNotSpecified", resourceCulture);
			}
		}

		internal static string DiscountValidationErrorNameIsNotSpecified {
			get {
				return ResourceManager.GetString("DiscountValidationErrorNameIsNotSpecified", resourceCulture);
			}
		}

		internal static string DiscountValidationErrorPeriodIsNotSpecified {
			get {
				return ResourceManager.GetString("DiscountValidationErrorPeriodIsNotSpecified", resourceCulture);
			}
		}

		internal static string DiscountValidationErrorPeriodMatchingIsNotSpecified {
			get {
				return ResourceManager.GetString("DiscountValidationErrorPeriodMatchingIsNotSpecified", resourceCulture);
			}
		}

		internal static string DiscountValidationErrorTypeIsNotSpecified {
			get {
				return ResourceManager.GetString("DiscountValidationErrorTypeIsNotSpecified", resourceCulture);
			}
		}

		internal static string FlyerInvalidTypeErrorMessage {
			get {
				return ResourceManager.GetString("FlyerInvalidTypeErrorMessage", resourceCulture);
			}
		}

		internal static string FlyersRemovalTypeIsEmptyErrorMessage {
			get {
				return ResourceManager.GetString("FlyersRemovalTypeIsEmptyErrorMessage", resourceCulture);
			}
		}

		internal static string FlyerVisualCodeIsEmptyErrorMessage {
			get {
				return ResourceManager.GetString("FlyerVisualCodeIsEmptyErrorMessage", resourceCulture);
			}
		}

		internal static string GridMenuAdd {
			get {
				return ResourceManager.GetString("GridMenuAdd", resourceCulture);
			}
		}

		internal static string GridMenuDelete {
			get {
				return ResourceManager.GetString("GridMenuDelete", resourceCulture);
			}
		}

		internal static string GridMenuEdit {
			get {
				return ResourceManager.GetString("GridMenuEdit", resourceCulture);
			}
		}

		internal static string GridMenuRestore {
			get {
				return ResourceManager.GetString("GridMenuRestore", resourceCulture);
			}
		}

		internal static string NameMustBeNotEmpty {
			get {
				return ResourceManager.GetString("NameMustBeNotEmpty", resourceCulture);
			}
		}

		internal static string ShortNameMustBeNotEmpty {
			get {
				return ResourceManager.GetString("ShortNameMustBeNotEmpty", resourceCulture);
			}
		}
	}
}
