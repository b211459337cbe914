/*
 * Declares a WCF contract with a fire-and-forget ping and a request-reply echo, plus an enum of
 * organization diagnostics kinds.
 */
using System.ServiceModel;

namespace jalneLio.Service.Contracts.Front
{
	#region Balancer

	/// <summary>
	/// Тип диагностики относящейся к организации
	/// </summary>
	public enum OrganizationDiagnosticsType
	{
		/// <summary>
		/// Values start at 1, so the default value 0 matches no named member.
		/// </summary>
		Replication = 1,
		Order = 2,
		Checkin = 3
	}

	[ServiceContract(SessionMode = SessionMode.NotAllowed)]
    [BalancerGenerationOptions(GeneratePartial = true)]
	public interface IPingService
	{
        /// <summary>
        /// One-way means the caller gets no reply or fault back.
        /// </summary>
        [OperationContract(AsyncPattern = false, IsOneWay = true)]
        [TransactionFlow(TransactionFlowOption.NotAllowed)]
        [BalancerGenerationOptions(GenerateEmpty = true)]
	    void Ping();

        [OperationContract(AsyncPattern = false)]
        [TransactionFlow(TransactionFlowOption.NotAllowed)]
        [BalancerGenerationOptions(IgnoreOnGeneration = true)]
        string Echo(string msg);
	}
	#endregion
}
