/*
 * Converts data-layer entities such as products, stores, users, companies, departments and their
 * lookup values into the matching Model* types, with one static extension method per source type.
 * Every method returns null for a null argument. Otherwise it builds a new model by copying scalar
 * fields, mostly taking names from NameLocal, and hands each nested entity to the matching method
 * here. A single call such as ToModelUser therefore walks down through role, card, passport, jur
 * person and corporation. No state is shared, so the methods can be called in any order.
 */
using System;
using System.Linq;
using Brarovo.Common;
using Brarovo.Common.Localization;
using Brarovo.Data;
using Brarovo.UI.PrintTemplates.Models.Entity;
using Brarovo.UI.PrintTemplates.Models.Entity.Provider;
using Brarovo.UI.PrintTemplates.Models.Entity.Provider.Item;
using Brarovo.UI.PrintTemplates.Models.Entity.Provider.Item.Summary;
using Brarovo.UI.PrintTemplates.Models.Enums;
using Brarovo.UI.PrintTemplates.Models.Reports.Nomenclature;
using Brarovo.Common.Extensions;
using DateInfo = Brarovo.Data.DateInfo;

namespace Brarovo.UI.PrintTemplates.Core.Converter {
	/// <summary>
	/// Holds only stateless conversions. Each takes the source entity as an extension receiver, so
	/// nested values can be converted as value.Child.ToModelX() without the caller checking Child
	/// for null first.
	/// </summary>
	public static class ConverterToEntity {

		/// <summary>
		/// Takes the full name from FullName.Local and the short name from NameLocal, and renames
		/// MainUnit and System to IsMainUnit and IsSystem.
		/// </summary>
		public static ModelMeasureUnit ToModelMeasureUnit(this MeasureUnit value) {
			// Every converter here starts with this guard. Because extension methods run on null
			// receivers, it turns a missing sub-entity into a null model property instead of an
			// exception.
			if(value == null) {
				return null;
			}
			var result = new ModelMeasureUnit {
				Code = value.Code,
				FullName = value.FullName.Local,
				IsMainUnit = value.MainUnit,
				Name = value.NameLocal,
				IsSystem = value.System,
				SystemName = value.SystemName,
			};
			return result;
		}

		/// <summary>
		/// Builds the largest model in this class. Nested lookups such as type, categories, parent
		/// group, cooking place, main unit, cooking type and source nature go to their own
		/// converters. Prices, cooking times, store balance levels, markup, expiration and
		/// nutrition amounts pass through GetValueOrFakeDefault rather than being copied directly.
		/// For example, a product with a null MainUnit and a group as Parent gets MainUnit = null
		/// and a Parent built by ToModelProductGroup.
		/// </summary>
		public static ModelProduct ToModelProduct(this Product value) {
			if(value == null) {
				return null;
			}
			// The entity's IsFixedPrice is stored in the model's IsFixedSize, the same pairing
			// ToModelProductGroup uses, so changes to one mapping should be mirrored in the other.
			var result = new ModelProduct {
				Name = value.NameLocal,
				Type = value.Type.ToModelProductType(),
				AccountingCategory = value.AccountingCategory.ToModelAccountingCategory(),
				Parent = (value.Parent != null) ? value.Parent.ToModelProductGroup() : null,
				Num = value.Num,
				Code = value.Code,
				UseDefaultCookingTime = value.UseDefaultCookingTime,
				CookingTimeNormal = value.CookingTimeNormal.GetValueOrFakeDefault(),
				CookingTimePeak = value.CookingTimePeak.GetValueOrFakeDefault(),
				PlaceType = value.PlaceType.ToModelCookingPlaceType(),
				DefaultSalePrice = value.DefaultSalePrice.GetValueOrFakeDefault(),
				MainUnit = value.MainUnit.ToModelMeasureUnit(),
				UnitWeight = value.UnitWeight,
				UnitCapacity = value.UnitCapacity,
				FullName = value.FullName,
				Description = value.Description,
				NameEnglish = value.NameEnglish,
				DescriptionEnglish = value.DescriptionEnglish,
				FullNameEnglish = value.FullNameEnglish,
				NameKitchen = value.NameKitchen,
				EstimatedPurchasePrice = value.EstimatedPurchasePrice.GetValueOrFakeDefault(),
				Category = value.Category.ToModelProductCategory(),
				TaxCategory = value.TaxCategory.ToModelTaxCategory(),
				ExpirationDate = value.ExpirationDate.GetValueOrFakeDefault(),
				IsFlyerProgram = value.IsFlyerProgram,
				PrintOnAdd = value.PrintOnAdd,
				PrechequePrintable = value.PrechequePrintable,
				ChequePrintable = value.ChequePrintable,
				PriceMarkupPercent = value.PriceMarkupPercent.GetValueOrFakeDefault(),
				IsFixedSize = value.IsFixedPrice,
				IsDishOfDay = value.IsDishOfDay,
				IsTimePayProduct = value.IsTimePayProduct,
				ColdLossPercent = value.ColdLossPercent,
				HotLossPercent = value.HotLossPercent,
				DefaultMinimumStoreBalanceLevel = value.DefaultMinimumStoreBalanceLevel.GetValueOrFakeDefault(),
				DefaultMaximumStoreBalanceLevel = value.DefaultMaximumStoreBalanceLevel.GetValueOrFakeDefault(),
				ProductTypeForCooking = value.ProductTypeForCooking.ToModelProductTypeForCooking(),
				CookingType = value.CookingType.ToModelCookingType(),
				FatAmount = value.FatAmount.GetValueOrFakeDefault(),
				FiberAmount = value.FiberAmount.GetValueOrFakeDefault(),
				CarbohydrateAmount = value.CarbohydrateAmount.GetValueOrFakeDefault(),
				EnergyAmount = value.EnergyAmount.GetValueOrFakeDefault(),
				SourceNature = value.SourceNature.ToModelSourceNature()
			};
			return result;
		}
		
