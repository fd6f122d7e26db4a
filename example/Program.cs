// Does the Front host's part for PrecheckPrintPlugin: sets the plug-in API's services from the in-memory host,
// creates the plug-in, presses its button on one order and disposes the plug-in.
using System;
using System.Collections.Generic;
using System.IO;
using Brarovo.Front.Api;
using Brarovo.Front.Api.Data.Orders;
using Brarovo.Front.Api.InMemory;

// Uses the first argument or else the current directory, made absolute. CreateDirectory does
// nothing if the folder already exists.
var configsFolder = Path.GetFullPath(args.Length > 0 ? args[0] : ".");
Directory.CreateDirectory(configsFolder);
var operations = new OperationService(Console.Out);
PluginContext.Log = new TextLog(Console.Out);
PluginContext.Integration = new IntegrationService(configsFolder);
PluginContext.Operations = operations;

var plugin = new Brarovo.Front.Api.PrecheckPrintPlugin.PrecheckPrintPlugin();

var soup = new OrderProductItem { Product = new Product { Name = "Soup" }, Amount = 2, ResultSum = 9.00m };
var tea = new OrderProductItem { Product = new Product { Name = "Tea" }, Amount = 1, ResultSum = 2.50m };
// FullSum 11.50 is 9.00 + 2.50, and ResultSum 10.60 is 11.50 − 0.90, with the discount tied to
// soup through soup.Id.
var order = new Order
{
    TabName = "Table 5",
    OpenTime = new DateTime(2026, 12, 11, 12, 30, 0),
    Waiter = new User { Name = "Anna" },
    Items = new IOrderItem[] { soup, tea },
    AppliedDiscounts = new[]
    {
        new AppliedDiscount
        {
            Discount = new Discount { DiscountType = new DiscountType { Name = "Lunch 10%" } },
            DiscountSum = 0.90m,
            DiscountSumByOrderItemId = new Dictionary<Guid, decimal> { [soup.Id] = 0.90m },
        },
    },
    FullSum = 11.50m,
    ResultSum = 10.60m,
};
var button = operations.OrderEditScreenButtons[0];
Console.WriteLine($"Pressing \"{button.Caption}\" on {order.TabName}");
// Runs the plug-in's callback with this order and the operation service. The bill is printed to
// Console.Out.
button.Press(order);

plugin.Dispose();
