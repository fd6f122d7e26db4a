// Stand-in for the Brarovo Front host: a small in-memory host that implements the stand-in API, for the example and the tests.
using System;
using System.Collections.Generic;
using System.IO;
using Brarovo.Front.Api.Data.Orders;
using Brarovo.Front.Api.Data.Print;

namespace Brarovo.Front.Api.InMemory
{
    public sealed class TextLog : ILog
    {
        private readonly TextWriter output;

        public TextLog(TextWriter output)
        {
            this.output = output;
        }

        public void Info(string message) => output.WriteLine("INFO " + message);

        public void InfoFormat(string format, params object[] args) => Info(string.Format(format, args));

        public void Error(string message, Exception exception) => output.WriteLine("ERROR " + message + " " + exception.Message);
    }

    public sealed class IntegrationService : IIntegrationService
    {
        private readonly string configsDirectoryPath;

        public IntegrationService(string configsDirectoryPath)
        {
            this.configsDirectoryPath = configsDirectoryPath;
        }

        public string GetConfigsDirectoryPath() => configsDirectoryPath;
    }

    public sealed class OperationService : IOperationService
    {
        private readonly Printer billPrinter;

        public OperationService(TextWriter billPrinterOutput)
        {
            billPrinter = new Printer { Output = billPrinterOutput };
        }

        // The buttons on the order edit screen, each until its IDisposable is disposed.
        public List<Button> OrderEditScreenButtons { get; } = new List<Button>();

        public IDisposable AddButtonToOrderEditScreen(string caption, Action<(IOrder order, IOperationService operations)> callback)
        {
            var button = new Button(caption, order => callback((order, this)), b => OrderEditScreenButtons.Remove(b));
            OrderEditScreenButtons.Add(button);
            return button;
        }

        public Printer TryGetBillPrinter() => billPrinter;

        public void Print(Printer printer, Document document, bool flag) => printer.Output.WriteLine(document.Markup);
    }

    public sealed class Button : IDisposable
    {
        private readonly Action<IOrder> press;
        private readonly Action<Button> remove;

        internal Button(string caption, Action<IOrder> press, Action<Button> remove)
        {
            Caption = caption;
            this.press = press;
            this.remove = remove;
        }

        public string Caption { get; }

        public void Press(IOrder order) => press(order);

        public void Dispose() => remove(this);
    }

    public sealed class Order : IOrder
    {
        public string TabName { get; set; }
        public DateTime OpenTime { get; set; }
        public User Waiter { get; set; }
        public IEnumerable<IOrderItem> Items { get; set; }
        public IEnumerable<AppliedDiscount> AppliedDiscounts { get; set; }
        public decimal FullSum { get; set; }
        public decimal ResultSum { get; set; }
    }

    public sealed class OrderProductItem : IOrderProductItem
    {
        public Guid Id { get; set; } = Guid.NewGuid();
        public Product Product { get; set; }
        public decimal Amount { get; set; }
        public decimal ResultSum { get; set; }
    }
}
