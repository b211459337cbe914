// Stand-in for DevExpress XtraEditors.Mask (not served): the input mask of a text editor (numeric masks are checked).
namespace DevExpress.XtraEditors.Mask
{
    public enum MaskType
    {
        None,
        Numeric,
        DateTime,
        RegEx
    }

    public class MaskProperties
    {
        public MaskType MaskType { get; set; }
        public string EditMask { get; set; }
        public bool IgnoreMaskBlank { get; set; }
        public bool UseMaskAsDisplayFormat { get; set; }

        internal void Assign(MaskProperties source)
        {
            MaskType = source.MaskType;
            EditMask = source.EditMask;
            IgnoreMaskBlank = source.IgnoreMaskBlank;
            UseMaskAsDisplayFormat = source.UseMaskAsDisplayFormat;
        }
    }
}
