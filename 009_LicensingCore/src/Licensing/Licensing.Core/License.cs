using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Runtime.Serialization;
using JetBrains.Annotations;
using Brarovo.Framework.Common;
using Brarovo.Licensing.Core.Properties;
using Brarovo.Licensing.Core.Restrictions;

namespace Brarovo.Licensing.Core
{
	/// <summary>
	/// Лицензия.
	/// </summary>
	[DataContract(Namespace = "")]
	public sealed class License
	{
		#region Свойства

		/// <summary>
		/// Версия.
		/// </summary>
		public int Version
		{
			get { return version; }
		}

		/// <summary>
		/// Id.
		/// </summary>
		public Guid Id
		{
			get { return id; }
		}

		/// <summary>
		/// Hwid.
		/// </summary>
		public string HwId
		{
			get { return hwId; }
		}

		/// <summary>
		/// Описание.
		/// </summary>
		public string Description
		{
			get { return description; }
		}

		/// <summary>
		/// Название компании.
		/// </summary>
		public string CompanyName
		{
			get { return companyName; }
		}

		/// <summary>
		/// OrganizationId
		/// </summary>
		public Guid OrganizationId
		{
			get { return organizationId; }
		}

		/// <summary>
		/// SFAId, OrganizationId supervisor center
		/// </summary>
		public int? CrmOrganizationId
		{
			get { return crmOrganizationId; }
		}

		/// <summary>
		/// Серийный номер.
		/// </summary>
		public string SerialNumber
		{
			get { return serialNumber; }
		}

		/// <summary>
		/// Время выдачи.
		/// </summary>
		public DateTime Generated
		{
			get { return generated; }
		}

		/// <summary>
		/// Срок действия.
		/// </summary>
		public DateTime Expiration
		{
			get { return expiration; }
		}

		/// <summary>
		/// Получить имя модуля по идентификатору.
		/// </summary>
		/// <param name="moduleId">Идентификатор модуля.</param>
		/// <returns>Имя модуля по идентификатору.</returns>
		public string GetOrDefaultModuleName(int moduleId)
		{
			return moduleNames.GetOrDefault(moduleId, moduleId.ToString());
		}

		/// <summary>
		/// Получить все имена модулей.
		/// </summary>
		/// <returns>Перечисление всех имен модулей.</returns>
		public IEnumerable<Pair<int, string>> GetModuleNames()
		{
			foreach (var pair in moduleNames)
			{
				yield return new Pair<int, string>(pair.Key, pair.Value);
			}
		}

		/// <summary>
		/// Получить идентификаторы всех модулей.
		/// </summary>
		/// <returns>Коллекция идентификаторов всех модулей.</returns>
		public ReadOnlyCollection<int> GetModuleIds()
		{
			return restrictionsByModule.Keys.ToList().AsReadOnly();
		}

		/// <summary>
		/// Получить ограничения по модулю.
		/// </summary>
		/// <param name="moduleId">Идентификатор модуля.</param>
		/// <returns>Коллекция ограничений по модулю.</returns>
		public ReadOnlyCollection<KeyValuePair<RestrictionId, Restriction>> GetModuleRestrictions(int moduleId)
		{
			return restrictionsByModule[moduleId].ToList().AsReadOnly();
		}

		/// <summary>
		/// Проверить наличие модуля в лицензии.
		/// </summary>
		/// <param name="moduleId">Идентификатор модуля.</param>
		/// <returns>true: модуль присутствует в лицензии, false: модуль отсутствует в лицензии.</returns>
		public bool IsModulePresent(int moduleId)
		{
			return restrictionsByModule.ContainsKey(moduleId);
		}

		/// <summary>
		/// Возвращает список активных тегов для модуля
		/// </summary>
		/// <returns>null - Все теги разрешены, иначе список разрешённых тегов (List.Count == 0 - Не разрешён ни один тег)</returns>
		[CanBeNull]
		public HashSet<string> GetModuleTagsAllowed(int moduleId)
		{
			//Проверяем лицензию на активность для текущей даты
			Restriction restriction;
			TryGetRestriction(moduleId, RestrictionId.ConnectionsAndExpirations, out restriction);
			if (restriction == null)
			{
				return null;
			}
			var result = new HashSet<string>();
			foreach (var c in ((ConnectionsAndExpirations) restriction.Threshold).List)
			{
				if (c.IsValidForDate(DateTime.Now))
				{
					var collection = c.GetTagsCollection();
					if (collection == null)
						return null;
					result.AddRange(collection);
				}
			}
			return result;
		}

		/// <summary>
		/// Проверяет может ли компьютер использовать тег.
		/// </summary>
		public bool IsModuleTagAllowed(int moduleId, string tag)
		{
			var allowedTags = GetModuleTagsAllowed(moduleId);
			return allowedTags == null || allowedTags.Contains(tag);
		}

