/*
 * Two obsolete data contracts describe a cheque comment as a list of items, each with text, a size
 * value, an alignment and a URL, all optional on the wire.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using JetBrains.Annotations;

namespace jalneLio.Service.Contracts.Front.Data
{
	[DataContract(Name = "ChequeComment", Namespace = "Brarovo.Card.Presentation.DTO")]
	[Obsolete("From version 3.0.3")]
	public class ChequeComment
	{
		public ChequeComment()
		{
			// Starts with an empty list so Items keeps its NotNull mark for instances built in
			// code; DataContractSerializer skips constructors when it deserializes.
			Items = new List<ChequeCommentItem>();
		}

		[DataMember(IsRequired = true)]
		[NotNull]
		public IList<ChequeCommentItem> Items { get; set; }
	}

	[DataContract(Name = "ChequeCommentItem", Namespace = "Brarovo.Card.Presentation.DTO")]
	[Obsolete("From version 3.0.3")]
	public class ChequeCommentItem
	{
		public ChequeCommentItem()
		{
		}

		/// <summary>
		/// Sets only Text; SizeOfText, Align and Url keep their default values.
		/// </summary>
		public ChequeCommentItem(string text)
		{
			Text = text;
		}

		[DataMember(IsRequired = false)]
		public int SizeOfText { get; set; }
		[DataMember(IsRequired = false)]
		public string Text { get; set; }
		[DataMember(IsRequired = false)]
		public ChequeCommentAlignType Align { get; set; }
		[DataMember(IsRequired = false)]
		public string Url { get; set; }
	}
}
