/*
 * Accessor that keeps nothing: Load always returns false with obj set to default, and Save ignores
 * its argument.
 */
namespace Brarovo.Licensing.Client
{
    public sealed class NonCachedLicenseInformationAccessor : ILicenseInformationAccessor
    {
        #region Implementation of ILicenseInformationAccessor

        public bool Load<T>(out T obj)
        {
            obj = default(T);
            return false;
        }

        public void Save<T>(T obj)
        {
        }
        #endregion
    }
}
