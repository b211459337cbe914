using System;
using System.Runtime.Serialization;

namespace jalneLio.Service.Contracts.Front.Data
{
	[DataContract]
	public sealed class FrontSelfDiagnosticInfo
	{
		[DataMember( IsRequired = true )]
		public String OrganizationExternalId { get; set; }

		[DataMember( IsRequired = true )]
		public DateTimeOffset StatisticDate { get; set; }
		
		/// <summary>
		/// Количество ошибок при связи с чейнижой
		/// </summary>
		[DataMember( IsRequired = false )]
		public int PingErrorsCount { get; set; }

		/// <summary>
		/// Количество заказов после последней выгрузки. Заказов с оплатой в рублях. Не включая конвертированные с баллами.
		/// </summary>
		[DataMember( IsRequired = false )]
		public int PaidOrdersCount { get; set; }

		/// <summary>
		/// Количество предчеков выпущенных по промокоду на чейнижы, которые не пришли в ресторан.
		/// </summary>
		[DataMember( IsRequired = false )]
		public int NotRecivedPrechequePromoCodeCount { get; set; }

		/// <summary>
		/// Сумма набранная для получения бонуса. В основном имеет смысл только для кафешек.
		/// </summary>
		[DataMember( IsRequired = false )]
		public decimal SumForBonus { get; set; }

		/// <summary>
		/// Размер очереди ожидающих отправки запросов.
		/// </summary>
		[DataMember( IsRequired = false )]
		public int QueueSize { get; set; }


		/// <summary>
		/// ГК или нет. Важно для кафеек. Для ГК режим не важен. Для обычных кафе каждый раз при открытии смен.
		/// А флаг выставлет или снимает по значению TransitBonus.ExecutionMode.
		/// </summary>
		[DataMember( IsRequired = false )]
		public bool IsMainCash { get; set; }

		/// <summary>
		/// Имя компьютера
		/// </summary>
		[DataMember( IsRequired = false )]
		public String ComputerName { get; set; }

		/// <summary>
		/// CRM Id организации для мультиорганизационек
		/// </summary>
		[DataMember( IsRequired = true )]
		public int? CrmOrganizationId { get; set; }
	}
}
