/*
 * Navigation item whose visibility combines a show mode, an optional visibility callback and a
 * list of permissions, any one of which suffices.
 */
using System;
using Brarovo.BackApi.Core;
using Brarovo.UI.Common.UserAndPermission;

namespace Brarovo.Framework.Plugin
{
    /// <summary>
    /// Элемент навигационной панели, видимый только пользователю с любым из прав <see cref="Permissions"/>
    /// </summary>
    public class MenuPermItem : MenuItem
    {
        public enum ItemShowMode
        {
            Default,
            Hidden
        }

        public Permission[] Permissions { get; private set; }

        public Func<bool> Visible { get; private set; }

        public ItemShowMode ShowMode { get; private set; }

        public MenuPermItem(ITabPage tabPage, Permission[] permissions = null, Func<bool> visible = null,
                            ItemShowMode showMode = ItemShowMode.Default, string qualifyingId = null)
            : base(tabPage, qualifyingId)
        {
            Permissions = permissions;
            Visible = visible;
            ShowMode = showMode;
        }

        /// <summary>Показывать ли элемент пользователю с данными правами</summary>
        public bool IsShownFor(Func<Permission, bool> userHasPermission)
        {
            // Hidden mode or a false Visible result wins before permissions are checked, and the
            // callback runs again on every call.
            if (ShowMode == ItemShowMode.Hidden || (Visible != null && !Visible()))
            {
                return false;
            }
            // A null or empty list shows the item to everyone; otherwise one granted permission is
            // enough, e.g. {A, B} with only B granted returns true.
            return Permissions == null || Permissions.Length == 0 || Array.Exists(Permissions, p => userHasPermission(p));
        }
    }
}
