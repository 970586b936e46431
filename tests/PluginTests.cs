/*
 * Composes the plug-in assembly with MEF and checks the three things it exports: the panel control
 * factory, the two palette loaders, and the name-control provider served through an envoy factory.
 * xUnit creates a new class instance for each test, so each test gets a fresh container with a
 * CompositionHost registered before any export is requested. The Export helper picks the one
 * export whose metadata entry under the given key equals the given value.
 */
using System.ComponentModel.Composition.Hosting;
using NationalInstruments.Controls.SourceModel;
using NationalInstruments.Core;
using NationalInstruments.ExecutionFramework;
using NationalInstruments.PanelCommon.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.VisionCommon;
using Xunit;

public class PluginTests
{
    private readonly CompositionContainer _container = new(new AssemblyCatalog(typeof(BDPaletteLoader).Assembly));

    public PluginTests() => new CompositionHost(_container);

    /// <summary>
    /// Single fails the test both when no export matches and when two exports share the same
    /// metadata value.
    /// </summary>
    private T Export<T>(string key, object value) =>
        _container.GetExports<T, IDictionary<string, object>>().Single(e => Equals(e.Metadata[key], value)).Value;

    [Fact]
    public void PanelFactoryMakesConfiguredNameControlForImaqImageOnly()
    {
        var factory = Export<RefnumControlFactory>("Editor", "Panel");

        // IsType demands exactly IONameControlModel, and the values checked after it are the
        // plug-in's own settings for IMAQImage.
        var control = Assert.IsType<IONameControlModel>(factory.CreateControlModel("VisionCommon", "IMAQImage", null));
        Assert.True(control.ShowUserBrowse);
        Assert.False(control.ShowType);
        Assert.Equal(175, control.Width);
        Assert.Equal(24, control.Height);
        Assert.Equal(24, control.MinHeight);
        // A class name the factory never registered yields null rather than a default control.
        Assert.Null(factory.CreateControlModel("VisionCommon", "Nothing", null));
    }

    [Theory]
    [InlineData("Diagram", "Constant")]
    [InlineData("Panel", "Control")]
    public void PaletteLoaderReturnsItsPaletteWithImaqImage(string paletteName, string kind)
    {
        var palette = Export<ResourcePaletteLoader>("PaletteName", paletteName).LoadPalette();

        // The Kind attribute is what tells the two palettes apart: the Diagram palette must list
        // IMAQImage as a Constant and the Panel palette must list it as a Control.
        Assert.Contains($"<Entry Kind=\"{kind}\" Namespace=\"VisionCommon\" Class=\"IMAQImage\"", palette);
    }

    [Fact]
    public async Task EnvoyFactoryServesNameControlProviderWithGlyphsAndNoResources()
    {
        var service = Export<EnvoyServiceFactory>("ServiceType", typeof(INameControlProvider)).GetService();
        var provider = Assert.IsType<VisionCommonNameControlProvider>(service);
        var data = new InstanceDataDictionary();

        // This ties the provider to the factory: the provider's single namespace must be one the
        // panel factory accepts for IMAQImage.
        Assert.NotNull(Export<RefnumControlFactory>("Editor", "Panel").CreateControlModel(provider.SupportedUdrNamespaces.Single(), "IMAQImage", null));
        Assert.Contains("Width=\"16\" Height=\"16\"", provider.GetIcon(data, null, NameControlIconSize.Small, null).Xml);
        Assert.Contains("Width=\"24\" Height=\"24\"", provider.GetIcon(data, null, NameControlIconSize.Large, null).Xml);
        // The undefined value 7 still gets the 24-pixel glyph, the same as Large.
        Assert.Contains("Width=\"24\" Height=\"24\"", provider.GetIcon(data, null, (NameControlIconSize)7, null).Xml);
        // The provider reports an empty resource list and no change for empty instance data.
        Assert.Empty(await provider.GetResourcesAsync(data, null));
        Assert.False(provider.HaveResourcesChanged(data, null));
    }
}
