using System;
using Avalonia;
using Avalonia.Controls;
using Avalonia.Controls.Primitives;
using Avalonia.Media;
using Avalonia.Media.Transformation;
using Avalonia.Styling;

namespace CompiledAvaloniaXaml;

public partial class CompiledTemplates
{
    /// <summary>
    /// The control theme of a dependency row (InstancePackageDependencyButton,
    /// PackageDependencyButton): borderless, its template built by <paramref name="content" />; the
    /// overlay shows while the pointer is over the row and the accent bar slides in while it is checked.
    /// </summary>
    internal static unsafe ControlTheme BuildDependencyButtonTheme(XamlIlContext.Context<ResourceDictionary> context,
        Type targetType, delegate*<IServiceProvider, object> content)
    {
        var theme = new ControlTheme { TargetType = targetType };
        context.PushParent(theme);
        var cornerRadius = Resource(context, "SmallCornerRadius");
        theme.Add(new Setter(TemplatedControl.BackgroundProperty, Brushes.Transparent));
        theme.Add(new Setter(TemplatedControl.BorderBrushProperty, Brushes.Transparent));
        theme.Add(new Setter(TemplatedControl.BorderThicknessProperty, new Thickness(1)));
        theme.Add(new Setter(TemplatedControl.CornerRadiusProperty, cornerRadius));
        theme.Add(new Setter(TemplatedControl.PaddingProperty, new Thickness(8, 6)));
        AddHoverTemplate(context, theme, content, "Overlay");
        var selected = new Style(x => x.Nesting().Class(":checked").Template().OfType<Border>().Name("Indicator"));
        selected.Add(new Setter(Visual.OpacityProperty, 1d));
        selected.Add(new Setter(Visual.RenderTransformProperty, TransformOperations.Parse("translateX(0px)")));
        theme.Add(selected);
        context.PopParent();
        return theme;
    }

    private partial class TemplateClosure
    {
        /// <summary>The control theme of InstancePackageDependencyButton, its template BuildContent.</summary>
        public static unsafe object Build_1(IServiceProvider serviceProvider) =>
            BuildDependencyButtonTheme(CreateContext(serviceProvider),
                typeof(global::Polymerium.Avalonia.Controls.InstancePackageDependencyButton), &BuildContent);
    }
}
