/*
 * Checks two plugin menu pieces. A print-template bar item passes exactly four arguments to its
 * OnExecute subscribers and rejects any other count. A plugin action's menu item reads its data
 * through the delegate at click time, not when the item is created.
 */
using System.Collections.Generic;
using System.Linq;
using Brarovo.Framework.Common;
using Brarovo.PluginInterfaces.MenuItem;
using Brarovo.PluginInterfaces.PluginsAction;
using Xunit;

namespace Brarovo.Tests
{
    public class PluginInterfacesTests
    {
        private class RecordingAction : PluginAction
        {
            public readonly List<object> Received = new List<object>();

            public override string ActionName
            {
                get { return "Действие"; }
            }

            public override void ExecuteAction(object data)
            {
                // Keeps each argument so the test can see what the click passed.
                Received.Add(data);
            }
        }

        [Fact]
        public void PrintTemplateItemRaisesOnExecuteWithFourArgumentsAndRefusesThree()
        {
            var item = new PrintTemplateBarItemExtender("Печать");
            var received = new List<object[]>();
            item.OnExecute += (parent, key, properties, items) => received.Add(new[] { parent, key, properties, items });
            BarItemExtender extender = item;

            extender.ExecuteAction("окно", 1, "реквизиты", "строки");
            // A call with three arguments must throw rather than raise OnExecute, so only the
            // four-argument call is recorded.
            Assert.Throws<BrarovoException>(() => extender.ExecuteAction("окно", 1, "реквизиты"));

            Assert.Equal("Печать", extender.Caption);
            Assert.Equal(new object[] { "окно", 1, "реквизиты", "строки" }, received.Single());
        }

        [Fact]
        public void PluginActionItemRunsOnTheDataSelectedAtTheClick()
        {
            var action = new RecordingAction();
            var selected = "первый";
            // The delegate is kept, not its result; changing the variable before the click changes
            // the data the action receives.
            var item = action.CreateItem(() => selected);
            selected = "второй";

            item.PerformClick();

            Assert.Equal("Действие", item.Text);
            Assert.Equal(new object[] { "второй" }, action.Received);
        }
    }
}
