using System.ComponentModel.Composition.Hosting;
using NationalInstruments.Controls.SourceModel;
using NationalInstruments.Core;
using NationalInstruments.PanelCommon.SourceModel;
using NationalInstruments.VisionCommon;
using Xunit;

public class PluginTests
{
    private readonly CompositionContainer _container = new(new AssemblyCatalog(typeof(BDPaletteLoader).Assembly));

    public PluginTests() => new CompositionHost(_container);

    private T Export<T>(string key, object value) =>
        _container.GetExports<T, IDictionary<string, object>>().Single(e => Equals(e.Metadata[key], value)).Value;

    [Fact]
    public void PanelFactoryMakesConfiguredNameControlForImaqImageOnly()
    {
        var factory = Export<RefnumControlFactory>("Editor", "Panel");

        var control = Assert.IsType<IONameControlModel>(factory.CreateControlModel("VisionCommon", "IMAQImage", null));
        Assert.True(control.ShowUserBrowse);
        Assert.False(control.ShowType);
        Assert.Equal(175, control.Width);
        Assert.Equal(24, control.Height);
        Assert.Equal(24, control.MinHeight);
        Assert.Null(factory.CreateControlModel("VisionCommon", "Nothing", null));
    }
}