		/// <summary>
		/// Gets the department through GetDepartment() rather than a property. The representative
		/// supplier is a User passed through ToModelUser, so a store model carries a fully nested
		/// user model.
		/// </summary>
		public static ModelStore ToModelStore(this Store value) {
			if(value == null) {
				return null;
			}
			var result = new ModelStore {
				Name = value.NameLocal,
				Description = value.Description,
				Code = value.Code,
				Department = value.GetDepartment().ToModelDepartment(),
				RepresentativeSupplier = value.RepresentativeSupplier.ToModelUser()
			};
			return result;
		}

		/// <summary>
		/// Copies contact, personal and banking fields as they stand. Gender, birthday, role,
		/// supplier type, price category, jur person, conception, auth card and passport are
		/// delegated to their converters, and only HireDate passes through GetValueOrFakeDefault.
		/// Trace: a user whose MainRole has AttendanceOvertime with Minutes 90 ends up with
		/// MainRole.AttendanceOvertime.Minutes = 90, via ToModelRole and then ToModelDayTime.
		/// </summary>
		public static ModelUser ToModelUser(this User value) {
			if(value == null) {
				return null;
			}
			var result = new ModelUser {
				Name = value.NameLocal,
				Code = value.Code,
				LastName = value.LastName,
				FirstName = value.FirstName,
				MiddleName = value.MiddleName,
				Gender = value.Gender.ToModelGender(),
				Birthday = value.Birthday.ToModelDateInfo(),
				Address = value.Address,
				Phone = value.Phone,
				CellPhone = value.CellPhone,
				Email = value.Email,
				Company = value.Company,
				MainRole = value.MainRole.ToModelRole(),
				SupplierType = value.SupplierType.ToModelSupplierType(),
				PriceCategory = value.PriceCategory.ToModelClientPriceCategory(),
				HireDate = value.HireDate.GetValueOrFakeDefault(),
				JurPerson = value.JurPerson.ToModelJurPerson(),
				Note = value.Note,
				Conception = value.Conception.ToModelConception(),
				AuthCard = value.AuthCard.ToModelCard(),
				Pin = value.Pin,
				LoginName = value.LoginName,
				PassportInfo = value.PassportInfo.ToModelPassportInfo(),
				TaxpayerIdNumber = value.TaxpayerIdNumber,
				AccountingReasonCode = value.AccountingReasonCode,
				BusinessClassificationCode = value.BusinessClassificationCode,
				EconomicActivityClassificationCode = value.EconomicActivityClassificationCode,
				Bank = value.Bank,
				Bik = value.Bik,
				SettlementAccount = value.SettlementAccount,
				CorrespondentAccount = value.CorrespondentAccount,
				LegalAddress = value.LegalAddress,
				ActualAddress = value.ActualAddress,
				Iban = value.Iban,
				SwiftBic = value.SwiftBic,
				RegistrationNumber = value.RegistrationNumber
			};
			return result;
		}

