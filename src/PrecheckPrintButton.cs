/*
 * Adds a button to the order edit screen that, when pressed, prints a guest bill (precheck) for
 * that order on the bill printer. The constructor registers the button and keeps the registration
 * in a CompositeDisposable, so Dispose removes it. PrintCurrentOrderToCustomer reads every printed
 * text from the config singleton and gathers discount and product cells into flat lists. It nests
 * those lists in printer-markup tables, wraps the result in a Document and passes it to the host's
 * Print call.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reactive.Disposables;
using System.Xml.Linq;
using Brarovo.Front.Api.Data.Orders;
using Brarovo.Front.Api.Data.Print;

namespace Brarovo.Front.Api.PrecheckPrintPlugin
{
    internal sealed class PrecheckPrintButton : IDisposable
    {
        /// <summary>
        /// Holds the button registration so that disposing this object takes the button away.
        /// </summary>
        private readonly CompositeDisposable subscriptions;

        public PrecheckPrintButton()
        {
            subscriptions = new CompositeDisposable();
 
            // Reading Instance here loads the config on first use, so
            // PrecheckPrintPluginConfig.Init must already have run. The callback gets a tuple and
            // uses only Item1, the order being edited.
            subscriptions.Add(PluginContext.Operations.AddButtonToOrderEditScreen(PrecheckPrintPluginConfig.Instance.PrecheckButtonLabel, x=> { PrintCurrentOrderToCustomer(x.Item1);}));
        }

        /// <summary>
        /// Table cells are added flat, and the table's column count splits them into rows. Each row
        /// of the product table needs three consecutive cells and each row of the totals table
        /// needs two, so any added row must keep that count.
        /// </summary>
        public static void PrintCurrentOrderToCustomer(IOrder order)
        {
            PrecheckPrintPluginConfig conf = PrecheckPrintPluginConfig.Instance;
            List<XElement> discounts = new List<XElement>();
            foreach (var appliedDiscount in order.AppliedDiscounts)
            {
                // Two cells per discount fill one row of the two-column totals table: a label with
                // the quoted discount type name, then the discount's total.
                discounts.Add(new XElement("c", conf.DiscountLabel + ": \"" + appliedDiscount.Discount.DiscountType.Name + "\""));
                discounts.Add(new XElement("c", appliedDiscount.DiscountSum));
            }

            List<XElement> products = new List<XElement>();
            // Only IOrderProductItem items are printed; other item types are skipped. Each product
            // adds a name, amount and result-sum row.
            foreach (var orderItem in order.Items.OfType<IOrderProductItem>())
            {
                products.Add(new XElement("c", orderItem.Product.Name));
                products.Add(new XElement("c", orderItem.Amount));
                products.Add(new XElement("c", orderItem.ResultSum));
                // Under each product, every applied discount that has a nonzero share for this
                // item gets an indented row. The row is name, an empty "ct" cell and the sum,
                // which makes three cells. When the item id is absent, TryGetValue leaves sum at
                // zero, so that discount is skipped.
                foreach (var appliedDiscount in order.AppliedDiscounts)
                {
                    appliedDiscount.DiscountSumByOrderItemId.TryGetValue(orderItem.Id, out decimal sum);
                    if (sum != decimal.Zero)
                    {
                        products.Add(new XElement("c", "    " + appliedDiscount.Discount.DiscountType.Name));
                        products.Add(new XElement("ct", ""));
                        products.Add(new XElement("c", sum));
                    }
                }
            }
            // For example, "Org" and "Rest" become "Org - Rest". string.Join treats a null entry
            // as empty, so a missing restaurant name gives "Org - ".
            string orgAndRest = string.Join(" - ", new[] { conf.OrganizationName, conf.RestaurantName });
            // The layout runs top to bottom: header lines, tab, open time and waiter, then the
            // product table with a 40-wide left column. Next comes the totals table with a 50-wide
            // left column: subtotal (FullSum), the discount rows, then the total (ResultSum). The
            // footer comes last.
            var docMarkup = new XElement("center",
                                        new XElement("line"),
                                        new XElement("left", orgAndRest),
                                        new XElement("left", conf.TaxNumber),
                                        new XElement("line"),
                                        new XElement("center", conf.PrecheckHeader),
                                        new XElement("left", conf.TabNameLabel + ": " + order.TabName),
                                        new XElement("left", conf.OpenTimeLabel + ": " + order.OpenTime.ToString()),
                                        new XElement("left", conf.WaiterLabel + ": " + order.Waiter.Name),

                                        new XElement("center",
                                                new XElement("line")),
                                        new XElement("table",
                                            new XElement("columns",
                                                    new XElement("column", new XAttribute("width", 40), new XAttribute("align", "left")),
                                                    new XElement("column", new XAttribute("align", "right")),
                                                    new XElement("column", new XAttribute("align", "right"))),

                                            new XElement("cells",
                                                    new XElement("c", conf.ItemLabel), new XElement("c", conf.AmountLabel), new XElement("c", conf.SumLabel),
                                                    new XElement("c", new XElement("line"), new XAttribute("colspan", 3)),
                                                    products,
                                                    new XElement("c", new XElement("line"), new XAttribute("colspan", 3)))),

                                        new XElement("table",
                                            new XElement("columns",
                                                    new XElement("column", new XAttribute("width", 50), new XAttribute("align", "left")),
                                                    new XElement("column", new XAttribute("align", "right"))),

                                            new XElement("cells",
                                                    new XElement("c", conf.SubTotalLabel), new XElement("c", order.FullSum),
                                                    discounts,
                                                    new XElement("c", conf.TotalLabel), new XElement("c", order.ResultSum))),

                                        new XElement("center", conf.PrecheckFooter));


            // The markup is wrapped in a "doc" root element before it is assigned.
            var doc = new Document();
            doc.Markup = new XElement("doc", docMarkup);
            
            // The result of TryGetBillPrinter goes straight to Print without any check.
            var precheckPrinter = PluginContext.Operations.TryGetBillPrinter();
            PluginContext.Operations.Print(precheckPrinter, doc, false);
        }

        public void Dispose()
        {
            // Disposing the composite disposes the button registration it holds.
            subscriptions?.Dispose();
        }
    }
}
