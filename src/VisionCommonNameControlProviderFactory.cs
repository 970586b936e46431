using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.ExecutionFramework;

namespace NationalInstruments.VisionCommon
{
    /// <summary>
    /// A service factory which exposes the VisionCommonNameControlProvider as an Envoy.
    /// </summary>
    [ExportEnvoyServiceFactory(typeof(INameControlProvider))]
    public class VisionCommonNameControlProviderFactory : EnvoyServiceFactory
    {
        /// <summary>
        /// Creates the service when the requested Envoy service properties indicate a request for
        /// an INameControlProvider.
        /// </summary>
        /// <returns>A new VisionCommonNameControlProvider instance.</returns>
        protected override EnvoyService CreateService()
        {
            // Creates the provider through the host so it is composed with its dependencies; each
            // call yields a new instance.
            return Host.CreateInstance<VisionCommonNameControlProvider>();
        }
    }
}
