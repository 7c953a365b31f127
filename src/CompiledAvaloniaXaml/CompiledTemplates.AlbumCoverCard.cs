using System;
using Avalonia;
using Avalonia.Controls;
using Avalonia.Controls.Primitives;
using Avalonia.Input;
using Avalonia.Layout;
using Avalonia.Markup.Xaml.MarkupExtensions;
using Avalonia.Markup.Xaml.Templates;
using Avalonia.Markup.Xaml.XamlIl.Runtime;
using Avalonia.Media;
using Avalonia.Styling;

namespace CompiledAvaloniaXaml;

public partial class CompiledTemplates
{
    private partial class BorderTemplateClosure
    {
        /// <summary>
        /// The control theme of AlbumCoverCard: the layer surface with the card's padding and
        /// corners, the template of BuildBorderTemplate, and its outline shown while the pointer
        /// is over the card.
        /// </summary>
        public static unsafe object Build_1(IServiceProvider serviceProvider)
        {
            var context = CreateContext(serviceProvider);

            object Resource(string key)
            {
                context.ProvideTargetProperty = XamlIlHelpers.ins();
                var value = new StaticResourceExtension(key).ProvideValue(context);
                context.ProvideTargetProperty = null;
                return value!;
            }

            var theme = new ControlTheme { TargetType = typeof(global::Polymerium.Avalonia.Controls.AlbumCoverCard) };
            context.PushParent(theme);
            theme.Add(new Setter(TemplatedControl.BackgroundProperty, Resource("LayerBackgroundBrush")));
            theme.Add(new Setter(TemplatedControl.BorderBrushProperty, Resource("ControlBorderBrush")));
            theme.Add(new Setter(TemplatedControl.BorderThicknessProperty, new Thickness(1)));
            theme.Add(new Setter(TemplatedControl.CornerRadiusProperty, Resource("MediumCornerRadius")));
            theme.Add(new Setter(TemplatedControl.PaddingProperty, new Thickness(12)));
            theme.Add(new Setter(ContentControl.HorizontalContentAlignmentProperty, HorizontalAlignment.Stretch));
            theme.Add(new Setter(ContentControl.VerticalContentAlignmentProperty, VerticalAlignment.Stretch));
            theme.Add(new Setter(InputElement.CursorProperty, new Cursor(StandardCursorType.Hand)));
            var template = new ControlTemplate();
            context.PushParent(template);
            template.Content = XamlIlRuntimeHelpers.DeferredTransformationFactoryV3<Control>(
                (nint)(delegate*<IServiceProvider, object>)&BuildBorderTemplate, context);
            context.PopParent();
            theme.Add(new Setter(TemplatedControl.TemplateProperty, template));
            var hover = new Style(x => x.Nesting().Class(":pointerover").Template().OfType<Border>().Name("Border"));
            hover.Add(new Setter(Visual.OpacityProperty, 1d));
            theme.Add(hover);
            context.PopParent();
            return theme;
        }
    }
}
