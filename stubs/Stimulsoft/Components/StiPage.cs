// Stand-in for Stimulsoft.Report.Components.StiPage and StiPagesCollection (Stimulsoft Reports.Net, not served):
// a template page with its name and paper size.
using System.Collections;
using System.Collections.Generic;
using System.Drawing.Printing;
using System.Linq;

namespace Stimulsoft.Report.Components
{
    /// <summary>Страница шаблона.</summary>
    public class StiPage
    {
        public string Name { get; set; }

        public PaperKind PaperSize { get; set; }

        /// <summary>Строк текста на построенной странице этого размера.</summary>
        internal int LinesPerPage
        {
            get
            {
                switch (PaperSize)
                {
                    case PaperKind.A5:
                        return 38;
                    case PaperKind.A3:
                        return 82;
                    default:
                        return 56;
                }
            }
        }
    }

    /// <summary>Страницы шаблона.</summary>
    public class StiPagesCollection : CollectionBase
    {
        public StiPage this[int index]
        {
            get { return (StiPage)List[index]; }
        }

        internal void Add(StiPage page)
        {
            List.Add(page);
        }

        internal IEnumerable<StiPage> Pages
        {
            get { return InnerList.Cast<StiPage>(); }
        }
    }
}