		/// <summary>
		/// Copies the company's text fields directly and converts both its JurPerson and its
		/// Department. The department model carries its own jur person, read through GetJurPerson,
		/// separate from the company's JurPerson.
		/// </summary>
		public static ModelCompany ToModelCompany(this CompanySetup value) {
			if(value == null) {
				return null;
			}
			var result = new ModelCompany {
				AccountantName = value.AccountantName,
				LeaderName = value.LeaderName,
				LegalAddress = value.LegalAddress,
				LegalName = value.LegalName,
				TaxId = value.TaxId,
				JurPerson = value.JurPerson.ToModelJurPerson(),
				Department = value.Department.ToModelDepartment(),
			};
			return result;
		}

		/// <summary>
		/// Converts the jur person returned by GetJurPerson(), which in turn converts that jur
		/// person's Parent into a corporation, so one department call can create three nested
		/// models.
		/// </summary>
		public static ModelDepartment ToModelDepartment(this DepartmentEntity value) {
			if(value == null) {
				return null;
			}
			var result = new ModelDepartment {
				Name = value.NameLocal,
				Description = value.Description,
				JurPerson = value.GetJurPerson().ToModelJurPerson(),
				RegistrationNumber = value.RegistrationNumber
			};
			return result;
		}

		/// <summary>
		/// Copies the count, the weight values and the flags one-to-one without transforming any of
		/// them.
		/// </summary>
		public static ModelContainer ToModelContainer(this Container value) {
			if(value == null) {
				return null;
			}
			var result = new ModelContainer {
				Name = value.Name, 
				Count = value.Count, 
				BackwardRecalculation = value.BackwardRecalculation, 
				ContainerWeight = value.ContainerWeight, 
				FullContainerWeight = value.FullContainerWeight, 
				MaxContainerWeight = value.MaxContainerWeight,
				MinContainerWeight = value.MinContainerWeight, 
				UseInFront = value.UseInFront
			};
			return result;
		}

		/// <summary>
		/// Value is the entity's ToString() text, so templates see whatever that override produces.
		/// Accountable is copied as is.
		/// </summary>
		public static ModelProductType ToModelProductType(this ProductType value) {
			if(value == null) {
				return null;
			}
			var result = new ModelProductType {
				Value = value.ToString(), 
				Accountable = value.Accountable
			};
			return result;
		}
		
		/// <summary>
		/// Copies Code, the two- and three-letter codes and Name. Here Name is read directly, not
		/// from NameLocal.
		/// </summary>
		public static ModelSourceNature ToModelSourceNature(this SourceNature value) {
			if(value == null) {
				return null;
			}
			var result = new ModelSourceNature {
				Code = value.Code,
				Name = value.Name,
				ThreeLettersCode = value.ThreeLettersCode,
				TwoLettersCode = value.TwoLettersCode,
			};
			return result;
		}
		
		/// <summary>
		/// Keeps the localized name and copies Def unchanged.
		/// </summary>
		public static ModelCookingType ToModelCookingType(this CookingType value) {
			if(value == null) {
				return null;
			}
			var result = new ModelCookingType {
				Name = value.NameLocal,
				Def = value.Def,
			};
			return result;
		}
		
		/// <summary>
		/// The Millis properties are copied into the Ms properties without scaling, so both sides
		/// hold the same millisecond numbers.
		/// </summary>
		public static ModelCookingPlaceType ToModelCookingPlaceType(this CookingPlaceType value) {
			if(value == null) {
				return null;
			}
			var result = new ModelCookingPlaceType {
				Name = value.NameLocal,
				DefaultCookingTimeMs = value.DefaultCookingTimeMillis,
				DefaultCookingTimePeakMs = value.DefaultCookingTimePeakMillis,
			};
			return result;
		}
		
