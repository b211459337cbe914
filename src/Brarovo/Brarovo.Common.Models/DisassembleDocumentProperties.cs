namespace Brarovo.Common.Models
{
    /// <summary>
    /// Шапка акта разбора для печати
    /// </summary>
    public class DisassembleDocumentProperties : AbstractProductAssemblyDocumentProperties
    {
    }
}
