/*
 * Builds the control theme for BlurBackdrop in two stages that share one context and its parent
 * stack. Build_1 runs when the theme is loaded. It yields a ControlTheme with a transparent
 * Background setter and a Template setter whose tree is not built yet. That tree comes from
 * Build_2, which the template calls through a deferred factory and which returns a Panel holding
 * the acrylic layer and the content presenter. Every PushParent is paired with a PopParent in
 * reverse order.
 */
using System;
using System.ComponentModel;
using Avalonia;
using Avalonia.Controls;
using Avalonia.Controls.Presenters;
using Avalonia.Controls.Primitives;
using Avalonia.Data;
using Avalonia.Markup.Xaml.MarkupExtensions;
using Avalonia.Markup.Xaml.Templates;
using Avalonia.Markup.Xaml.XamlIl.Runtime;
using Avalonia.Media;
using Avalonia.Styling;

namespace CompiledAvaloniaXaml;

public partial class CompiledThemes
{
    private partial class XamlClosure_10
    {
        /// <summary>
        /// The control theme of BlurBackdrop (Controls/BlurBackdrop.axaml): a deferred template of
        /// an acrylic border tinted with BlurBackdropTintColor under the content.
        /// </summary>
        public static unsafe object Build_1(IServiceProvider serviceProvider)
        {
            var context = CreateContext(serviceProvider);
            var theme = new ControlTheme { TargetType = typeof(global::Polymerium.Avalonia.Controls.BlurBackdrop) };
            context.PushParent(theme);
            // A Background set on a BlurBackdrop instance outranks this theme setter. The acrylic
            // layer never reads Background, so it keeps its own tint either way.
            theme.Add(new Setter(TemplatedControl.BackgroundProperty, Brushes.Transparent));
            var template = new ControlTemplate();
            context.PushParent(template);
            // Build_2 is passed as a function pointer together with the current context. The
            // panel, acrylic border and presenter are therefore created when a control applies the
            // template, not when the theme loads.
            template.Content = XamlIlRuntimeHelpers.DeferredTransformationFactoryV3<Control>(
                (nint)(delegate*<IServiceProvider, object>)&Build_2, context);
            context.PopParent();
            theme.Add(new Setter(TemplatedControl.TemplateProperty, template));
            context.PopParent();
            return theme;
        }

        /// <summary>
        /// The backdrop template: the acrylic layer, tinted per theme variant through a dynamic
        /// resource, fills the control behind the presented content.
        /// </summary>
        public static object Build_2(IServiceProvider serviceProvider)
        {
            var context = CreateContext(serviceProvider);
            var root = new Panel();
            // The panel becomes the context's root before any child exists, so it is already in
            // place while the parts are created, named and bound.
            context.IntermediateRoot = root;
            ((ISupportInitialize)root).BeginInit();
            context.PushParent(root);

            var acrylic = new ExperimentalAcrylicBorder { Name = "PART_Acrylic" };
            ((ISupportInitialize)acrylic).BeginInit();
            // The acrylic border is added before the presenter, so the Panel draws it first and
            // the content renders on top of it.
            root.Children.Add(acrylic);
            // The border goes into the template's name scope under PART_Acrylic, alongside
            // PART_ContentPresenter.
            context.AvaloniaNameScope.Register("PART_Acrylic", acrylic);
            context.PushParent(acrylic);
            acrylic.Bind(ExperimentalAcrylicBorder.CornerRadiusProperty,
                         new TemplateBinding(TemplatedControl.CornerRadiusProperty).ProvideValue());
            var material = new ExperimentalAcrylicMaterial
            {
                BackgroundSource = AcrylicBackgroundSource.Digger,
                TintOpacity = 1,
                MaterialOpacity = 0.6
            };
            context.PushParent(material);
            // Tint and fallback each get their own DynamicResourceExtension on the same key. A
            // change to BlurBackdropTintColor, for example on a theme variant switch, therefore
            // updates both colours together.
            context.ProvideTargetProperty = ExperimentalAcrylicMaterial.TintColorProperty;
            var tint = new DynamicResourceExtension("BlurBackdropTintColor").ProvideValue(context);
            context.ProvideTargetProperty = null;
            material.Bind(ExperimentalAcrylicMaterial.TintColorProperty, tint);
            context.ProvideTargetProperty = ExperimentalAcrylicMaterial.FallbackColorProperty;
            var fallback = new DynamicResourceExtension("BlurBackdropTintColor").ProvideValue(context);
            context.ProvideTargetProperty = null;
            material.Bind(ExperimentalAcrylicMaterial.FallbackColorProperty, fallback);
            context.PopParent();
            // The material is stored at Template priority only after both of its bindings are
            // attached.
            acrylic.SetValue(ExperimentalAcrylicBorder.MaterialProperty, material, BindingPriority.Template);
            context.PopParent();
            ((ISupportInitialize)acrylic).EndInit();

            var presenter = new ContentPresenter { Name = "PART_ContentPresenter" };
            ((ISupportInitialize)presenter).BeginInit();
            root.Children.Add(presenter);
            context.AvaloniaNameScope.Register("PART_ContentPresenter", presenter);
            // Padding, Content, ContentTemplate and both content alignments are forwarded through
            // template bindings. The control's CornerRadius reaches only the acrylic border.
            presenter.Bind(ContentPresenter.PaddingProperty, new TemplateBinding(TemplatedControl.PaddingProperty).ProvideValue());
            presenter.Bind(ContentPresenter.ContentProperty, new TemplateBinding(ContentControl.ContentProperty).ProvideValue());
            presenter.Bind(ContentPresenter.ContentTemplateProperty,
                           new TemplateBinding(ContentControl.ContentTemplateProperty).ProvideValue());
            presenter.Bind(ContentPresenter.HorizontalContentAlignmentProperty,
                           new TemplateBinding(ContentControl.HorizontalContentAlignmentProperty).ProvideValue());
            presenter.Bind(ContentPresenter.VerticalContentAlignmentProperty,
                           new TemplateBinding(ContentControl.VerticalContentAlignmentProperty).ProvideValue());
            ((ISupportInitialize)presenter).EndInit();

            context.PopParent();
            ((ISupportInitialize)root).EndInit();
            return root;
        }
    }
}