		/// <summary>
		/// Same shape as ToModelCookingType: the localized name plus Def.
		/// </summary>
		public static ModelProductTypeForCooking ToModelProductTypeForCooking(this ProductTypeForCooking value) {
			if(value == null) {
				return null;
			}
			var result = new ModelProductTypeForCooking {
				Name = value.NameLocal,
				Def = value.Def,
			};
			return result;
		}
		
		/// <summary>
		/// Produces a ModelRateSchedule with no properties set for any non-null schedule, so none
		/// of the schedule's data reaches the model.
		/// </summary>
		public static ModelRateSchedule ToModelRateSchedule(this RateSchedule value) {
			if(value == null) {
				return null;
			}
			var result = new ModelRateSchedule {
			};
			return result;
		}
		
		/// <summary>
		/// Accepts the same CorporatedEntity type as ToModelCorporation and copies the same two
		/// fields, but into ModelCorporated. The target property decides which of the two
		/// converters applies.
		/// </summary>
		public static ModelCorporated ToModelCorporated(this CorporatedEntity value) {
			if(value == null) {
				return null;
			}
			var result = new ModelCorporated {
				Name = value.NameLocal,
				Description = value.Description
			};
			return result;
		}

		/// <summary>
		/// Copies day, month and year as separate parts without combining or validating them; Day 5
		/// and Month 3 stay 5 and 3. ToModelUser uses this for Birthday and ToModelPassportInfo for
		/// IssueDate.
		/// </summary>
		public static ModelDateInfo ToModelDateInfo(this DateInfo value) {
			if(value == null) {
				return null;
			}
			var result = new ModelDateInfo {
				Day = value.Day,
				Month = value.Month,
				Year = value.Year,
			};
			return result;
		}
		
		/// <summary>
		/// Carries over only the minute count, so 90 stays 90. ToModelRole uses this for
		/// AttendanceOvertime.
		/// </summary>
		public static ModelDayTime ToModelDayTime(this DayTime value) {
			if(value == null) {
				return null;
			}
			var result = new ModelDayTime {
				Minutes = value.Minutes,
			};
			return result;
		}

		/// <summary>
		/// Copies only Slip. ToModelUser uses this for AuthCard.
		/// </summary>
		public static ModelCard ToModelCard(this Card value) {
			if(value == null) {
				return null;
			}
			var result = new ModelCard {
				Slip = value.Slip
			};
			return result;
		}

		/// <summary>
		/// Stores the gender's ToString() text as Value.
		/// </summary>
		public static ModelGender ToModelGender(this Gender value) {
			if(value == null) {
				return null;
			}
			var result = new ModelGender {
				Value = value.ToString()
			};
			return result;
		}
		
		/// <summary>
		/// Copies tax, registration and bank identifiers unchanged and converts Parent through
		/// ToModelCorporation, so a jur person without a parent gets Corporation = null.
		/// </summary>
		public static ModelJurPerson ToModelJurPerson(this JurPerson value) {
			if(value == null) {
				return null;
			}
			var result = new ModelJurPerson {
				Name = value.NameLocal, 
				Inn = value.Inn,
				AccountingReasonCode = value.AccountingReasonCode,
				BusinessClassificationCode = value.BusinessClassificationCode,
				EconomicActivityClassificationCode = value.EconomicActivityClassificationCode,
				Address = value.Address, 
				SettlementAccount = value.SettlementAccount,
				Bik = value.Bik,
				Bank = value.Bank, 
				CorrespondentAccount = value.CorrespondentAccount,
				Description = value.Description,
				Corporation = value.Parent.ToModelCorporation(),
				Iban = value.Iban,
				SwiftBic = value.SwiftBic,
				RegistrationNumber = value.RegistrationNumber
			};
			return result;
		}

		/// <summary>
		/// Keeps the code and the localized name.
		/// </summary>
		public static ModelConception ToModelConception(this Conception value) {
			if(value == null) {
				return null;
			}
			var result = new ModelConception {
				Code = value.Code,
				Name = value.NameLocal
			};
			return result;
		}

		/// <summary>
		/// IssueDate goes through ToModelDateInfo, so a null issue date leaves the model's
		/// IssueDate null while series, number and issuer are still filled.
		/// </summary>
		public static ModelPassportInfo ToModelPassportInfo(this PassportInfo value) {
			if(value == null) {
				return null;
			}
			var result = new ModelPassportInfo {
				Series = value.Series,
				Number = value.Number,
				Issuer = value.Issuer,
				IssueDate = value.IssueDate.ToModelDateInfo(),
			};
			return result;
		}

