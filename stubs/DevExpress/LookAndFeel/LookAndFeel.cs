// Stand-in for DevExpress LookAndFeel (not served): the style a control is asked to be drawn in.
namespace DevExpress.LookAndFeel
{
    public enum LookAndFeelStyle
    {
        Flat,
        UltraFlat,
        Style3D,
        Office2003,
        Skin
    }

    public class UserLookAndFeel
    {
        public LookAndFeelStyle Style { get; set; }
    }
}
