using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Brarovo.BackApi.Core;
using Brarovo.BackApi.Core.Plugin;
using Brarovo.BackOffice;
using Brarovo.Framework.Common;
using Brarovo.Plugin.AlcoholDeclaration;
using Brarovo.PluginAdapter.AlcoholDeclaration;
using Brarovo.PluginInterfaces.BrdCustomers;
using Brarovo.PluginInterfaces.MenuItem;
using Brarovo.PluginInterfaces.PluginsAction;
using Brarovo.UI.Common.UserAndPermission;
using Xunit;
using NavMenuItem = Brarovo.BackApi.Core.MenuItem;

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
            Assert.Throws<BrarovoException>(() => extender.ExecuteAction("окно", 1, "реквизиты"));

            Assert.Equal("Печать", extender.Caption);
            Assert.Equal(new object[] { "окно", 1, "реквизиты", "строки" }, received.Single());
        }

        [Fact]
        public void PluginActionItemAndButtonRunOnTheDataSelectedAtTheClick()
        {
            var action = new RecordingAction();
            var selected = "первый";
            var item = action.CreateItem(() => selected);
            var button = action.CreateButton(new Size(120, 30), () => selected);
            selected = "второй";

            item.PerformClick();
            using (var form = new Form())
            {
                form.Controls.Add(button);
                form.Show();
                button.PerformClick();
            }

            Assert.Equal("Действие", item.Text);
            Assert.Equal("Действие", button.Text);
            Assert.Equal(new Size(120, 30), button.Size);
            Assert.Equal(new object[] { "второй", "второй" }, action.Received);
        }
    }
}
