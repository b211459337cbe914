using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Brarovo.BackApi.Core;
using Brarovo.BackApi.Core.Plugin;
using Brarovo.Framework.Plugin;
using Brarovo.UI.Common.UserAndPermission;

namespace Brarovo.BackOffice
{
    /// <summary>
    /// Находит плагины и адаптеры, связывает их и собирает группы навигационной панели
    /// </summary>
    public class PluginHost
    {
        public IList<IPlugin> Plugins { get; private set; }

        public IList<IPluginAdapter> Adapters { get; private set; }

        /// <summary>Адаптер, с которым связан плагин (null, если подходящего нет)</summary>
        public IDictionary<IPlugin, IPluginAdapter> Bindings { get; private set; }

        public PluginHost(IEnumerable<IPlugin> plugins, IEnumerable<IPluginAdapter> adapters)
        {
            Plugins = plugins.ToList();
            Adapters = adapters.ToList();
            Bindings = new Dictionary<IPlugin, IPluginAdapter>();
        }

        /// <summary>Все неабстрактные плагины и адаптеры сборки с открытым конструктором без параметров</summary>
        public static PluginHost FromAssembly(Assembly assembly)
        {
            return new PluginHost(CreateAll<IPlugin>(assembly), CreateAll<IPluginAdapter>(assembly));
        }

        private static IEnumerable<T> CreateAll<T>(Assembly assembly)
        {
            return assembly.GetTypes()
                .Where(t => typeof(T).IsAssignableFrom(t) && t.IsClass && !t.IsAbstract && t.GetConstructor(Type.EmptyTypes) != null)
                .Select(t => (T)Activator.CreateInstance(t))
                .ToList();
        }

        /// <summary>
        /// Каждому плагину - первый адаптер, который его поддерживает: SetAdapter, затем Activate. Плагин без адаптера
        /// (например, реализующий лишь интерфейс [BrarovoPluginInterface]) получает SetAdapter(null)
        /// </summary>
        public void Bind()
        {
            foreach (var plugin in Plugins)
            {
                var adapter = Adapters.FirstOrDefault(a => a.IsSupportedPlugin(plugin));
                plugin.SetAdapter(adapter);
                if (adapter == null)
                {
                    continue;
                }
                adapter.Activate(plugin);
                Bindings[plugin] = adapter;
            }
        }

        public void Deactivate()
        {
            foreach (var adapter in Bindings.Values.Distinct())
            {
                adapter.Deactivate();
            }
        }

        /// <summary>
        /// Группы навигации: адаптеров, плагинов и собственных вкладок продукта (каждая читается один раз,
        /// группы с одним именем сливаются); элементы с правами, которых у пользователя нет, скрыты
        /// </summary>
        public IList<MenuGroup> BuildNavigation(IEnumerable<MenuGroup> ownGroups, Func<Permission, bool> userHasPermission)
        {
            var groups = Adapters.OfType<INavBarPluginAdapter>().Where(Bindings.Values.Contains).Select(a => a.MenuGroup)
                .Concat(Plugins.OfType<INavBarPlugin>().Select(p => p.MenuGroup))
                .Concat(ownGroups)
                .Where(g => g != null);
            var merged = new List<MenuGroup>();
            foreach (var group in groups)
            {
                var items = (group.Items ?? new BaseMenuItem[0])
                    .Where(i => !(i is MenuPermItem) || ((MenuPermItem)i).IsShownFor(userHasPermission)).ToArray();
                var same = merged.FirstOrDefault(g => g.Name == group.Name);
                if (same != null)
                {
                    same.Items = same.Items.Concat(items).ToArray();
                }
                else
                {
                    merged.Add(new MenuGroup(group.Name, items, group.Id, group.DefaultStartPageTileItemsColor) { Icon = group.Icon });
                }
            }
            return merged;
        }
    }
}
