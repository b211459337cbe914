using System.ComponentModel;
using System.Windows.Forms;

namespace Brarovo.Framework.Data
{
    public static class EntityEventHelper
    {
        /// <summary>
        /// Подписать компонент на изменения сущностей типа T в кэше, пока компонент не освобождён.
        /// Обработчик элемента управления вызывается в его потоке.
        /// </summary>
        public static void SubscribeEntityListener<T>(this Component component, EntityListener<T> listener)
        {
            EntityListener<CachedEntity> handler = (entity, eventType) =>
            {
                if (!(entity is T))
                {
                    return;
                }
                var control = component as Control;
                if (control != null && control.IsHandleCreated && control.InvokeRequired)
                {
                    control.BeginInvoke(listener, entity, eventType);
                }
                else
                {
                    listener((T)(object)entity, eventType);
                }
            };
            EntityManager.INSTANCE.EntityChanged += handler;
            component.Disposed += (sender, args) => EntityManager.INSTANCE.EntityChanged -= handler;
        }
    }
}
