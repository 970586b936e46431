// Does the editor's part: composes the plug-in and calls what it exports.
using System.ComponentModel.Composition.Hosting;
using NationalInstruments.Controls.SourceModel;
using NationalInstruments.Core;
using NationalInstruments.ExecutionFramework;
using NationalInstruments.PanelCommon.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;

// The catalog holds only the plug-in assembly that defines BDPaletteLoader, so every export found
// below comes from that assembly.
var container = new CompositionContainer(new AssemblyCatalog(typeof(NationalInstruments.VisionCommon.BDPaletteLoader).Assembly));
// The host instance is discarded because constructing it is what matters: it registers itself in
// the container as ICompositionHost, which parts importing that contract need before they can be
// created.
new CompositionHost(container);

switch (args.FirstOrDefault())
{
    case "palette" when args.Length == 2:
        // ToList runs the query once, so the loaders print first and the count can then detect
        // that no loader carries the requested PaletteName metadata.
        var loaders = container.GetExports<ResourcePaletteLoader, IDictionary<string, object>>().Where(e => Equals(e.Metadata["PaletteName"], args[1])).ToList();
        loaders.ForEach(loader => Console.WriteLine(loader.Value.LoadPalette()));
        if (loaders.Count == 0)
        {
            Console.WriteLine($"No palette loader for {args[1]}");
        }
        break;
    case "control" when args.Length == 3:
        // Each factory whose Editor metadata is "Panel" is asked in turn, so several panel
        // factories would each print a line.
        foreach (var factory in container.GetExports<RefnumControlFactory, IDictionary<string, object>>().Where(e => Equals(e.Metadata["Editor"], "Panel")))
        {
            var model = factory.Value.CreateControlModel(args[1], args[2], null);
            // A factory returns null for a namespace and class pair it does not know, which fails
            // the pattern match. For example, "control VisionCommon Nothing" prints the factory's
            // type name followed by "makes no control for VisionCommon:Nothing".
            Console.WriteLine(model is IONameControlModel control
                ? $"{model.GetType().Name}: ShowUserBrowse={control.ShowUserBrowse} ShowType={control.ShowType} Width={control.Width} Height={control.Height} MinHeight={control.MinHeight}"
                : $"{factory.Value.GetType().Name} makes no control for {args[1]}:{args[2]}");
        }
        break;
    case "provider" when args.Length == 2:
        // Single throws unless exactly one envoy factory declares INameControlProvider as its
        // ServiceType.
        var envoyFactory = container.GetExports<EnvoyServiceFactory, IDictionary<string, object>>().Single(e => Equals(e.Metadata["ServiceType"], typeof(INameControlProvider)));
        var provider = (INameControlProvider)envoyFactory.Value.GetService();
        var data = new InstanceDataDictionary();
        // Parsing ignores case, so "small" and "LARGE" both work. A numeric string such as "7"
        // also parses, to a value outside the enum, and an unknown name throws.
        var icon = provider.GetIcon(data, null, Enum.Parse<NameControlIconSize>(args[1], true), null);
        Console.WriteLine($"Namespaces: {string.Join(", ", provider.SupportedUdrNamespaces)}");
        Console.WriteLine($"Icon: {icon.Uri}\n{icon.Xml}");
        Console.WriteLine($"Resources: {(await provider.GetResourcesAsync(data, null)).Count()}, changed: {provider.HaveResourcesChanged(data, null)}");
        break;
    // Any other command, or a known command with the wrong number of arguments, lands here and
    // exits with 1.
    default:
        Console.WriteLine("usage: palette <name> | control <namespace> <class> | provider <size>");
        return 1;
}
return 0;
