/*
 * Plugin entry point that the host creates and disposes. The constructor points the config at the
 * host's config directory, then creates the precheck button. The order matters because the
 * button's constructor reads the config Instance, which builds its file path from that directory.
 * Dispose removes the button and logs that the plugin stopped.
 */
using System.Reactive.Disposables;
using Brarovo.Front.Api.Attributes;

namespace Brarovo.Front.Api.PrecheckPrintPlugin
{
    [PluginLicenseModuleId(21005108)]
    public class PrecheckPrintPlugin : IFrontPlugin
    {
        private readonly CompositeDisposable subscriptions;

        public PrecheckPrintPlugin()
        {
            PluginContext.Log.Info("Initializing PrecheckPrintPlugin");
            PrecheckPrintPluginConfig.Init(PluginContext.Integration.GetConfigsDirectoryPath());
            subscriptions = new CompositeDisposable();
            subscriptions.Add(new PrecheckPrintButton()); 
            PluginContext.Log.Info("Started PrecheckPrintPlugin");
        }
        public void  Dispose()
        {
            subscriptions?.Dispose();
            PluginContext.Log.Info("PrecheckPrintPlugin stopped");
        }
    }
}