		/// <summary>
		/// Получить ограничение.
		/// </summary>
		/// <param name="moduleId">Идентификатор модуля.</param>
		/// <param name="restrictionId">Идентификатор ограничения.</param>
		/// <param name="restriction">Параметры ограничения.</param>
		/// <returns>true: ограничение присутствует, false: ограничение отсутствует.</returns>
		public bool TryGetRestriction(int moduleId, RestrictionId restrictionId, out Restriction restriction)
		{
			restriction = null;
			ModuleRestrictions moduleRestrictions;
			return restrictionsByModule.TryGetValue(moduleId, out moduleRestrictions) && moduleRestrictions.TryGetValue(restrictionId, out restriction);
		}

		/// <summary>
		/// Проверить наличие ограничения.
		/// </summary>
		/// <param name="moduleId">Идентификатор модуля.</param>
		/// <param name="restrictionId">Идентификатор ограничения.</param>
		/// <returns>true: ограничение присутствует, false: ограничение отсутствует.</returns>
		public bool IsRestrictionPresent(int moduleId, RestrictionId restrictionId)
		{
			Restriction restriction;
			return TryGetRestriction(moduleId, restrictionId, out restriction);
		}

		/// <summary>
		/// Получить перечисление всех ограничений.
		/// </summary>
		/// <returns>Перечисление ограничений по модулям.</returns>
		public IEnumerable<Pair<int, Restriction>> GetAllRestrictions()
		{
			foreach (var moduleRestrictions in restrictionsByModule)
			{
				foreach (var restrictionPair in moduleRestrictions.Value)
				{
					yield return new Pair<int, Restriction>(moduleRestrictions.Key, restrictionPair.Value);
				}
			}
		}

		#endregion

		#region ToString

		private static string ObjectToString(object threshold)
		{
			if (threshold == null)
				return String.Empty;

			if (threshold is DateTime)
			{
				var d = (DateTime) threshold;
				return d.ToShortDateString();
			}

			var connectionsAndExpirations = threshold as ConnectionsAndExpirations;
			if (connectionsAndExpirations != null)
			{
				// ReSharper disable LocalizableElement
				var result = new System.Text.StringBuilder();
				foreach (var cae in connectionsAndExpirations.List)
				{
					if (result.Length > 0)
						result.Append(' ', 28);
					result.AppendFormat("{0, 3} ({1} {2} {3} {4}){5}",
						cae.ConnectionsCount,
						Resources.RestrictionConnectionsAndExpirations_From,
						cae.From.HasValue ? cae.From.Value.ToString("d") : "...",
						Resources.RestrictionConnectionsAndExpirations_To,
						cae.To.HasValue ? cae.To.Value.ToString("d") : "...",
						Environment.NewLine);
				}
				// ReSharper restore LocalizableElement
				if (result.Length < 2)
					return result.ToString();
				return result.Remove(result.Length - 2, 2).ToString();
			}
			return threshold.ToString();
		}

		#endregion

		[DataMember]
		private readonly int version = 4;

		[DataMember]
		private Guid id = Guid.NewGuid();

		[DataMember]
		private string hwId;

		[DataMember]
		private string description;

		[DataMember]
		private string companyName;

		[DataMember]
		private Guid organizationId;

		[DataMember]
		private int? crmOrganizationId;

		[DataMember]
		private string serialNumber;

		[DataMember]
		private readonly Dictionary<int, string> moduleNames = new Dictionary<int, string>();

		[DataMember]
		private readonly RestrictionsByModules restrictionsByModule = new RestrictionsByModules();

		[DataMember]
		private DateTime generated;

		[DataMember]
		private DateTime expiration;

		/// <summary>
		/// Converts the value of this <see cref="License"/>  to its equivalent string representation.
		/// </summary>
		/// <returns>String representation of the value of this <see cref="License"/>.</returns>
		public override string ToString()
		{
			var builder = new System.Text.StringBuilder();

			builder.AppendLine(String.Format(Resources.LicenseTextHeader, Version));
			// ReSharper disable LocalizableElement
			builder.AppendFormat("{0,-26}: {1}\r\n", Resources.LicenseTextCompany, CompanyName);
			builder.AppendFormat("{0,-26}: {1}\r\n", Resources.LicenseTextHardwareId, HwId);
			builder.AppendFormat(Resources.LicenseOrganizationId + "\r\n", CrmOrganizationId);
			if (!String.IsNullOrEmpty(Description))
			{
				builder.AppendFormat("{0,-26}: {1}\r\n", Resources.LicenseTextDescription, Description);
			}
#pragma warning disable 618
			builder.AppendFormat("{0,-26}: {1}\r\n", Resources.LicenseTextGenerated, ObjectToString(Generated));
#pragma warning restore 618
			builder.AppendLine();
			foreach (var moduleRestrictions in restrictionsByModule)
			{
				builder.AppendLine(
					moduleNames != null && moduleNames.ContainsKey(moduleRestrictions.Key)
						? moduleNames[moduleRestrictions.Key]
						: ModuleId.GetName(moduleRestrictions.Key));
				foreach (var restrictionPair in moduleRestrictions.Value)
				{
					builder.AppendFormat("  {0,-24}: {1}\r\n",
						restrictionPair.Key.GetName(),
						ObjectToString(restrictionPair.Value.Threshold));
				}
			}
			// ReSharper restore LocalizableElement

			return builder.ToString();
		}
	}
}
