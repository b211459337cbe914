/*
 * Contracts describing a discount campaign as a name, a total discount, an optional bill comment
 * and a list of named operations, each with its own discount and optional comment.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using JetBrains.Annotations;

namespace jalneLio.Service.Contracts.Front.Data.DiscountMarketingCampaign
{
	[DataContract]
	public class DiscountMarketingCampaign
	{
		public DiscountMarketingCampaign([NotNull] string name, [CanBeNull] string billComment)
		{
			// Rejects a null name up front so Name keeps its NotNull mark; an empty string still
			// passes.
			if (name == null) throw new ArgumentNullException("name");
			Name = name;
			BillComment = billComment;
			// Starts empty; TotalDiscount is not computed from the operations and stays 0 until it
			// is set.
			Operations = new List<DiscountMarketingCampaignOperation>();
		}

		[DataMember] [NotNull] public string Name { get; set; }
		[DataMember] public decimal TotalDiscount { get; set; }
		[DataMember] [CanBeNull] public string BillComment { get; set; }
		[DataMember] [NotNull] public IList<DiscountMarketingCampaignOperation> Operations { get; set; }
	}

	[DataContract]
	public class DiscountMarketingCampaignOperation
	{
		public DiscountMarketingCampaignOperation([NotNull] string name, decimal discount, [CanBeNull] string comment)
		{
			// Same null check as the campaign; discount may be any decimal, including zero or a
			// negative value.
			if (name == null) throw new ArgumentNullException("name");
			Name = name;
			Discount = discount;
			Comment = comment;
		}
		[NotNull] [DataMember] public string Name { get; set; }
		[DataMember] public decimal Discount { get; set; }
		[CanBeNull] [DataMember] public string Comment { get; set; }
	}
}
