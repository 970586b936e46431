using System.ComponentModel.Composition;
using NationalInstruments.Core;
using NationalInstruments.SourceModel;

namespace NationalInstruments.VisionCommon
{
    /// <summary>
    /// Vision Common Plugin Palette loader exposes a vi.lib based palette for Labview block diagram
    /// </summary>
    [PartCreationPolicy(CreationPolicy.Shared)]
    [ExportPaletteLoader("Diagram")]
    [PartMetadata("ExportIdentifier", "ProductLevel:Base")]
    [BindsToKeyword("NativeTarget")]
    public class BDPaletteLoader : ResourcePaletteLoader
    {
        /// <inheritdoc/>
        protected override string ResourcePath
        {
            get
            {
                // The full manifest resource name must match the embedded diagram palette exactly,
                // including its namespace prefix; a renamed file or namespace leaves the palette
                // unresolved.
                return "NationalInstruments.VisionCommon.Resources.BDPalette.xml";
            }
        }
    }
}
