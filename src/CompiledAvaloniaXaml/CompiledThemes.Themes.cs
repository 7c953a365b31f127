using System;
using System.Collections.Generic;
using Avalonia.Controls;
using Avalonia.Markup.Xaml.XamlIl.Runtime;

namespace CompiledAvaloniaXaml;

public partial class CompiledThemes
{
    /// <summary>
    /// The context every closure of this class builds with: resources and bindings resolve from
    /// the provider that asked for the build, relative asset paths from this assembly.
    /// </summary>
    private static XamlIlContext.Context<ResourceDictionary> CreateContext(IServiceProvider serviceProvider) =>
        new(serviceProvider, [ControlsNamespaceInfo.Singleton], "avares://Polymerium/CompiledAvaloniaXaml/CompiledThemes.axaml");

    /// <summary>
    /// Fills <paramref name="resources" /> with the control themes these closures build, each under
    /// the key a control or a view looks it up by; each theme is built on its first lookup.
    /// </summary>
    public static unsafe void PopulateThemes(IServiceProvider serviceProvider, ResourceDictionary resources)
    {
        var themes = new CompiledTemplates.DeferredThemes(CreateContext(serviceProvider), resources);
        themes.Add(typeof(global::Polymerium.Avalonia.Controls.LaunchBar), &XamlClosure_29.Build_1);
        themes.Add("BaseExhibitModpackButtonTheme", &XamlClosure_16.Build_1);
        themes.Add("ListExhibitModpackButtonTheme", &XamlClosure_16.Build_2);
        themes.Add("GridExhibitModpackButtonTheme", &XamlClosure_16.Build_6);
        themes.Add(typeof(global::Polymerium.Avalonia.Controls.ExhibitModpackButton), &XamlClosure_16.Build_2);
        themes.Add("RecipeItemButtonTheme", &XamlClosure_36.Build_1);
        themes.Add(typeof(global::Polymerium.Avalonia.Controls.RecipeItemButton), &XamlClosure_36.Build_1);
        themes.Add(typeof(global::Polymerium.Avalonia.Controls.InstanceSetupDragSurface), &XamlClosure_28.Build_1);
        themes.Add(typeof(global::Polymerium.Avalonia.Controls.PackageDependencyButton), &XamlClosure_15.Build_1);
        themes.Add("InstancePackageInfoTemplate", &XamlClosure_26.Build_1);
        themes.Complete();
    }

    /// <summary>The namespace information of Themes/Addons.axaml (see <see cref="PopulateAddonsStyles" />).</summary>
    public sealed class AddonsNamespaceInfo : IAvaloniaXamlIlXmlNamespaceInfoProvider
    {
        public static readonly AddonsNamespaceInfo Singleton = new();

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

    /// <summary>
    /// The namespace information of Controls/BlurBackdrop.axaml (see <see cref="PopulateBlurBackdropResources" />), and of the
    /// closures of this class and of CompiledTemplates.
    /// </summary>
    public sealed class ControlsNamespaceInfo : IAvaloniaXamlIlXmlNamespaceInfoProvider
    {
        public static readonly ControlsNamespaceInfo Singleton = new();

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
