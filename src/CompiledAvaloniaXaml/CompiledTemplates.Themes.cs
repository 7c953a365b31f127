using System;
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
        new(serviceProvider, [CompiledThemes.ControlsNamespaceInfo.Singleton], "avares://Polymerium/CompiledAvaloniaXaml/CompiledTemplates.axaml");

    /// <summary>The resource under <paramref name="key" />, looked up as a setter's value from where the build stands.</summary>
    private static object Resource(XamlIlContext.Context<ResourceDictionary> context, string key)
    {
        context.ProvideTargetProperty = XamlIlHelpers.SetterValue();
        var value = new StaticResourceExtension(key).ProvideValue(context);
        context.ProvideTargetProperty = null;
        return value!;
    }

    /// <summary>
    /// Gives <paramref name="theme" /> (pushed on the context) the hand cursor, the template that
    /// <paramref name="content" /> builds, and the template's Border named <paramref name="hoverPart" />
    /// shown while the pointer is over the control.
    /// </summary>
    private static unsafe void AddHoverTemplate(XamlIlContext.Context<ResourceDictionary> context, ControlTheme theme,
        delegate*<IServiceProvider, object> content, string hoverPart)
    {
        theme.Add(new Setter(InputElement.CursorProperty, new Cursor(StandardCursorType.Hand)));
        var template = new ControlTemplate();
        context.PushParent(template);
        template.Content = XamlIlRuntimeHelpers.DeferredTransformationFactoryV3<Control>((nint)content, context);
        context.PopParent();
        theme.Add(new Setter(TemplatedControl.TemplateProperty, template));
        var hover = new Style(x => x.Nesting().Class(":pointerover").Template().OfType<Border>().Name(hoverPart));
        hover.Add(new Setter(Visual.OpacityProperty, 1d));
        theme.Add(hover);
    }

    /// <summary>
    /// Control themes added to a dictionary under the key a control or a view looks each up by,
    /// each built on its first lookup with the context given.
    /// </summary>
    internal sealed class DeferredThemes
    {
        private readonly XamlIlContext.Context<ResourceDictionary> _context;
        private readonly ResourceDictionary _resources;

        public DeferredThemes(XamlIlContext.Context<ResourceDictionary> context, ResourceDictionary resources)
        {
            _context = context;
            _resources = resources;
            context.RootObject = resources;
            context.IntermediateRoot = resources;
            context.PushParent(resources);
        }

        public unsafe void Add(object key, delegate*<IServiceProvider, object> build) =>
            _resources.AddDeferred(key, XamlIlRuntimeHelpers.DeferredTransformationFactoryV3<object>((nint)build, _context));

        public void Complete()
        {
            _context.PopParent();
            _context.AvaloniaNameScope.Complete();
        }
    }

    /// <summary>
    /// Fills <paramref name="resources" /> with the control themes these closures build, each under
    /// the key a control or a view looks it up by, and the resources those themes name; each theme
    /// is built on its first lookup.
    /// </summary>
    public static unsafe void PopulateThemes(IServiceProvider serviceProvider, ResourceDictionary resources)
    {
        var themes = new DeferredThemes(CreateContext(serviceProvider), resources);
        // The inset of the picker's buttons inside its frame.
        resources.Add("DateRangePickerPadding", new Thickness(2));
        themes.Add("DateRangePickerButtonTheme", &DateRangePickerThemeBuilder.BuildDateRangePickerButtonTheme);
        themes.Add(typeof(DateRangePicker), &DateRangePickerThemeBuilder.BuildJoinedTheme);
        themes.Add(typeof(InstancePackageDependencyButton), &TemplateClosure.Build_1);
        themes.Add(typeof(AlbumCoverCard), &BorderTemplateClosure.Build_1);
        themes.Add(typeof(InstanceEntryCard), &CardTemplateClosure.Build_1);

        // ProjectCard's theme is built beside its template (Polymerium/App/Platform/Populi).
        themes.Add(typeof(global::Polymerium.App.Platform.Populi.ProjectCard), &global::Polymerium.App.Platform.Populi.ProjectCardLayout.BuildTheme);
        themes.Complete();
    }

    private partial class DateRangePickerThemeBuilder
    {
        /// <summary>
        /// The theme of DateRangePicker: the template with the two date buttons, the popups and
        /// their calendars (Polymerium/Avalonia/Controls/DateRangePicker.axaml) over the
        /// frame, error and disabled looks of <see cref="BuildDateRangePickerTheme" />.
        /// </summary>
        public static object BuildJoinedTheme(IServiceProvider serviceProvider)
        {
            var frame = (ControlTheme)BuildDateRangePickerTheme(serviceProvider);
            var markup = (ResourceDictionary)AvaloniaXamlLoader.Load(
                new Uri("avares://Polymerium/Polymerium/Avalonia/Controls/DateRangePicker.axaml"));
            var theme = (ControlTheme)markup[typeof(DateRangePicker)]!;
            theme.BasedOn = frame;
            return theme;
        }

        /// <summary>
        /// DateRangePickerButtonTheme, the look of the picker's two date buttons: the frame of
        /// <see cref="BuildTemplate" /> without a surface of its own, whose overlay shows while the
        /// pointer is over it or presses it, and whose glow outlines it while it has keyboard focus.
        /// </summary>
        public static unsafe object BuildDateRangePickerButtonTheme(IServiceProvider serviceProvider)
        {
            var context = CreateContext(serviceProvider);
            var theme = new ControlTheme { TargetType = typeof(Button) };
            context.PushParent(theme);
            theme.Add(new Setter(TemplatedControl.BackgroundProperty, Brushes.Transparent));
            theme.Add(new Setter(TemplatedControl.BorderBrushProperty, Brushes.Transparent));
            theme.Add(new Setter(TemplatedControl.BorderThicknessProperty, new Thickness(0)));
            theme.Add(new Setter(TemplatedControl.PaddingProperty, new Thickness(8, 4)));
            AddHoverTemplate(context, theme, &BuildTemplate, "Indicator");

            var pressed = new Style(x => x.Nesting().Class(":pressed").Template().OfType<Border>().Name("Indicator"));
            pressed.Add(new Setter(Visual.OpacityProperty, 1d));
            pressed.Add(new Setter(Border.BackgroundProperty, Resource(context, "OverlayFullBackgroundBrush")));
            theme.Add(pressed);
            var focused = new Style(x => x.Nesting().Class(":focus-visible").Template().OfType<Border>().Name("GlowBorder"));
            focused.Add(new Setter(Border.BorderBrushProperty, Resource(context, "ControlAccentInteractiveBorderBrush")));
            theme.Add(focused);
            context.PopParent();
            return theme;
        }
    }
}
