// Stand-in for the Quarimex back-office configuration service behind the contract IConfigurationService (017), a
// server that can't be had. It knows the organizations (CRM ids) it is given and answers Reconnect with newly
// generated credentials for each asked CRM id, or with the contract's ErrorCode when an id is not set or unknown.
// Operations that no caller here uses are not served.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Security.Cryptography;
using System.ServiceModel;
using Quarimex.BackOffice.Contracts;
using Quarimex.BackOffice.Contracts.Data;

namespace ContractServices
{
    /// <summary>
    /// Сервис конфигурации Quarimex в памяти: организации по CRM id и их текущие пароли midaRex.1
    /// </summary>
    [ServiceBehavior(InstanceContextMode = InstanceContextMode.Single, ConcurrencyMode = ConcurrencyMode.Single)]
    public sealed class ConfigurationService : IConfigurationService
    {
        private readonly Dictionary<string, string> passwords;

        /// <param name="crmIds">CRM id организаций, известных серверу</param>
        public ConfigurationService(IEnumerable<string> crmIds)
        {
            passwords = crmIds.ToDictionary(id => id, id => (string)null);
        }

        /// <summary>
        /// Выдает каждой запрошенной организации новый пароль; без CRM id или с неизвестным CRM id - код ошибки
        /// </summary>
        public MidaRex1GeneratedCredentials Reconnect(MidaRex1CredentialsRequest credentialsRequest)
        {
            var infos = credentialsRequest.OrganizationRequestInfos ?? new OrganizationRequestInfo[0];
            if (infos.Length == 0 || infos.Any(i => string.IsNullOrEmpty(i.CrmId)))
            {
                return new MidaRex1GeneratedCredentials(MidaRex1GeneratedCredentials.ErrorCode.CrmIdNotSet, "CRM id is not set");
            }
            var unknown = infos.FirstOrDefault(i => !passwords.ContainsKey(i.CrmId));
            if (unknown != null)
            {
                return new MidaRex1GeneratedCredentials(MidaRex1GeneratedCredentials.ErrorCode.NoOrganizationFoundByCrmId,
                    "No organization found by CRM id " + unknown.CrmId);
            }
            return new MidaRex1GeneratedCredentials(infos.Select(i => new RestaurantCredentials(i.CrmId, passwords[i.CrmId] = NewPassword())).ToArray());
        }

        private static string NewPassword()
        {
            var bytes = new byte[9];
            using (var random = RandomNumberGenerator.Create())
            {
                random.GetBytes(bytes);
            }
            return Convert.ToBase64String(bytes);
        }

        private static Exception NotServed([CallerMemberName] string operation = null)
        {
            return new NotSupportedException(operation + " is not served by the configuration service stand-in");
        }

        public void CheckSettings() => throw NotServed();
        public void CheckSettings(RestaurateurLoginInfo restaurateurLoginInfo) => throw NotServed();
        public MidaRex1GeneratedCredentials CheckSettings(MidaRex1CredentialsRequest credentialsRequest) => throw NotServed();
        public MarketingCampaign[] GetMarketingCampaigns(RestaurateurLoginInfo restaurateurLoginInfo) => throw NotServed();
        public MarketingCampaignsResponse GetMarketingCampaigns(MidaRex1CredentialsRequest credentialsRequest) => throw NotServed();
    }
}
