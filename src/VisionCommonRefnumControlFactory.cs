/*
 * Registers the Vision Common image refnum with the refnum control factory base, pairing a
 * delegate that creates a fresh name control model with one that configures it. The namespace and
 * class come from VisionCommonRefnumInformation.
 */
using System.ComponentModel.Composition;
using NationalInstruments.Controls.SourceModel;
using NationalInstruments.PanelCommon.SourceModel;
using NationalInstruments.SourceModel;

namespace NationalInstruments.VisionCommon
{
    /// <summary>
    /// A factory for Vision Common refnum controls.
    /// </summary>
    [ExportControlFactory("Panel", 0.5)]
    [PartCreationPolicy(CreationPolicy.Shared)]
    public class VisionCommonRefnumControlFactory : RefnumControlFactory
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="VisionCommonRefnumControlFactory"/> class.
        /// </summary>
        public VisionCommonRefnumControlFactory()
        {
            AddRefnum(
                VisionCommonRefnumInformation.Namespace,
                VisionCommonRefnumInformation.ClassName,
                VisionCommonRefnumInformation.ClassName,
                CreateControl,
                ConfigureControl);
        }

        private static UIModel CreateControl()
        {
            return IONameControlModel.Create(ElementCreateInfo.ForNew);
        }

        private void ConfigureControl(ICreateControlContext context, UIModel controlModel)
        {
            // The cast expects the model built by CreateControl; any other model type throws
            // InvalidCastException.
            var nameControl = (IONameControlModel)controlModel;
            // Generic setup runs first, so the browse, type and size values below override
            // anything it sets.
            ConfigureGenericNameControl(context, controlModel);
            nameControl.ShowUserBrowse = true;
            nameControl.ShowType = false;
            nameControl.Width = 175f;
            nameControl.Height = 24f;
            // MinHeight equals Height, so the 24-unit default height is also the minimum.
            nameControl.MinHeight = 24f;
        }
    }
}
