using System;
using System.Linq;
using System.Runtime.Serialization;

namespace jalneLio.Service.Contracts.Front.Data.PromoActions
{
	[DataContract( Name = "PromoAction", Namespace = "Brarovo.Card.Presentation.DTO" )]
	public class PromoAction : AbstractPromoAction
	{
		[DataMember( IsRequired = true )]
		public int SinglePromotionLifetime{ get; set; }

		[DataMember( IsRequired = true )]
		public decimal BonusPercent { get; set; }

		/// <summary>
		/// Короткое описание блюд, участвующих в акции
		/// </summary>
		[DataMember( IsRequired = false )]
		public string ShortPromoDishesDescription { get; set; }

		/// <summary>
		/// Возвращает названия продуктов акции через запятую
		/// </summary>
		public string ProductNamesString
		{
			get { return String.Join( ", ", Items.Select( p => p.ProductName ).ToArray() ); }
		}
	}

	[DataContract( Name = "PromoActionItem", Namespace = "Brarovo.Card.Presentation.DTO" )]
	public class PromoActionItem
	{
		[DataMember( IsRequired = true )]
		public string ProductCode { get; set; }

		[DataMember( IsRequired = true )]
		public string ProductName { get; set; }

		[DataMember( IsRequired = false )]
		public string PhotoPath{ get; set; }

	}

	[DataContract( Name = "Promotion", Namespace = "Brarovo.Card.Presentation.DTO" )]
	public class Promotion
	{
		/// <summary>
		/// Ключ превращения чека в акцию (keyword)
		/// </summary>
		[DataMember( IsRequired = true )]
		[JetBrains.Annotations.NotNull]
		public string Keyword { get; set; }

		/// <summary>
		/// Вся информация об акции включая ту, которая была на момент активации
		/// </summary>
		[DataMember( IsRequired = true )]
		[JetBrains.Annotations.NotNull]
		public PromoAction PromoAction { get; set; }

		/// <summary>
		/// По сути необходим для показа пользователю на сайте crm (пункты меню 'Мои акции')
		/// </summary>
		[DataMember( IsRequired = true )]
		public DateTime? ExpirationDate { get; set; }

		/// <summary>
		/// Был ли начислаен бонус по этой промоакции
		/// </summary>
		[DataMember( IsRequired = false )]
		public bool IsBonusAdded { get; set; }

		/// <summary>
		/// Количество бонусов, начислненых по этой прмоакции
		/// </summary>
		[DataMember( IsRequired = false )]
		public decimal BonusAddedSum { get; set; }

		[DataMember( IsRequired = false )]
		public decimal CollectedSum { get; set; }
	}
}
