/*
 * Defines what a menu is built from: groups holding arrays of items, where each item is an entry,
 * a separator or a sub-group label. A MenuItem carries in Tag a tab page, a delegate or a nested
 * item. At construction it derives an Id from the stack trace, naming the type and member that
 * created it unless a qualifying id is given.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Diagnostics;

namespace Brarovo.BackApi.Core {
    public abstract class BaseMenuItem
    {
    }

    public class MenuGroup
    {
        public string Name { get; set; }

        public BaseMenuItem[] Items { get; set; }

        public Color? DefaultStartPageTileItemsColor { get; set; }

        public string Id { get; set; }

        public Image Icon { get; set; }

        /// <summary>
        /// Основной конструктор
        /// <param name="groupName">Имя группы</param>
        /// <param name="menuItems">Элементы</param>
        /// <param name="groupId">ID группы</param>
        /// <param name="defaultStartPageTileItemsColor">Цвет</param>
        /// </summary>
        public MenuGroup(string groupName, BaseMenuItem[] menuItems,
                         string groupId, Color? defaultStartPageTileItemsColor = null)
        {
            // Only the id is required; name, items and colour may be null, and Icon is not set by
            // this constructor.
            if (groupId == null)
            {
                throw new ArgumentNullException("groupId");
            }
            Name = groupName;
            Items = menuItems;
            Id = groupId;
            DefaultStartPageTileItemsColor = defaultStartPageTileItemsColor;
        }
    }

    public class MenuItem : BaseMenuItem
    {
        public string Name { get; private set; }

        /// <summary>
        /// Holds whichever of an ITabPage, a Delegate or a nested MenuItem the constructor
        /// received.
        /// </summary>
        public object Tag { get; private set; }

        public string Id { get; set; }

        public MenuItem(ITabPage tabPage, string qualifyingId = null)
        {
            Name = tabPage.TabBaseName;
            Tag = tabPage;
            SetId(qualifyingId);
        }
        public MenuItem(string itemName, Delegate action, string qualifyingId = null)
        {
            Name = itemName;
            Tag = action;
            SetId(qualifyingId);
        }
        public MenuItem(string itemName, MenuItem nestedMenuItem, string qualifyingId = null)
        {
            Name = itemName;
            Tag = nestedMenuItem;
            SetId(qualifyingId);
        }


        private void SetId(string qualifyingId = null)
        {
            // Falls back to Name when no stack frames are available or the calling method has no
            // declaring type.
            string id = Name;
            var stackTrace = new StackTrace();
            var frames = stackTrace.GetFrames();

            if (frames != null)
            {
                var menuItemType = typeof(MenuItem);
                // Skips frames of MenuItem and its subclasses, landing on the code that called the
                // constructor; a frame with no declaring type is taken here and then rejected by
                // the null check below.
                var firstNonInheritedFrame = frames.First(frame => !menuItemType.IsAssignableFrom(frame.GetMethod().DeclaringType));
                var mb = firstNonInheritedFrame.GetMethod();
                if (mb.DeclaringType != null)
                {
                    if (string.IsNullOrEmpty(qualifyingId))
                    {
                        // Example: an item built inside a property getter Orders of class
                        // Shop.Menu runs in method get_Orders, giving Id "Shop.Menu Orders"; with
                        // qualifyingId "x" the Id would be "Shop.Menu x".
                        string name = mb.Name;
                        if (mb.IsSpecialName && name.StartsWith("get_"))
                        {
                            name = name.Substring(4);
                        }
                        qualifyingId = name;
                    }
                    id = mb.DeclaringType.FullName + " " + qualifyingId;
                }
            }

            Id = id;
        }
    }

    public class MenuSeparator : BaseMenuItem
    {
    }

    public class MenuSubGroupLabel : BaseMenuItem
    {
        public string Name { get; set; }

        public MenuSubGroupLabel(string labelName)
        {
            Name = labelName;
        }
    }

}
