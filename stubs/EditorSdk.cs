// Stand-in for the editor's SDK (a host program not available here): only the types and members the plug-in uses.
using System.ComponentModel.Composition;
using System.ComponentModel.Composition.Hosting;
using System.Reflection;
using NationalInstruments.Controls.SourceModel;
using NationalInstruments.Core;
using NationalInstruments.ExecutionFramework;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.Core
{
    [MetadataAttribute, AttributeUsage(AttributeTargets.Class)]
    public class BindsToKeywordAttribute(string keyword) : Attribute
    {
        public string Keyword { get; } = keyword;
    }

    public class InstanceDataDictionary : Dictionary<string, object>;

    public static class ResourceHelpers
    {
        public static Uri MakeResourceUri(Type type, string path) => new($"res://{type.Assembly.GetName().Name}/{path}");
    }

    public class NineGridData
    {
        public Uri Uri { get; private init; }
        public string Xml { get; private init; }

        public static NineGridData FromUri(Uri uri)
        {
            var assembly = AppDomain.CurrentDomain.GetAssemblies().Single(a => a.GetName().Name.Equals(uri.Host, StringComparison.OrdinalIgnoreCase));
            return new() { Uri = uri, Xml = ResourceText(assembly, assembly.GetName().Name + uri.AbsolutePath.Replace('/', '.')) };
        }

        internal static string ResourceText(Assembly assembly, string name)
        {
            using var stream = assembly.GetManifestResourceStream(name) ?? throw new FileNotFoundException("No embedded resource " + name);
            return new StreamReader(stream).ReadToEnd();
        }
    }

    public interface ICompositionHost
    {
        T CreateInstance<T>();
    }

    public class CompositionHost : ICompositionHost
    {
        private readonly CompositionContainer _container;

        public CompositionHost(CompositionContainer container)
        {
            _container = container;
            container.ComposeExportedValue<ICompositionHost>(this);
        }

        public T CreateInstance<T>()
        {
            var instance = Activator.CreateInstance<T>();
            _container.SatisfyImportsOnce(instance);
            return instance;
        }
    }
}

namespace NationalInstruments.SourceModel
{
    [MetadataAttribute, AttributeUsage(AttributeTargets.Class)]
    public class ExportPaletteLoaderAttribute(string paletteName) : ExportAttribute(typeof(ResourcePaletteLoader))
    {
        public string PaletteName { get; } = paletteName;
    }

    public abstract class ResourcePaletteLoader
    {
        protected abstract string ResourcePath { get; }

        public string LoadPalette() => NineGridData.ResourceText(GetType().Assembly, ResourcePath);
    }

    public class UIModel
    {
        public double Width { get; set; }
        public double Height { get; set; }
        public double MinHeight { get; set; }
    }

    public class ElementCreateInfo
    {
        public static readonly ElementCreateInfo ForNew = new();
    }
}

namespace NationalInstruments.SourceModel.Envoys
{
    public abstract class EnvoyService;

    public abstract class EnvoyServiceFactory
    {
        [Import]
        public ICompositionHost Host { get; set; }

        protected abstract EnvoyService CreateService();

        public EnvoyService GetService() => CreateService();
    }

    [MetadataAttribute, AttributeUsage(AttributeTargets.Class)]
    public class ExportEnvoyServiceFactoryAttribute(Type serviceType) : ExportAttribute(typeof(EnvoyServiceFactory))
    {
        public Type ServiceType { get; } = serviceType;
    }
}

namespace NationalInstruments.ExecutionFramework
{
    public interface INameControlProvider
    {
        IEnumerable<string> SupportedUdrNamespaces { get; }
        NineGridData GetIcon(InstanceDataDictionary instanceData, string selectedResource, NameControlIconSize iconSize, INameControlTarget target);
        bool HaveResourcesChanged(InstanceDataDictionary instanceData, INameControlTarget target);
        Task<IEnumerable<IONameControlResource>> GetResourcesAsync(InstanceDataDictionary instanceData, INameControlTarget target);
    }

    public interface INameControlTarget;

    public interface IONameControlResource;

    public enum NameControlIconSize { Small, Large }
}

namespace NationalInstruments.MocCommon.SourceModel
{
    public abstract class EditorNameControlProviderBase : EnvoyService, INameControlProvider
    {
        public abstract IEnumerable<string> SupportedUdrNamespaces { get; }
        public abstract NineGridData GetIcon(InstanceDataDictionary instanceData, string selectedResource, NameControlIconSize iconSize, INameControlTarget target);
        public abstract bool HaveResourcesChanged(InstanceDataDictionary instanceData, INameControlTarget target);
        public abstract Task<IEnumerable<IONameControlResource>> GetResourcesAsync(InstanceDataDictionary instanceData, INameControlTarget target);
    }
}

namespace NationalInstruments.Controls.SourceModel
{
    public class IONameControlModel : UIModel
    {
        public bool ShowUserBrowse { get; set; }
        public bool ShowType { get; set; }

        public static IONameControlModel Create(ElementCreateInfo info) => new();
    }
}

namespace NationalInstruments.PanelCommon.SourceModel
{
    [MetadataAttribute, AttributeUsage(AttributeTargets.Class)]
    public class ExportControlFactoryAttribute(string editor, double priority) : ExportAttribute(typeof(RefnumControlFactory))
    {
        public string Editor { get; } = editor;
        public double Priority { get; } = priority;
    }

    public interface ICreateControlContext;

    public abstract class RefnumControlFactory
    {
        private readonly Dictionary<(string, string), (Func<UIModel> Create, Action<ICreateControlContext, UIModel> Configure)> _refnums = [];

        protected void AddRefnum(string refnumNamespace, string className, string name, Func<UIModel> create, Action<ICreateControlContext, UIModel> configure)
            => _refnums[(refnumNamespace, className)] = (create, configure);

        public UIModel CreateControlModel(string refnumNamespace, string className, ICreateControlContext context)
        {
            if (!_refnums.TryGetValue((refnumNamespace, className), out var refnum))
            {
                return null;
            }
            var model = refnum.Create();
            refnum.Configure(context, model);
            return model;
        }

        protected void ConfigureGenericNameControl(ICreateControlContext context, UIModel controlModel)
        {
            var nameControl = (IONameControlModel)controlModel;
            nameControl.ShowType = true;
            nameControl.ShowUserBrowse = false;
            nameControl.Width = 100;
            nameControl.Height = nameControl.MinHeight = 20;
        }
    }
}
