namespace Brarovo.UI.Common
{
    /// <summary>
    /// Запись, которая может быть помечена удалённой
    /// </summary>
    public interface IDeletable
    {
        bool Deleted { get; }
    }
}
