// Stand-in for DevExpress Utils.Drawing (not served): the painted elements of a header that custom-draw code walks.
using System.Collections;
using System.Drawing;

namespace DevExpress.Utils.Drawing
{
    public class ObjectInfoArgs
    {
        public Rectangle Bounds { get; set; }

        /// <summary>Холст, на котором рисуют элемент.</summary>
        internal Graphics Graphics { get; set; }
    }

    /// <summary>Рисует элемент по его <see cref="ObjectInfoArgs"/>: вложенные элементы в их границах.</summary>
    public class ObjectPainter
    {
        public virtual void DrawObject(ObjectInfoArgs e)
        {
            var header = e as HeaderObjectInfoArgs;
            if (header == null) return;
            foreach (DrawElementInfo element in header.InnerElements)
            {
                if (element.ElementPainter == null || element.ElementInfo == null || element.ElementInfo.Bounds.IsEmpty) continue;
                element.ElementInfo.Graphics = e.Graphics;
                element.ElementPainter.DrawObject(element.ElementInfo);
            }
        }
    }

    /// <summary>Рисует значок сортировки (треугольник) в своих границах.</summary>
    public class SortedShapeObjectPainter : ObjectPainter
    {
        public override void DrawObject(ObjectInfoArgs e)
        {
            if (e.Graphics == null || e.Bounds.IsEmpty) return;
            var r = e.Bounds;
            // The same gray upward triangle is filled whatever the sort direction. DevExpress
            // instead draws the glyph for the column's ascending or descending order in the
            // current paint style.
            e.Graphics.FillPolygon(Brushes.Gray, new[]
            {
                new Point(r.Left, r.Bottom), new Point(r.Right, r.Bottom), new Point(r.Left + r.Width / 2, r.Top)
            });
        }
    }

    public class DrawElementInfo
    {
        public DrawElementInfo()
        {
        }

        internal DrawElementInfo(ObjectPainter painter, ObjectInfoArgs info)
        {
            ElementPainter = painter;
            ElementInfo = info;
        }

        public ObjectInfoArgs ElementInfo { get; set; }
        public ObjectPainter ElementPainter { get; set; }
    }

    public class DrawElementInfoCollection : CollectionBase
    {
        internal void Add(DrawElementInfo info)
        {
            List.Add(info);
        }
    }

    public class HeaderObjectInfoArgs : ObjectInfoArgs
    {
        public HeaderObjectInfoArgs()
        {
            InnerElements = new DrawElementInfoCollection();
        }

        public DrawElementInfoCollection InnerElements { get; private set; }
    }
}
