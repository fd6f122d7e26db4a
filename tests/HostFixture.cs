/*
 * Each test gets a fresh temporary configs folder, plus a log and a bill printer that write to
 * in-memory writers. The constructor wires these into PluginContext before the test body runs, so
 * a plug-in or config created in the test sees this folder and these writers. It also clears the
 * config's static cached instance through reflection, so no test sees a config that an earlier
 * test loaded. Dispose deletes the folder and everything the test wrote into it.
 */
using System;
using System.IO;
using System.Reflection;
using Brarovo.Front.Api;
using Brarovo.Front.Api.InMemory;
using Brarovo.Front.Api.PrecheckPrintPlugin;
using Xunit;

// PluginContext and the config's cached instance are static.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Brarovo.Front.Api.PrecheckPrintPlugin.Tests
{
    // Sets PluginContext's services from the in-memory host, with a new configs folder, and drops the cached config.
    public abstract class HostFixture : IDisposable
    {
        /// <summary>
        /// CreateTempSubdirectory makes a new, uniquely named folder, so tests never share a config
        /// file.
        /// </summary>
        protected readonly string ConfigsFolder = Directory.CreateTempSubdirectory().FullName;
        protected readonly StringWriter Log = new StringWriter();
        protected readonly StringWriter BillPrinter = new StringWriter();
        protected readonly OperationService Operations;

        protected HostFixture()
        {
            // Kept as the concrete OperationService because OrderEditScreenButtons is not part of
            // IOperationService.
            Operations = new OperationService(BillPrinter);
            PluginContext.Log = new TextLog(Log);
            PluginContext.Integration = new IntegrationService(ConfigsFolder);
            PluginContext.Operations = Operations;
            // Sets the private static field named instance to null; if that field is renamed,
            // GetField returns null and this line throws.
            typeof(PrecheckPrintPluginConfig).GetField("instance", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
        }

        /// <summary>
        /// The file name the config is expected to read and to write defaults into.
        /// </summary>
        protected string ConfigFile => Path.Combine(ConfigsFolder, "PrecheckPrintPlugin.front.config.xml");

        public void Dispose() => Directory.Delete(ConfigsFolder, true);
    }
}
