/*
 * Builds the RecipeItemButton control theme in code. It inherits the Button theme, found as a
 * static resource, then overrides alignment, padding and content. One context keeps a stack of
 * parents so the resource lookup and the deferred template resolve against the objects being
 * built, and every push is matched by a pop.
 */
using System;
using Avalonia;
using Avalonia.Controls;
using Avalonia.Controls.Primitives;
using Avalonia.Layout;
using Avalonia.Markup.Xaml.MarkupExtensions;
using Avalonia.Markup.Xaml.Templates;
using Avalonia.Markup.Xaml.XamlIl.Runtime;
using Avalonia.Styling;

namespace CompiledAvaloniaXaml;

public partial class CompiledThemes
{
    private partial class XamlClosure_36
    {
        /// <summary>
        /// RecipeItemButtonTheme: a button (the application's button look, hover and press
        /// included) stretched across the list, whose content is the card of Build_3, built anew
        /// for each button.
        /// </summary>
        public static unsafe object Build_1(IServiceProvider serviceProvider)
        {
            var context = CreateContext(serviceProvider);
            var theme = new ControlTheme();
            context.PushParent(theme);
            // The target property is set only while the static resource resolves, so the extension
            // knows it fills BasedOn, and it is cleared right after.
            context.ProvideTargetProperty = XamlIlHelpers.ControlThemeBasedOn();
            var basedOn = new StaticResourceExtension(typeof(Button)).ProvideValue(context);
            context.ProvideTargetProperty = null;
            theme.BasedOn = (ControlTheme?)basedOn;
            theme.TargetType = typeof(global::Polymerium.Avalonia.Controls.RecipeItemButton);
            theme.Add(new Setter(Layoutable.HorizontalAlignmentProperty, HorizontalAlignment.Stretch));
            theme.Add(new Setter(ContentControl.HorizontalContentAlignmentProperty, HorizontalAlignment.Stretch));
            theme.Add(new Setter(TemplatedControl.PaddingProperty, new Thickness(0)));
            var content = new Template();
            context.PushParent(content);
            // Build_3 is wrapped in a deferred factory, so each button gets its own card instead
            // of sharing one control instance.
            content.Content = XamlIlRuntimeHelpers.DeferredTransformationFactoryV3<Control>(
                (nint)(delegate*<IServiceProvider, object>)&Build_3, context);
            context.PopParent();
            theme.Add(new Setter(ContentControl.ContentProperty, content));
            // Pops the theme, the last parent left, so the stack is as it was on entry.
            context.PopParent();
            return theme;
        }
    }
}
