using System.Windows.Forms;

namespace Brarovo.Data
{
    /// <summary>
    /// Сохранение изменённых копий сущностей на сервере (кэш обновит событие сервера)
    /// </summary>
    public static class EntityUpdateUtil
    {
        /// <summary>
        /// Сохранить настройки предприятия; false - вызов не выполнен (ошибка показана)
        /// </summary>
        public static bool UpdateCafeSetup(CafeSetup cafeSetup)
        {
            return new AsyncCallHelper(Form.ActiveForm).Call(ServiceClientFactory.BrarovoSetupService.UpdateCafeSetup(cafeSetup));
        }
    }
}
