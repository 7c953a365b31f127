using System;
using System.Collections.Generic;
using Avalonia;
using Avalonia.Controls;
using Avalonia.Controls.Primitives;
using Avalonia.Input;
using Avalonia.Markup.Xaml;
using Avalonia.Markup.Xaml.MarkupExtensions;
using Avalonia.Markup.Xaml.Templates;
using Avalonia.Markup.Xaml.XamlIl.Runtime;
using Avalonia.Media;
using Avalonia.Styling;
using Polymerium.Avalonia.Controls;

namespace CompiledAvaloniaXaml;

public partial class CompiledTemplates
{
    /// <summary>
    /// The context every closure of this class builds with: resources and bindings resolve from
    /// the provider that asked for the build, relative asset paths from this assembly.
    /// </summary>
    private static XamlIlContext.Context<ResourceDictionary> CreateContext(IServiceProvider serviceProvider) =>
        new(serviceProvider, [NamespaceInfo.Singleton], "avares://Polymerium/CompiledAvaloniaXaml/CompiledTemplates.axaml");

    /// <summary>
    /// Fills <paramref name="resources" /> with the control themes these closures build, each under
    /// the key a control or a view looks it up by, and the resources those themes name; each theme
    /// is built on its first lookup.
    /// </summary>
    public static unsafe void PopulateThemes(IServiceProvider serviceProvider, ResourceDictionary resources)
    {
        var context = CreateContext(serviceProvider);
        context.RootObject = resources;
        context.IntermediateRoot = resources;
        context.PushParent(resources);

        void Add(object key, delegate*<IServiceProvider, object> build) =>
            resources.AddDeferred(key, XamlIlRuntimeHelpers.DeferredTransformationFactoryV3<object>((nint)build, context));

        // The inset of the picker's buttons inside its frame.
        resources.Add("DateRangePickerPadding", new Thickness(2));
        Add("DateRangePickerButtonTheme", &DateRangePickerThemeBuilder.BuildDateRangePickerButtonTheme);
        Add(typeof(DateRangePicker), &DateRangePickerThemeBuilder.BuildJoinedTheme);
        Add(typeof(InstancePackageDependencyButton), &TemplateClosure.Build_1);
        Add(typeof(AlbumCoverCard), &BorderTemplateClosure.Build_1);
        Add(typeof(InstanceEntryCard), &CardTemplateClosure.Build_1);

        // ProjectCard's theme is built beside its template (Polymerium/App/Platform/Populi).
        Add(typeof(global::Polymerium.App.Platform.Populi.ProjectCard), &global::Polymerium.App.Platform.Populi.ProjectCardLayout.BuildTheme);

        context.PopParent();
        context.AvaloniaNameScope.Complete();
    }

    private partial class DateRangePickerThemeBuilder
    {
        /// <summary>
        /// The theme of DateRangePicker: the template with the two date buttons, the popups and
        /// their calendars (Polymerium.App/Avalonia/Controls/DateRangePicker.axaml) over the
        /// frame, error and disabled looks of <see cref="BuildDateRangePickerTheme" />.
        /// </summary>
        public static object BuildJoinedTheme(IServiceProvider serviceProvider)
        {
            var frame = (ControlTheme)BuildDateRangePickerTheme(serviceProvider);
            var markup = (ResourceDictionary)AvaloniaXamlLoader.Load(
                new Uri("avares://Polymerium/Polymerium.App/Avalonia/Controls/DateRangePicker.axaml"));
            var theme = (ControlTheme)markup[typeof(DateRangePicker)]!;
            theme.BasedOn = frame;
            return theme;
        }

        /// <summary>
        /// DateRangePickerButtonTheme, the look of the picker's two date buttons: the frame of
        /// <see cref="BuildTemplate" /> without a surface of its own, whose overlay shows while the
        /// pointer is over it or presses it, and whose glow outlines it while it has keyboard focus.
        /// </summary>
        public static object BuildDateRangePickerButtonTheme(IServiceProvider serviceProvider)
        {
            var context = CreateContext(serviceProvider);

            object Resource(string key)
            {
                context.ProvideTargetProperty = XamlIlHelpers.ins();
                var value = new StaticResourceExtension(key).ProvideValue(context);
                context.ProvideTargetProperty = null;
                return value!;
            }

            unsafe
            {
                var theme = new ControlTheme { TargetType = typeof(Button) };
                context.PushParent(theme);
                theme.Add(new Setter(TemplatedControl.BackgroundProperty, Brushes.Transparent));
                theme.Add(new Setter(TemplatedControl.BorderBrushProperty, Brushes.Transparent));
                theme.Add(new Setter(TemplatedControl.BorderThicknessProperty, new Thickness(0)));
                theme.Add(new Setter(TemplatedControl.PaddingProperty, new Thickness(8, 4)));
                theme.Add(new Setter(InputElement.CursorProperty, new Cursor(StandardCursorType.Hand)));
                var template = new ControlTemplate();
                context.PushParent(template);
                template.Content = XamlIlRuntimeHelpers.DeferredTransformationFactoryV3<Control>(
                    (nint)(delegate*<IServiceProvider, object>)&BuildTemplate, context);
                context.PopParent();
                theme.Add(new Setter(TemplatedControl.TemplateProperty, template));

                var hover = new Style(x => x.Nesting().Class(":pointerover").Template().OfType<Border>().Name("Indicator"));
                hover.Add(new Setter(Visual.OpacityProperty, 1d));
                theme.Add(hover);
                var pressed = new Style(x => x.Nesting().Class(":pressed").Template().OfType<Border>().Name("Indicator"));
                pressed.Add(new Setter(Visual.OpacityProperty, 1d));
                pressed.Add(new Setter(Border.BackgroundProperty, Resource("OverlayFullBackgroundBrush")));
                theme.Add(pressed);
                var focused = new Style(x => x.Nesting().Class(":focus-visible").Template().OfType<Border>().Name("GlowBorder"));
                focused.Add(new Setter(Border.BorderBrushProperty, Resource("ControlAccentInteractiveBorderBrush")));
                theme.Add(focused);
                context.PopParent();
                return theme;
            }
        }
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
}
