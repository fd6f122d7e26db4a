/*
 * Holds every text printed on the precheck and the button label, read with XmlSerializer from an
 * XML file in the directory given to Init. Instance loads the file once and caches the result. On
 * any read failure it logs the error and falls back to built-in defaults. Those defaults are
 * written to disk only when no file exists, so a malformed existing file is never overwritten.
 * Init must be called before the first Instance access, since FilePath combines PathToConfigDir
 * with the fixed file name.
 */
using System;
using System.Xml.Serialization;

namespace Brarovo.Front.Api.PrecheckPrintPlugin
{

    [XmlRoot("Config")]
    public sealed class PrecheckPrintPluginConfig
    {
        /// <summary>
        /// Set only by Init; FilePath depends on it being assigned first.
        /// </summary>
        private static string PathToConfigDir;

        private static string FilePath { get => System.IO.Path.GetFullPath(System.IO.Path.Combine(PathToConfigDir, ConfigFileName)); }

        private const string ConfigFileName = "PrecheckPrintPlugin.front.config.xml";

        [XmlElement]
        public string OrganizationName { get; set; }

        [XmlElement]
        public string RestaurantName { get; set; }
        
        [XmlElement]
        public string TaxNumber { get; set; }

        [XmlElement]
        public string PrecheckHeader { get; set; }

        [XmlElement]
        public string TabNameLabel { get; set; }

        [XmlElement]
        public string OpenTimeLabel { get; set; }

        [XmlElement]
        public string WaiterLabel { get; set; }

        [XmlElement]
        public string ItemLabel { get; set; }

        [XmlElement]
        public string AmountLabel { get; set; }

        [XmlElement]
        public string SumLabel { get; set; }

        [XmlElement]
        public string SubTotalLabel { get; set; }

        [XmlElement]
        public string DiscountLabel { get; set; }

        [XmlElement]
        public string TotalLabel { get; set; }

        [XmlElement]
        public string PrecheckFooter { get; set; }

        [XmlElement]
        public string PrecheckButtonLabel { get; set; }

        private static PrecheckPrintPluginConfig instance;
        /// <summary>
        /// Load runs on first access only. The result, defaults included, is cached for the
        /// process's lifetime, so later edits to the file are not picked up.
        /// </summary>
        public static PrecheckPrintPluginConfig Instance => instance ?? (instance = Load());

        /// <summary>
        /// Any exception while opening or deserializing, such as a missing file or invalid XML, is
        /// caught and logged before the defaults are used. Elements absent from a file that does
        /// parse leave their properties null, not at the default text.
        /// </summary>
        private static PrecheckPrintPluginConfig Load()
        {
            try
            {
                PluginContext.Log.InfoFormat("Loading PrecheckPrintPlugin Config from {0}", FilePath);

                using (var fs = new System.IO.FileStream(FilePath, System.IO.FileMode.Open, System.IO.FileAccess.Read))
                {
                    using (var streamReader = new System.IO.StreamReader(fs))
                    {
                        var serializer = new XmlSerializer(typeof(PrecheckPrintPluginConfig));
                        return (PrecheckPrintPluginConfig)serializer.Deserialize(streamReader);
                    }
                }
            }
            catch (Exception ex)
            {
                PluginContext.Log.Error("Failed to load PrecheckPrintPlugin config; using default settings.", ex);
            }

            var conf = new PrecheckPrintPluginConfig()
            {
                TaxNumber = "000000000",
                OrganizationName = "OrganizationName",
                RestaurantName = "RestaurantName",
                PrecheckButtonLabel = "Precheck",
                PrecheckHeader = "GUEST BILL",
                PrecheckFooter = "THANK YOU! PLEASE COME AGAIN!",
                AmountLabel = "Amount",
                DiscountLabel = "Discount",
                ItemLabel = "Item",
                OpenTimeLabel = "Time",
                SubTotalLabel = "SubTotal",
                SumLabel = "Sum",
                TabNameLabel = "Tab name",
                TotalLabel = "TOTAL",
                WaiterLabel = "Waiter"
            };

            // This runs only on the fallback path. The defaults are saved only when the file is
            // absent, which leaves an existing but unreadable file in place for inspection.
            if (!System.IO.File.Exists(FilePath))
                conf.Save();

            return conf;
        }

        /// <summary>
        /// FileMode.Create replaces any existing file. Errors are logged and not rethrown, so
        /// callers can't tell whether the save succeeded.
        /// </summary>
        public void Save()
        {
            try
            {
                PluginContext.Log.InfoFormat("Saving PrecheckPrintPlugin config to {0}", FilePath);

                using (System.IO.Stream stream = new System.IO.FileStream(FilePath, System.IO.FileMode.Create))
                {
                    var xmlFormatter = new XmlSerializer(typeof(PrecheckPrintPluginConfig));
                    xmlFormatter.Serialize(stream, this);
                }
            }
            catch (Exception ex)
            {
                PluginContext.Log.Error("Failed to save PrecheckPrintPlugin config.", ex);
            }
        }

        /// <summary>
        /// Stores the directory only and loads nothing. If Instance has already been read, calling
        /// this again does not change the cached config.
        /// </summary>
        public static void Init(string pathToConfigDir)
        {
            PathToConfigDir = pathToConfigDir;
        }
    }
}
