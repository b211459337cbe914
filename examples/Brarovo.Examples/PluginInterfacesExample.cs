using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Brarovo.BackApi.Core.Plugin;
using Brarovo.Framework.Common;
using Brarovo.PluginInterfaces.BrdCustomers;
using Brarovo.PluginInterfaces.MenuItem;
using Brarovo.PluginInterfaces.PluginsAction;
using Brarovo.PluginInterfaces.PrintTemplate;
using DevExpress.XtraBars;

namespace Brarovo.Examples
{
    /// <summary>
    /// Точки расширения для плагинов BackOffice (020): <c>PluginInterfaces CUSTOMER INVOICE_NUMBER [PRODUCT:AMOUNT:PRICE ...]</c>.
    /// Плагин реализует <see cref="IBrdCustomersDeliveryExtender"/> (действие в меню списка клиентов доставки) и
    /// <see cref="IPrintTemplateActionsExtender"/> (пункт меню диспетчера шаблонов печати для расходной накладной).
    /// Хост делает свою часть: пункт меню действия строится один раз, а нажатие отдаёт плагину выделенного клиента CUSTOMER;
    /// пункт расходной накладной выполняется через <see cref="BarItemExtender.ExecuteAction"/> с четырьмя аргументами
    /// (окно, ключ, реквизиты накладной INVOICE_NUMBER для CUSTOMER, строки PRODUCT:AMOUNT:PRICE) и с тремя, от которых он отказывается.
    /// Плагин печатает то, что получил.
    /// </summary>
    public static class PluginInterfacesExample
    {
        public static int Run(string[] args)
        {
            if (args.Length < 2)
            {
                Console.Error.WriteLine("usage: PluginInterfaces CUSTOMER INVOICE_NUMBER [PRODUCT:AMOUNT:PRICE ...]");
                return 2;
            }
            var plugin = new ExamplePlugin();
            // как BackOffice: адаптера для такого плагина нет, но SetAdapter вызывается в любом случае
            plugin.SetAdapter(null);

            // Список клиентов доставки: пункт меню плагина берёт данные у выделения в момент нажатия
            string selectedCustomer = null;
            var menuItem = plugin.GetDeliveryAction().CreateItem(() => selectedCustomer);
            selectedCustomer = args[0];
            Console.WriteLine("host: customer '{0}' selected, clicking '{1}'", selectedCustomer, menuItem.Text);
            menuItem.PerformClick();

            // Диспетчер шаблонов печати: пункты плагина для расходной накладной
            var properties = new OutgoingInvoicePropertiesExtender(args[1], DateTime.Today, "", "", "", "", args[0], "");
            var items = args.Skip(2).Select((line, i) => ParseItem(i + 1, line)).ToList();
            var key = Guid.NewGuid();
            foreach (var barItem in plugin.GetActions(PrintTemplateContentType.OutgoingInvoice).OfType<BarItemExtender>())
            {
                Console.WriteLine("host: executing '{0}' with four arguments", barItem.Caption);
                barItem.ExecuteAction(null, key, properties, items);
                Console.WriteLine("host: executing '{0}' with three arguments", barItem.Caption);
                try
                {
                    barItem.ExecuteAction(null, key, properties);
                }
                catch (BrarovoException e)
                {
                    Console.WriteLine("host: refused: {0}", e.Message);
                }
            }
            return 0;
        }

        private static OutgoingInvoiceItemExtender ParseItem(int num, string line)
        {
            var parts = line.Split(':');
            var amount = decimal.Parse(parts[1], CultureInfo.InvariantCulture);
            var price = decimal.Parse(parts[2], CultureInfo.InvariantCulture);
            var cost = amount * price;
            return new OutgoingInvoiceItemExtender(num, "", parts[0], "", "", amount, amount, price, cost, 0, 0, cost, 0, 0, 0, 0);
        }

        /// <summary>Плагин: печатает то, что передал ему хост</summary>
        private class ExamplePlugin : IBrdCustomersDeliveryExtender, IPrintTemplateActionsExtender
        {
            public void SetAdapter(IPluginAdapter adapter)
            {
                Console.WriteLine("plug-in: adapter {0}", adapter == null ? "none" : adapter.GetType().Name);
            }

            public PluginAction GetDeliveryAction()
            {
                return new DeliveryAction();
            }

            public IEnumerable<BarItem> GetActions(PrintTemplateContentType content)
            {
                var item = new PrintTemplateBarItemExtender("Действие плагина для накладной");
                item.OnExecute += (parentControl, key, properties, items) =>
                {
                    var invoice = (OutgoingInvoicePropertiesExtender)properties;
                    var lines = (List<OutgoingInvoiceItemExtender>)items;
                    Console.WriteLine("plug-in: {0} invoice {1} of {2:d} to '{3}' (key {4}, window {5}), {6} item(s):", content,
                        invoice.DocumentNumder, invoice.DocumentDate, invoice.Receiver, key, parentControl ?? "none", lines.Count);
                    foreach (var line in lines)
                    {
                        Console.WriteLine("plug-in:   {0}. {1} {2} x {3} = {4}", line.Num, line.ProductName, line.AmountInUnit, line.Price, line.Cost);
                    }
                    Console.WriteLine("plug-in:   total {0}", lines.Sum(l => l.Cost));
                };
                return new BarItem[] { item };
            }
        }

        private class DeliveryAction : PluginAction
        {
            public override string ActionName
            {
                get { return "Действие плагина для клиента"; }
            }

            public override void ExecuteAction(object data)
            {
                Console.WriteLine("plug-in: '{0}' for customer '{1}'", ActionName, data);
            }
        }
    }
}
