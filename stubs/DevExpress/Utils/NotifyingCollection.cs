// Stand-in for DevExpress (not served): the common base of the stand-in's item collections, telling its owner control
// that the items changed so that it shows them again.
using System;
using System.Collections;

namespace DevExpress.Utils
{
    public abstract class NotifyingCollection : CollectionBase
    {
        internal event EventHandler Changed;

        internal void AddItem(object item)
        {
            List.Add(item);
        }

        protected override void OnInsertComplete(int index, object value) { RaiseChanged(); }
        protected override void OnRemoveComplete(int index, object value) { RaiseChanged(); }
        protected override void OnSetComplete(int index, object oldValue, object newValue) { RaiseChanged(); }
        protected override void OnClearComplete() { RaiseChanged(); }

        internal void RaiseChanged()
        {
            var handler = Changed;
            if (handler != null) handler(this, EventArgs.Empty);
        }
    }
}
