using System;
using Avalonia;
using Avalonia.Controls;
using Avalonia.Controls.Primitives;
using Avalonia.Layout;
using Avalonia.Styling;

namespace CompiledAvaloniaXaml;

public partial class CompiledTemplates
{
    /// <summary>
    /// The theme of a card control: the layer surface with the card's border, padding and corners,
    /// <paramref name="extra" />, the template that <paramref name="content" /> builds, and its
    /// outline (the template's Border) shown while the pointer is over the card.
    /// </summary>
    private static unsafe ControlTheme BuildLayerCardTheme(IServiceProvider serviceProvider, Type targetType,
        delegate*<IServiceProvider, object> content, Setter extra)
    {
        var context = CreateContext(serviceProvider);
        var theme = new ControlTheme { TargetType = targetType };
        context.PushParent(theme);
        theme.Add(new Setter(TemplatedControl.BackgroundProperty, Resource(context, "LayerBackgroundBrush")));
        theme.Add(new Setter(TemplatedControl.BorderBrushProperty, Resource(context, "ControlBorderBrush")));
        theme.Add(new Setter(TemplatedControl.BorderThicknessProperty, new Thickness(1)));
        theme.Add(new Setter(TemplatedControl.CornerRadiusProperty, Resource(context, "MediumCornerRadius")));
        theme.Add(new Setter(TemplatedControl.PaddingProperty, new Thickness(12)));
        theme.Add(extra);
        theme.Add(new Setter(ContentControl.HorizontalContentAlignmentProperty, HorizontalAlignment.Stretch));
        AddHoverTemplate(context, theme, content, "Border");
        context.PopParent();
        return theme;
    }

    private partial class BorderTemplateClosure
    {
        /// <summary>
        /// The control theme of AlbumCoverCard: the card theme with its content stretched both
        /// ways and the template of BuildBorderTemplate.
        /// </summary>
        public static unsafe object Build_1(IServiceProvider serviceProvider) =>
            BuildLayerCardTheme(serviceProvider, typeof(global::Polymerium.Avalonia.Controls.AlbumCoverCard), &BuildBorderTemplate,
                new Setter(ContentControl.VerticalContentAlignmentProperty, VerticalAlignment.Stretch));
    }
}
