namespace Brarovo.UI.Common
{
    /// <summary>
    /// Режим списка объектов: просмотр или изменение (отметки можно менять)
    /// </summary>
    public enum BrarovoDataViewState
    {
        View,
        Edit
    }
}
