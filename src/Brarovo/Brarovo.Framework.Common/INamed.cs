namespace Brarovo.Framework.Common
{
    /// <summary>
    /// Объект с названием на языке пользователя
    /// </summary>
    public interface INamed
    {
        string NameLocal { get; }
    }
}
