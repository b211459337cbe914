/*
 * Base ITabPage implementation that stores the tab name and an optional help index, leaving only
 * CreateControl and GetTabPageId for subclasses to supply. The other callbacks default to an empty
 * help id, accept load and close by returning true, and do nothing on focus changes.
 */
using System.Windows.Forms;

namespace Brarovo.BackApi.Core
{
    public abstract class PluginTabPageBase : ITabPage
    {
        protected string tabBaseName = string.Empty;

        protected int? tabHelpIndex = null;

        public abstract UserControl CreateControl();

        public virtual string GetTabPageName()
        {
            return tabBaseName;
        }

        public abstract string GetTabPageId();

        public virtual string GetTabPageHelpId()
        {
            return "";
        }

        public virtual bool LoadData(UserControl control)
        {
            return true;
        }

        public virtual void Focused(UserControl control, bool closing)
        {
        }

        public virtual void LostFocus(UserControl control)
        {
        }

        public virtual bool Closed(UserControl control)
        {
            return true;
        }

        /// <summary>
        /// This overload leaves TabHelpIndex null; GetTabPageName and TabBaseName both return the
        /// name given here unless GetTabPageName is overridden.
        /// </summary>
        protected PluginTabPageBase(string baseTabName)
        {
            this.tabBaseName = baseTabName;
        }


        protected PluginTabPageBase(string tabBaseName, int? tabHelpIndex)
        {
            this.tabBaseName = tabBaseName;
            this.tabHelpIndex = tabHelpIndex;
        }

        public string TabBaseName
        {
            get { return tabBaseName; }
        }

        public int? TabHelpIndex
        {
            get { return tabHelpIndex; }
        }
    }
}
