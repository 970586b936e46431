using System.ComponentModel.Composition;
using NationalInstruments.Core;
using NationalInstruments.SourceModel;

namespace NationalInstruments.VisionCommon
{
    /// <summary>
    /// Vision Common Plugin Palette Loader exposes a vi.lib based palette for the LabVIEW Front Panel
    /// </summary>
    [PartCreationPolicy(CreationPolicy.Shared)]
    [ExportPaletteLoader("Panel")]
    [PartMetadata("ExportIdentifier", "ProductLevel:Base")]
    [BindsToKeyword("NativeTarget")]
    public class FPPaletteLoader : ResourcePaletteLoader
    {
        /// <inheritdoc/>
        protected override string ResourcePath
        {
            get
            {
                // The full manifest resource name must match the embedded front panel palette
                // exactly, including its namespace prefix; a renamed file or namespace leaves the
                // palette unresolved.
                return "NationalInstruments.VisionCommon.Resources.FPPalette.xml";
            }
        }
    }
}
