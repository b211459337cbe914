/*
 * Serializable snapshot of the client's license hash, restrictions-state hash and validity end
 * time, with a one-line text form for logs.
 */
using System;
using System.Runtime.Serialization;

namespace Brarovo.Licensing.Client
{
	[DataContract]
	internal sealed class LicenseServiceClientState
	{
		[DataMember]
		public int LicenseHash { get; set; }

		[DataMember]
		public int RestrictionsStateHash { get; set; }

		[DataMember]
		public DateTime ValidTill { get; set; }

		public override string ToString() => $"LicenseHash={LicenseHash} RestrictionsStateHash={RestrictionsStateHash} VaidTill={ValidTill}";
	}
}
