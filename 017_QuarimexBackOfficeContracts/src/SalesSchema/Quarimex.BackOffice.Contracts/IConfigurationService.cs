/*
 * Defines the WCF service through which a restaurant system checks its settings, obtains generated
 * credentials and fetches marketing campaigns. Sessions and incoming transactions are allowed but
 * not required. Overloads that share a C# name carry distinct operation names, and the obsolete
 * ones keep older callers working while CrmId-based requests form the current path.
 */
namespace Quarimex.BackOffice.Contracts
{
	using JetBrains.Annotations;
	using Quarimex.BackOffice.Contracts.Data;
	using System.ServiceModel;
	using System;

	[ ServiceContract( SessionMode = SessionMode.Allowed ) ]
	public interface IConfigurationService
	{
		[Obsolete("Compatibility with RMS 4.3.X")]
		[ OperationContract ]
		[ TransactionFlow( TransactionFlowOption.Allowed ) ]
		void CheckSettings();

		/// <summary>
		/// WCF rejects two operations with the same name, so this overload is exposed as
		/// CheckSettingWithCredentials.
		/// </summary>
		[Obsolete("Compatibility with RMS 4.4.X and 5.0")]
		[ OperationContract( Name = "CheckSettingWithCredentials" ) ]
		[ TransactionFlow( TransactionFlowOption.Allowed ) ]
		void CheckSettings( [ NotNull ] RestaurateurLoginInfo restaurateurLoginInfo );

		[Obsolete("Compatibility with RMS 5.1 and 5.2 before RMS-43668")]
		[ OperationContract( Name = "CheckSettingsWithCrmId" ) ]
		[ TransactionFlow( TransactionFlowOption.Allowed ) ]
		MidaRex1GeneratedCredentials CheckSettings( [ NotNull ] MidaRex1CredentialsRequest credentialsRequest );


		[ OperationContract ]
		[ TransactionFlow( TransactionFlowOption.Allowed ) ]
		MidaRex1GeneratedCredentials Reconnect( [ NotNull ] MidaRex1CredentialsRequest credentialsRequest );

		[Obsolete("Compatibility with RMS 4.4.X and 5.0")]
		[ OperationContract ]
		[ TransactionFlow( TransactionFlowOption.Allowed ) ]
		[ NotNull ]
		MarketingCampaign[] GetMarketingCampaigns( [ NotNull ] RestaurateurLoginInfo restaurateurLoginInfo );

		/// <summary>
		/// Returns campaigns grouped by organization, where the older overload returns a flat
		/// array.
		/// </summary>
		[ OperationContract( Name = "GetMarketingCampaignsWithCrmId" ) ]
		[ TransactionFlow( TransactionFlowOption.Allowed ) ]
		[ NotNull ]
		MarketingCampaignsResponse GetMarketingCampaigns( [ NotNull ] MidaRex1CredentialsRequest credentialsRequest );
	}
}
