using NationalInstruments.Core;
using NationalInstruments.ExecutionFramework;
using NationalInstruments.MocCommon.SourceModel;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace NationalInstruments.VisionCommon
{
    /// <summary>
    /// Vision name control provider
    /// </summary>
    public class VisionCommonNameControlProvider : EditorNameControlProviderBase
    {
        /// <summary>
        /// Gets the UDR namespaces supported by this provider
        /// </summary>
        public override IEnumerable<string> SupportedUdrNamespaces
        {
            // The namespace the panel factory registers, so controls of that refnum reach this
            // provider.
            get { yield return VisionCommonRefnumInformation.Namespace; }
        }

        /// <summary>
        /// Gets the Name Control icon used for the Vision Common Plugin resource
        /// </summary>
        /// <param name="instanceData">Instance Data</param>
        /// <param name="selectedResource">Currently selected resource.</param>
        /// <param name="iconSize">Icon size</param>
        /// <param name="target">Name control target</param>
        /// <returns>Nine-grid image for the name control icon.</returns>
        public override NineGridData GetIcon(InstanceDataDictionary instanceData, string selectedResource, NameControlIconSize iconSize, INameControlTarget target)
        {
            // Any size other than Small falls through to the 24x24 glyph, so a new enum value gets
            // the large icon rather than failing.
            switch(iconSize)
            {
                case NameControlIconSize.Small:
                    // The resource path is resolved relative to this type's assembly, so the glyph
                    // file must stay embedded alongside this class.
                    return NineGridData.FromUri(ResourceHelpers.MakeResourceUri(typeof(VisionCommonNameControlProvider), "Resources/ImageConstantGlyph_16x16.xml"));
                case NameControlIconSize.Large:
                default:
                    return NineGridData.FromUri(ResourceHelpers.MakeResourceUri(typeof(VisionCommonNameControlProvider), "Resources/ImageControlGlyph_24x24.xml"));
            }
        }

        /// <summary>
        /// Vision Name Control Provider implementation does not pull any resources dynamically.
        /// </summary>
        /// <param name="instanceData">Instance Data</param>
        /// <param name="target">Name control target</param>
        /// <returns>Always false</returns>
        public override bool HaveResourcesChanged(InstanceDataDictionary instanceData, INameControlTarget target)
        {
            // Returning false tells the editor the resource list never needs refreshing, which
            // holds only while GetResources stays fixed.
            return false;
        }

        /// <summary>
        /// Vision Name control implementation does not dynamically pull resources
        /// </summary>
        /// <param name="instanceData">Instance Data</param>
        /// <param name="target">Name control target</param>
        /// <returns>A collection of resources for the name control</returns>
        public override Task<IEnumerable<IONameControlResource>> GetResourcesAsync(InstanceDataDictionary instanceData, INameControlTarget target)
        {
            // Completes synchronously because nothing is fetched; a dynamic source would also
            // require HaveResourcesChanged to report changes.
            return Task.FromResult(GetResources(instanceData));
        }

        /// <summary>
        /// Gets resources scoped to the specified instance data
        /// </summary>
        /// <param name="instanceData">Instance data for the owning instance</param>
        /// <returns>The resources for the name control</returns>
        private IEnumerable<IONameControlResource> GetResources(InstanceDataDictionary instanceData)
        {
            // Always empty, so the control offers no listed resources and relies on user browsing.
            return Enumerable.Empty<IONameControlResource>();
        }
    }
}
