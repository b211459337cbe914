using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Brarovo.Framework.Rpc;

namespace Brarovo.Data
{
    public interface IDeliveryCourierLocationService
    {
        /// <summary>
        /// получить информацию, что текущий пользователь - "demo_courier"  (чтобы на клиенте отобразить пункт меню)
        /// </summary>
        IServiceMethodCall<DeliveryCourierDemoInfo> GetCouriersDemoInfo();

        /// <summary>
        /// получить информацию, что текущий пользователь - "demo_courier" (чтобы на клиенте отобразить пункт меню)
        /// </summary>
        void GetCouriersDemoInfo(AsyncErrorHandler errorHandler, Action<DeliveryCourierDemoInfo> resultHandler);

        /// <summary>
        /// получить информацию, что текущий пользователь - "demo_courier" (чтобы на клиенте отобразить пункт меню)
        /// </summary>
        Task<DeliveryCourierDemoInfo> GetCouriersDemoInfo(object asyncState);

        /// <summary>
        /// загрузить одним пакетом координаты курьеров; число ключей и длина] словаря должны быть равны; значение соответствует переданному ключу
        /// </summary>
        IServiceMethodCall<List<DeliveryCourierLocationsPackage>> LoadAllOnlineCourierLocations(Dictionary<string, bool> courier);

        /// <summary>
        /// загрузить одним пакетом координаты курьеров; число ключей и длина] словаря должны быть равны; значение соответствует переданному ключу
        /// </summary>
        void LoadAllOnlineCourierLocations(Dictionary<string, bool> courier, AsyncErrorHandler errorHandler, Action<List<DeliveryCourierLocationsPackage>> resultHandler);

        /// <summary>
        /// загрузить одним пакетом координаты курьеров; число ключей и длина] словаря должны быть равны; значение соответствует переданному ключу
        /// </summary>
        Task<List<DeliveryCourierLocationsPackage>> LoadAllOnlineCourierLocations(Dictionary<string, bool> courier, object asyncState);

        /// <summary>
        /// загрузить историю перемещений конкретного курьера выбранной датой (или сегодняшние)
        /// </summary>
        IServiceMethodCall<List<DeliveryCourierLocation>> LoadCourierLocationsDaily(User courier, DateTime? date);

        /// <summary>
        /// загрузить историю перемещений конкретного курьера выбранной датой (или сегодняшние)
        /// </summary>
        void LoadCourierLocationsDaily(User courier, DateTime? date, AsyncErrorHandler errorHandler, Action<List<DeliveryCourierLocation>> resultHandler);

        /// <summary>
        /// загрузить историю перемещений конкретного курьера выбранной датой (или сегодняшние)
        /// </summary>
        Task<List<DeliveryCourierLocation>> LoadCourierLocationsDaily(User courier, DateTime? date, object asyncState);
    }
}
