namespace Brarovo.Common.Models
{
    /// <summary>
    /// Шапка акта переработки для печати
    /// </summary>
    public class TransformationDocumentProperties : AbstractProductAssemblyDocumentProperties
    {
    }
}
