// Stand-in for the Brarovo Front host's plug-in API, written from what PrecheckPrintPlugin calls; not the real API.
using System;
using System.Collections.Generic;
using System.Xml.Linq;
using Brarovo.Front.Api.Data.Orders;
using Brarovo.Front.Api.Data.Print;

namespace Brarovo.Front.Api
{
    public interface IFrontPlugin : IDisposable
    {
    }

    public static class PluginContext
    {
        public static ILog Log { get; set; }
        public static IIntegrationService Integration { get; set; }
        public static IOperationService Operations { get; set; }
    }

    public interface ILog
    {
        void Info(string message);
        void InfoFormat(string format, params object[] args);
        void Error(string message, Exception exception);
    }

    public interface IIntegrationService
    {
        string GetConfigsDirectoryPath();
    }

    public interface IOperationService
    {
        IDisposable AddButtonToOrderEditScreen(string caption, Action<(IOrder order, IOperationService operations)> callback);
        Printer TryGetBillPrinter();
        // The plug-in passes false; the stand-in does not use the flag.
        void Print(Printer printer, Document document, bool flag);
    }

    public class Printer
    {
        public System.IO.TextWriter Output { get; set; }
    }
}

namespace Brarovo.Front.Api.Attributes
{
    // Declares the licence module that the real host checks; the stand-in checks nothing.
    [AttributeUsage(AttributeTargets.Class)]
    public sealed class PluginLicenseModuleIdAttribute : Attribute
    {
        public PluginLicenseModuleIdAttribute(int moduleId)
        {
            ModuleId = moduleId;
        }

        public int ModuleId { get; }
    }
}

namespace Brarovo.Front.Api.Data.Print
{
    public class Document
    {
        public XElement Markup { get; set; }
    }
}

namespace Brarovo.Front.Api.Data.Orders
{
    public interface IOrder
    {
        string TabName { get; }
        DateTime OpenTime { get; }
        User Waiter { get; }
        IEnumerable<IOrderItem> Items { get; }
        IEnumerable<AppliedDiscount> AppliedDiscounts { get; }
        decimal FullSum { get; }
        decimal ResultSum { get; }
    }

    public interface IOrderItem
    {
        Guid Id { get; }
    }

    public interface IOrderProductItem : IOrderItem
    {
        Product Product { get; }
        decimal Amount { get; }
        decimal ResultSum { get; }
    }

    public class User
    {
        public string Name { get; set; }
    }

    public class Product
    {
        public string Name { get; set; }
    }

    public class AppliedDiscount
    {
        public Discount Discount { get; set; }
        public decimal DiscountSum { get; set; }
        public IDictionary<Guid, decimal> DiscountSumByOrderItemId { get; set; } = new Dictionary<Guid, decimal>();
    }

    public class Discount
    {
        public DiscountType DiscountType { get; set; }
    }

    public class DiscountType
    {
        public string Name { get; set; }
    }
}
