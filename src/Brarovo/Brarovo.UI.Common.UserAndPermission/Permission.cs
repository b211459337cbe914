/*
 * Defines named BackOffice user permissions as fixed instances; the private constructor allows no
 * others, and ToString returns the name.
 */
namespace Brarovo.UI.Common.UserAndPermission
{
    /// <summary>
    /// Право пользователя BackOffice
    /// </summary>
    public sealed class Permission
    {
        public static readonly Permission CAN_ACCESS_REPORTS = new Permission("CAN_ACCESS_REPORTS");

        public string Name { get; private set; }

        private Permission(string name)
        {
            Name = name;
        }

        public override string ToString()
        {
            return Name;
        }
    }
}
