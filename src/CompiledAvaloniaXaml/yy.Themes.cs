using System;
using System.Collections.Generic;
using Avalonia.Controls;
using Avalonia.Markup.Xaml.XamlIl.Runtime;

namespace CompiledAvaloniaXaml;

public partial class yy
{
    /// <summary>
    /// The context every closure of this class builds with: resources and bindings resolve from
    /// the provider that asked for the build, relative asset paths from this assembly.
    /// </summary>
    private static XamlIlContext.Context<ResourceDictionary> CreateContext(IServiceProvider serviceProvider) =>
        new(serviceProvider, [NamespaceInfo.Singleton], "avares://Polymerium/CompiledAvaloniaXaml/yy.axaml");

    /// <summary>
    /// Fills <paramref name="resources" /> with the control themes these closures build, each under
    /// the key a control or a view looks it up by; each theme is built on its first lookup.
    /// </summary>
    public static unsafe void PopulateThemes(IServiceProvider serviceProvider, ResourceDictionary resources)
    {
        var context = CreateContext(serviceProvider);
        context.RootObject = resources;
        context.IntermediateRoot = resources;
        context.PushParent(resources);

        void Add(object key, delegate*<IServiceProvider, object> build) =>
            resources.AddDeferred(key, XamlIlRuntimeHelpers.DeferredTransformationFactoryV3<object>((nint)build, context));

        Add(typeof(global::Polymerium.Avalonia.Controls.LaunchBar), &XamlClosure_29.Build_1);
        Add("BaseExhibitModpackButtonTheme", &XamlClosure_16.Build_1);
        Add("ListExhibitModpackButtonTheme", &XamlClosure_16.Build_2);
        Add("GridExhibitModpackButtonTheme", &XamlClosure_16.Build_6);
        Add(typeof(global::Polymerium.Avalonia.Controls.ExhibitModpackButton), &XamlClosure_16.Build_2);
        Add("RecipeItemButtonTheme", &XamlClosure_36.Build_1);
        Add(typeof(global::Polymerium.Avalonia.Controls.RecipeItemButton), &XamlClosure_36.Build_1);
        Add(typeof(global::Polymerium.Avalonia.Controls.InstanceSetupDragSurface), &XamlClosure_28.Build_1);
        Add(typeof(global::Polymerium.Avalonia.Controls.PackageDependencyButton), &XamlClosure_15.Build_1);
        Add("InstancePackageInfoTemplate", &XamlClosure_26.Build_1);

        context.PopParent();
        context.AvaloniaNameScope.Complete();
    }

    /// <summary>Where the types these closures name come from, for extensions that resolve type names.</summary>
    private sealed class NamespaceInfo : IAvaloniaXamlIlXmlNamespaceInfoProvider
    {
        public static readonly NamespaceInfo Singleton = new();

        public IReadOnlyDictionary<string, IReadOnlyList<AvaloniaXamlIlXmlNamespaceInfo>> XmlNamespaces { get; } =
            new Dictionary<string, IReadOnlyList<AvaloniaXamlIlXmlNamespaceInfo>>
            {
                [""] =
                [
                    new() { ClrNamespace = "Avalonia.Controls", ClrAssemblyName = "Avalonia.Controls" },
                    new() { ClrNamespace = "Polymerium.Avalonia.Controls", ClrAssemblyName = "Polymerium" }
                ]
            };
    }

    /// <summary>The namespace information of Themes/Addons.axaml (see <see cref="myi" />).</summary>
    public sealed class aed : IAvaloniaXamlIlXmlNamespaceInfoProvider
    {
        public static readonly aed Singleton = new();

        public IReadOnlyDictionary<string, IReadOnlyList<AvaloniaXamlIlXmlNamespaceInfo>> XmlNamespaces { get; } =
            new Dictionary<string, IReadOnlyList<AvaloniaXamlIlXmlNamespaceInfo>>
            {
                [""] =
                [
                    new() { ClrNamespace = "Avalonia.Controls", ClrAssemblyName = "Avalonia.Controls" },
                    new() { ClrNamespace = "Huskui.Avalonia.Controls", ClrAssemblyName = "Huskui.Avalonia" },
                    new() { ClrNamespace = "Huskui.Avalonia.Code.Controls", ClrAssemblyName = "Huskui.Avalonia.Code" }
                ]
            };
    }

    /// <summary>The namespace information of Controls/BlurBackdrop.axaml (see <see cref="myk" />).</summary>
    public sealed class zt : IAvaloniaXamlIlXmlNamespaceInfoProvider
    {
        public static readonly zt Singleton = new();

        public IReadOnlyDictionary<string, IReadOnlyList<AvaloniaXamlIlXmlNamespaceInfo>> XmlNamespaces { get; } =
            new Dictionary<string, IReadOnlyList<AvaloniaXamlIlXmlNamespaceInfo>>
            {
                [""] =
                [
                    new() { ClrNamespace = "Avalonia.Controls", ClrAssemblyName = "Avalonia.Controls" },
                    new() { ClrNamespace = "Polymerium.Avalonia.Controls", ClrAssemblyName = "Polymerium" }
                ]
            };
    }
}
