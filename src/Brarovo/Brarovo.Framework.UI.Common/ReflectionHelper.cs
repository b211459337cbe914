/*
 * Reads and writes a public property by name on the object's runtime type through reflection. When
 * no property of that name exists, it throws BrarovoException naming the type and property, rather
 * than failing on a null PropertyInfo.
 */
using Brarovo.Framework.Common;

namespace Brarovo.Framework.UI.Common
{
    /// <summary>
    /// Чтение и запись открытых свойств объекта по имени
    /// </summary>
    public static class ReflectionHelper
    {
        public static object GetProperty(object target, string propertyName)
        {
            return FindProperty(target, propertyName).GetValue(target, null);
        }

        public static void SetProperty(object target, string propertyName, object value)
        {
            FindProperty(target, propertyName).SetValue(target, value, null);
        }

        private static System.Reflection.PropertyInfo FindProperty(object target, string propertyName)
        {
            // The lookup uses the runtime type, so properties of a derived class are found. A null
            // target throws here.
            var property = target.GetType().GetProperty(propertyName);
            if (property == null)
            {
                throw new BrarovoException(string.Format("Type {0} has no property {1}", target.GetType().FullName, propertyName));
            }
            return property;
        }
    }
}