		/// <summary>
		/// Advance, PaymentPerHour and SteadySalary pass through GetValueOrFakeDefault, and
		/// AttendanceOvertime becomes a ModelDayTime.
		/// </summary>
		public static ModelRole ToModelRole(this Role value) {
			if(value == null) {
				return null;
			}
			var result = new ModelRole {
				Advance = value.Advance.GetValueOrFakeDefault(), 
				AttendanceOvertime = value.AttendanceOvertime.ToModelDayTime(),
				CanWorkBySubstitutedCard = value.CanWorkBySubstitutedCard,
				Code = value.Code, 
				Comment = value.Comment,
				Name = value.NameLocal,
				PaymentPerHour = value.PaymentPerHour.GetValueOrFakeDefault(),
				SteadySalary = value.SteadySalary.GetValueOrFakeDefault()
			};
			return result;
		}
		
		/// <summary>
		/// Shares the category, accounting category, tax category, markup and balance-level mapping
		/// with ToModelProduct, and adds AlcoholClass through ToModelAlcoholClass.
		/// </summary>
		public static ModelProductGroup ToModelProductGroup(this ProductGroup value) {
			if(value == null) {
				return null;
			}
			var result = new ModelProductGroup {
				Name = value.NameLocal, 
				Num = value.Num, 
				Category = value.Category.ToModelProductCategory(), 
				AccountingCategory = value.AccountingCategory.ToModelAccountingCategory(), 
				AlcoholClass = value.AlcoholClass.ToModelAlcoholClass(), 
				Code = value.Code,
				TaxCategory = value.TaxCategory.ToModelTaxCategory(),
				PriceMarkupPercent = value.PriceMarkupPercent.GetValueOrFakeDefault(),
				IsFixedSize = value.IsFixedPrice,
				DefaultMinimumStoreBalanceLevel = value.DefaultMinimumStoreBalanceLevel.GetValueOrFakeDefault(),
				DefaultMaximumStoreBalanceLevel = value.DefaultMaximumStoreBalanceLevel.GetValueOrFakeDefault()
			};
			return result;
		}

		/// <summary>
		/// Evaluative becomes IsEvaluable, and Value passes through GetValueOrFakeDefault.
		/// </summary>
		public static ModelEvaluableDecimalValue ToModelEvaluableDecimalValue(this EvaluableDecimalValue value) {
			if(value == null) {
				return null;
			}
			var result = new ModelEvaluableDecimalValue {
				IsEvaluable = value.Evaluative, 
				Value = value.Value.GetValueOrFakeDefault()
			};
			return result;
		}

		/// <summary>
		/// The barcode text becomes Value, and the linked container is converted by
		/// ToModelContainer.
		/// </summary>
		public static ModelBarcodeContainer ToModelBarcodeContainer(this BarcodeContainer value) {
			if(value == null) {
				return null;
			}
			var result = new ModelBarcodeContainer {
				Value = value.Barcode,
				Container = value.Container.ToModelContainer(),
			};
			return result;
		}
		
		/// <summary>
		/// Copies the localized name, the code and the System flag.
		/// </summary>
		public static ModelAccountingCategory ToModelAccountingCategory(this AccountingCategory value) {
			if(value == null) {
				return null;
			}
			var result = new ModelAccountingCategory {
				Name = value.NameLocal, 
				Code = value.Code, 
				System = value.System
			};
			return result;
		}

		/// <summary>
		/// Keeps only the localized name.
		/// </summary>
		public static ModelProductCategory ToModelProductCategory(this ProductCategory value) {
			if(value == null) {
				return null;
			}
			var result = new ModelProductCategory {
				Name = value.NameLocal
			};
			return result;
		}

		/// <summary>
		/// Copies VatPercent unchanged alongside the localized name.
		/// </summary>
		public static ModelTaxCategory ToModelTaxCategory(this TaxCategory value) {
			if(value == null) {
				return null;
			}
			var result = new ModelTaxCategory {
				Name = value.NameLocal, 
				VatPercent = value.VatPercent
			};
			return result;
		}

