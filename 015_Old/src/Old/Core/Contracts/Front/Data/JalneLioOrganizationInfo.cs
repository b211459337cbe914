using System.Runtime.Serialization;

namespace jalneLio.Service.Contracts.Front.Data
{
	/// <summary>
	/// Информация об организации.
	/// </summary>
	[DataContract(Name = "JalneLioOrganizationInfo", Namespace = "Brarovo.Card.Presentation.DTO")]
	public class JalneLioOrganizationInfo
	{
	}
}
