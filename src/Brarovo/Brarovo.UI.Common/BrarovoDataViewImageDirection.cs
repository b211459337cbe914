namespace Brarovo.UI.Common
{
    /// <summary>
    /// С какой стороны списка объектов стоит его строка итога (число отмеченных)
    /// </summary>
    public enum BrarovoDataViewImageDirection
    {
        Top,
        Bottom
    }
}
