using Brarovo.Licensing.Core.Properties;

namespace Brarovo.Licensing.Core
{
	/// <summary>
	/// Коллекция модулей.
	/// </summary>
	public static class ModuleId
	{
		#region Static

		/// <summary>
		/// Сервер.
		/// </summary>
		public const int Server = 0;

		/// <summary>
		/// Full Edition.
		/// </summary>
		public const int FullEdition = 10;

		/// <summary>
		/// FrontOffice Fast-Food.
		/// </summary>
		public const int FrontOfficeFastFood = 100;

		/// <summary>
		/// FrontOffice Table Service.
		/// </summary>
		public const int FrontOfficeTableService = 101;

		/// <summary>
		/// BackOffice.
		/// </summary>
		public const int BackOffice = 200;

		/// <summary>
		/// Integration.
		/// </summary>
		public const int Integration = 300;

		/// <summary>
		/// Delivery.
		/// </summary>
		public const int Delivery = 400;

		/// <summary>
		/// GasDispenser.
		/// </summary>
		public const int GasDispenser = 500;

		/// <summary>
		/// Petroleum.
		/// </summary>
		public const int Petroleum = 550;

		/// <summary>
		/// Finance.
		/// </summary>
		public const int Finance = 600;

		/// <summary>
		/// Personnel.
		/// </summary>
		public const int Personnel = 700;

		/// <summary>
		/// Kitchen.
		/// </summary>
		public const int Kitchen = 800;

		/// <summary>
		/// VideoSecurity.
		/// </summary>
		public const int VideoSecurity = 900;

		/// <summary>
		/// MobileReport.
		/// </summary>
		public const int MobileReport = 1000;

		/// <summary>
		/// SousChef. BrarovoDesktop.
		/// </summary>
		public const int SousChef = 1200;

		/// <summary>
		/// RMS Chain Connector.
		/// </summary>
		public const int RmsChainConnector = 1300;

		/// <summary>
		/// Колл Центр.
		/// </summary>
		public const int CallCenter = 1400;

		/// <summary>
		/// PBX Колл Центр.
		/// </summary>
		public const int PbxCallCenter = 1500;

		/// <summary>
		/// PBX Кассир.
		/// </summary>
		public const int PbxFront = 1501;

		/// <summary>
		/// CheckOut.
		/// </summary>
		public const int CheckOut = 1600;

		/// <summary>
		/// Logistics.
		/// </summary>
		public const int Logistics = 1700;

		/// <summary>
		/// ShelfManager.
		/// </summary>
		public const int ShelfManager = 1800;

		/// <summary>
		/// RestApi.
		/// </summary>
		public const int RestApi = 2000;

		/// <summary>
		/// ApiEmployees.
		/// </summary>
		public const int ApiEmployees = 2100;

		/// <summary>
		/// ApiEvents.
		/// </summary>
		public const int ApiEvents = 2200;

		/// <summary>
		/// DeliveryMobile.
		/// </summary>
		public const int DeliveryMobile = 2300;

		/// <summary>
		/// ChainOperation.
		/// </summary>
		public const int ChainOperation = 9001;

		/// <summary>
		/// DeveloperLicense.
		/// </summary>
		public const int DeveloperLicense = 21009107;

		/// <summary>
		/// MidaRexFront.
		/// </summary>
		public const int MidaRexFront = 21011218;

		/// <summary>
		/// MidaRexCallCenter.
		/// </summary>
		public const int MidaRexCallCenter = 21011219;

		/// <summary>
		 /// EgaisUtmSupport.
		 /// </summary>
		public const int EgaisUtmSupport = 21013307;

		/// <summary>
		/// DeliveryMap
		/// </summary>
		public const int DeliveryCouriersMap = 29006004;

		/// <summary>
		/// Имя модуля.
		/// </summary>
		/// <param name="moduleId">Идентфикатор модуля.</param>
		/// <returns>Имя модуля.</returns>
		// ReSharper disable once CyclomaticComplexity
		public static string GetName(int moduleId)
		{
			if (moduleId == ModuleId.Server)
				return Resources.ModuleServer;
			if (moduleId == ModuleId.FrontOfficeFastFood)
				return Resources.ModuleFrontOfficeFastFood;
			if (moduleId == ModuleId.FrontOfficeTableService)
				return Resources.ModuleFrontOfficeTableService;
			if (moduleId == ModuleId.BackOffice)
				return Resources.ModuleBackOffice;
			if (moduleId == ModuleId.Integration)
				return Resources.ModuleIntegration;
			if (moduleId == ModuleId.Delivery)
				return Resources.ModuleDelivery;
			if (moduleId == ModuleId.GasDispenser)
				return Resources.ModuleGasDispenser;
			if (moduleId == ModuleId.Petroleum)
				return Resources.ModulePetroleum;
			if (moduleId == ModuleId.Finance)
				return Resources.ModuleFinance;
			if (moduleId == ModuleId.Personnel)
				return Resources.ModulePersonnel;
			if (moduleId == ModuleId.Kitchen)
				return Resources.ModuleKitchen;
			if (moduleId == ModuleId.VideoSecurity)
				return Resources.ModuleVideoSecurity;
			if (moduleId == ModuleId.MobileReport)
				return Resources.ModuleMobileReport;
			if (moduleId == ModuleId.SousChef)
				return Resources.ModuleSousChef;
			if (moduleId == ModuleId.RmsChainConnector)
				return Resources.ModuleRmsChainConnector;
			if (moduleId == ModuleId.CallCenter)
				return Resources.ModuleCallCenter;
			if (moduleId == ModuleId.PbxCallCenter)
				return Resources.ModulePbxCallCenter;
			if (moduleId == ModuleId.PbxFront)
				return Resources.ModulePbxFront;
			if (moduleId == ModuleId.CheckOut)
				return Resources.ModuleCheckOut;
			if (moduleId == ModuleId.Logistics)
				return Resources.ModuleLogistics;
			if (moduleId == ModuleId.ShelfManager)
				return Resources.ModuleShelfManager;
			if (moduleId == ModuleId.RestApi)
				return Resources.ModuleRestApi;
			if (moduleId == ModuleId.ApiEmployees)
				return Resources.ModuleApiEmployees;
			if (moduleId == ModuleId.ApiEvents)
				return Resources.ModuleApiEvents;
			if (moduleId == ModuleId.DeliveryMobile)
				return Resources.ModuleDeliveryMobile;
			if (moduleId == ModuleId.ChainOperation)
				return Resources.ModuleChainOperation;
			if (moduleId == ModuleId.DeveloperLicense)
				return Resources.ModuleDeveloperLicense;
			if (moduleId == ModuleId.MidaRexFront)
				return Resources.ModuleMidaRexFront;
			if (moduleId == ModuleId.MidaRexCallCenter)
				return Resources.ModuleMidaRexCallCenter;
			if (moduleId == ModuleId.EgaisUtmSupport)
				return Resources.ModuleEgaisUtmSupport;
			if (moduleId == ModuleId.DeliveryCouriersMap)
				return Resources.ModuleDeliveryCouriersMap;

			return Resources.ModuleUnknown;
		}

		#endregion
	}
}