		/// <summary>
		/// Value comes from the entity's _Value, not from ToString() as in ToModelProductType and
		/// ToModelGender.
		/// </summary>
		public static ModelSupplierType ToModelSupplierType(this SupplierType value) {
			if(value == null) {
				return null;
			}
			var result = new ModelSupplierType {
				Value = value._Value
			};
			return result;
		}

		/// <summary>
		/// Copies the code, the localized name and the AssignableManually flag.
		/// </summary>
		public static ModelClientPriceCategory ToModelClientPriceCategory(this ClientPriceCategory value) {
			if(value == null) {
				return null;
			}
			var result = new ModelClientPriceCategory {
				Code = value.Code, 
				Name = value.NameLocal, 
				AssignableManually = value.AssignableManually
			};
			return result;
		}

		/// <summary>
		/// Copies the code, the localized name and the description.
		/// </summary>
		public static ModelAlcoholClass ToModelAlcoholClass(this AlcoholClass value) {
			if(value == null) {
				return null;
			}
			var result = new ModelAlcoholClass {
				Code = value.Code, 
				Name = value.NameLocal, 
				Description = value.Description
			};
			return result;
		}

		/// <summary>
		/// Converts the account type through ToModelAccountType and copies the remaining fields.
		/// </summary>
		public static ModelAccount ToModelAccount(this Account value) {
			if(value == null) {
				return null;
			}
			var result = new ModelAccount {
				Type = value.Type.ToModelAccountType(), 
				Code = value.Code, 
				Name = value.NameLocal, 
				Description = value.Description
			};
			return result;
		}

		/// <summary>
		/// Takes _Value as the model's Value, like ToModelSupplierType.
		/// </summary>
		public static ModelAccountType ToModelAccountType(this AccountType value) {
			if(value == null) {
				return null;
			}
			var result = new ModelAccountType {
				Value = value._Value
			};
			return result;
		}

		/// <summary>
		/// Here _Value goes into the model's Name property rather than Value.
		/// </summary>
		public static ModelCounteragentType ToModelCounteragentType(this CounteragentType value) {
			if(value == null) {
				return null;
			}
			var result = new ModelCounteragentType {
				Name = value._Value
			};
			return result;
		}

		/// <summary>
		/// ToModelJurPerson calls this for a jur person's Parent. It keeps only the localized name
		/// and the description.
		/// </summary>
		public static ModelCorporation ToModelCorporation(this CorporatedEntity value) {
			if(value == null) {
				return null;
			}
			var result = new ModelCorporation {
				Name = value.NameLocal, 
				Description = value.Description
			};
			return result;
		}

		/// <summary>
		/// Name is the ToString() text and ShortName is the LocalShortName property.
		/// </summary>
		public static ModelTransactionType ToModelTransactionType(this TransactionType value) {
			if(value == null) {
				return null;
			}
			var result = new ModelTransactionType {
				Name = value.ToString(), 
				ShortName = value.LocalShortName
			};
			return result;
		}

		/// <summary>
		/// Mirrors ToModelTransactionType but gets the short name by calling GetLocalShortName().
		/// </summary>
		public static ModelDocumentType ToModelDocumentType(this DocumentType value) {
			if(value == null) {
				return null;
			}
			var result = new ModelDocumentType {
				Name = value.ToString(), 
				ShortName = value.GetLocalShortName()
			};
			return result;
		}

		/// <summary>
		/// Turns a choice binding into a nomenclature modifier row. The modifier's product becomes
		/// only its localized name string, read through Modifier.Name.Local, rather than a
		/// ModelProduct. The minimum, maximum and default amounts and the restriction and hiding
		/// flags are copied unchanged.
		/// </summary>
		public static ModelNomenclatureItemModifier ToModelModifier(this ChoiceBinding value) {
			if(value == null) {
				return null;
			}
			var result = new ModelNomenclatureItemModifier {
				Product = value.Modifier.Name.Local, 
				MinAmount = value.MinimumAmount, 
				MaxAmount = value.MaximumAmount, 
				DefaultAmount = value.DefaultAmount,
				Required = value.Required, 
				ChildModifiersHaveMinMaxRestrictions = value.ChildModifiersHaveMinMaxRestrictions,
				HideIfDefaultAmount = value.HideIfDefaultAmount
			};
			return result;
		}
	}
}
