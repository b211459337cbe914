using System.Drawing;
using Brarovo.BackApi.Core;

namespace Brarovo.Framework.Plugin
{
    /// <summary>
    /// Группа навигационной панели, элементы которой видны по правам пользователя
    /// </summary>
    public class MenuPermGroup : MenuGroup
    {
        public MenuPermGroup(string groupName, BaseMenuItem[] menuItems, string groupId)
            : base(groupName, menuItems, groupId)
        {
        }

        public MenuPermGroup(string groupName, BaseMenuItem[] menuItems, Image icon)
            : base(groupName, menuItems, groupName)
        {
            Icon = icon;
        }
    }
}
