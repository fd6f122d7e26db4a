/*
 * Covers one plug-in lifetime from start to end. Constructing the plug-in must register exactly
 * one button captioned with the configured label. Pressing the button on a two-item order with one
 * discount must print an XML bill to the fixture's BillPrinter. Disposing the plug-in must remove
 * the button and log that it stopped. The bill is checked through its text lines, its two cell
 * tables and the line that closes it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using Brarovo.Front.Api.Data.Orders;
using Brarovo.Front.Api.InMemory;
using Xunit;

namespace Brarovo.Front.Api.PrecheckPrintPlugin.Tests
{
    public class PrecheckPrintPluginTests : HostFixture
    {
        [Fact]
        public void StartsPrintsThePrecheckOfTheOrderAndStops()
        {
            var plugin = new PrecheckPrintPlugin();
            var button = Assert.Single(Operations.OrderEditScreenButtons);
            Assert.Equal(PrecheckPrintPluginConfig.Instance.PrecheckButtonLabel, button.Caption);

            var soup = new OrderProductItem { Product = new Product { Name = "Soup" }, Amount = 2, ResultSum = 9.00m };
            var tea = new OrderProductItem { Product = new Product { Name = "Tea" }, Amount = 1, ResultSum = 2.50m };
            // FullSum 11.50 is 9.00 + 2.50, and ResultSum 10.60 is 11.50 − 0.90. The whole
            // discount is tied to soup through soup.Id.
            button.Press(new Order
            {
                TabName = "Table 5",
                OpenTime = DateTime.Now,
                Waiter = new User { Name = "Anna" },
                Items = new IOrderItem[] { soup, tea },
                AppliedDiscounts = new[]
                {
                    new AppliedDiscount
                    {
                        Discount = new Discount { DiscountType = new DiscountType { Name = "Lunch" } },
                        DiscountSum = 0.90m,
                        DiscountSumByOrderItemId = new Dictionary<Guid, decimal> { [soup.Id] = 0.90m },
                    },
                },
                FullSum = 11.50m,
                ResultSum = 10.60m,
            });

            // OperationService.Print writes only the document markup, followed by a newline. So
            // the writer holds one XML element, which Parse reads.
            var bill = XElement.Parse(BillPrinter.ToString());
            Assert.Equal("doc", bill.Name);
            // Single means the root must have exactly one child element. The values of that
            // child's children are taken as the bill's lines.
            var lines = bill.Elements().Single().Elements().Select(e => e.Value).ToList();
            Assert.Contains("OrganizationName - RestaurantName", lines);
            Assert.Contains("GUEST BILL", lines);
            Assert.Contains("Tab name: Table 5", lines);
            Assert.Contains("Waiter: Anna", lines);
            Assert.Equal("THANK YOU! PLEASE COME AGAIN!", lines.Last());
            // Each cells element's children are flattened in document order, with no row grouping.
            var tables = bill.Descendants("cells").Select(t => t.Elements().Select(c => c.Value)).ToList();
            // The discount line follows the soup line, indented by four spaces, with its 0.90
            // taken from DiscountSumByOrderItemId. Tea has no entry, so it gets no discount line.
            Assert.Equal(new[] { "Item", "Amount", "Sum", "", "Soup", "2", "9.00", "    Lunch", "", "0.90", "Tea", "1", "2.50", "" }, tables[0]);
            // SubTotal is FullSum, the discount is shown by its type name in quotes with
            // DiscountSum, and TOTAL is ResultSum.
            Assert.Equal(new[] { "SubTotal", "11.50", "Discount: \"Lunch\"", "0.90", "TOTAL", "10.60" }, tables[1]);

            plugin.Dispose();
            Assert.Empty(Operations.OrderEditScreenButtons);
            // EndsWith requires the stop message to be the last thing logged, including the
            // newline that TextLog's WriteLine adds.
            Assert.EndsWith("PrecheckPrintPlugin stopped" + Environment.NewLine, Log.ToString());
        }
    }
}
