using System.Collections.Generic;
using Brarovo.Framework.Rpc;
using Brarovo.Framework.Rpc.Caller;

namespace Brarovo.Data
{
    /// <summary>
    /// Сервис сервера "setup": настройки сервера, свойства сервера, корректировка затрат, обслуживание базы данных
    /// </summary>
    public class BrarovoSetupService
    {
        private readonly RemoteMethodCaller getSettingsMetaDataCaller;

        private readonly RemoteMethodCaller updateCafeSetupCaller;

        private readonly RemoteMethodCaller getServerPropertyCaller;

        private readonly RemoteMethodCaller setServerPropertyCaller;

        private readonly RemoteMethodCaller setCostCorrectionSettingsCaller;

        private readonly RemoteMethodCaller setDbMaintenanceSettingsCaller;

        internal BrarovoSetupService()
        {
            getSettingsMetaDataCaller = new RemoteMethodCaller("setup", "getSettingsMetaData");
            updateCafeSetupCaller = new RemoteMethodCaller("setup", "updateCafeSetup");
            updateCafeSetupCaller.AddArg("cafeSetup", typeof(CafeSetup));
            getServerPropertyCaller = new RemoteMethodCaller("setup", "getServerProperty");
            getServerPropertyCaller.AddArg("name", typeof(string));
            setServerPropertyCaller = new RemoteMethodCaller("setup", "setServerProperty");
            setServerPropertyCaller.AddArg("name", typeof(string));
            setServerPropertyCaller.AddArg("value", typeof(string));
            setServerPropertyCaller.AddArg("persistent", typeof(bool));
            setServerPropertyCaller.AddArg("applyNow", typeof(bool));
            setCostCorrectionSettingsCaller = new RemoteMethodCaller("setup", "setCostCorrectionSettings");
            setCostCorrectionSettingsCaller.AddArg("distributeCostCorrections", typeof(bool));
            setCostCorrectionSettingsCaller.AddArg("costCorrectionCron", typeof(string));
            setDbMaintenanceSettingsCaller = new RemoteMethodCaller("setup", "setDbMaintenanceSettings");
            setDbMaintenanceSettingsCaller.AddArg("days", typeof(HashSet<WeekDays>));
            setDbMaintenanceSettingsCaller.AddArg("startHour", typeof(int));
        }

        /// <summary>
        /// Описания настроек сервера (их значения - в <see cref="CafeSetup.Settings"/>)
        /// </summary>
        public IServiceMethodCall<List<SettingsItem>> GetSettingsMetaData()
        {
            return getSettingsMetaDataCaller.CreateCall<List<SettingsItem>>();
        }

        /// <summary>
        /// Сохранить настройки предприятия
        /// </summary>
        public IServiceMethodCall<CafeSetup> UpdateCafeSetup(CafeSetup cafeSetup)
        {
            return updateCafeSetupCaller.CreateCall<CafeSetup>(cafeSetup);
        }

        /// <summary>
        /// Значение свойства сервера (null - свойство не задано)
        /// </summary>
        public IServiceMethodCall<string> GetServerProperty(string name)
        {
            return getServerPropertyCaller.CreateCall<string>(name);
        }

        /// <summary>
        /// Задать свойство сервера: persistent - сохранить в конфигурации сервера, applyNow - применить сразу
        /// </summary>
        public IServiceMethodCall<object> SetServerProperty(string name, string value, bool persistent, bool applyNow)
        {
            return setServerPropertyCaller.CreateCall<object>(name, value, persistent, applyNow);
        }

        /// <summary>
        /// Задать корректировку затрат: распределять ли и по какому расписанию (пусто - сразу)
        /// </summary>
        public IServiceMethodCall<object> SetCostCorrectionSettings(bool distributeCostCorrections, string costCorrectionCron)
        {
            return setCostCorrectionSettingsCaller.CreateCall<object>(distributeCostCorrections, costCorrectionCron);
        }

        /// <summary>
        /// Задать расписание обслуживания базы данных: дни недели и час начала
        /// </summary>
        public IServiceMethodCall<object> SetDbMaintenanceSettings(HashSet<WeekDays> days, int startHour)
        {
            return setDbMaintenanceSettingsCaller.CreateCall<object>(days, startHour);
        }
    }
}
