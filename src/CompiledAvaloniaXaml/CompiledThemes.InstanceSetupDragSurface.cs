/*
 * Builds the InstanceSetupDragSurface theme in code. Build_1 returns the control theme and hands
 * its template content to Build_2 as a deferred factory. Build_3 returns the vertical panel that
 * stacks the drop targets, and Build_4 returns one drop-target row bound to its data item. Each
 * builder starts from a context made over the caller's service provider, records what it is
 * building on the parent stack or in IntermediateRoot, and unwinds that state before returning.
 */
using System;
using System.ComponentModel;
using Avalonia;
using Avalonia.Controls;
using Avalonia.Data;
using Avalonia.Data.Converters;
using Avalonia.Layout;
using Avalonia.Markup.Xaml.MarkupExtensions;
using Avalonia.Markup.Xaml.Templates;
using Avalonia.Markup.Xaml.XamlIl.Runtime;
using Avalonia.Media;
using Avalonia.Styling;
using FluentIcons.Avalonia;
using FluentIcons.Avalonia.Internals;
using Polymerium.Avalonia.Controls;

namespace CompiledAvaloniaXaml;

public partial class CompiledThemes
{
    private partial class XamlClosure_28
    {
        /// <summary>
        /// The control theme of InstanceSetupDragSurface: the hosted content fills the surface and
        /// the deferred template of Build_2 lays the drag overlay over it.
        /// </summary>
        public static unsafe object Build_1(IServiceProvider serviceProvider)
        {
            var context = CreateContext(serviceProvider);
            var theme = new ControlTheme { TargetType = typeof(InstanceSetupDragSurface) };
            // The theme stays pushed until the template setter has been added, so everything
            // resolved in between sees the theme as an ancestor.
            context.PushParent(theme);
            theme.Add(new Setter(ContentControl.HorizontalContentAlignmentProperty, HorizontalAlignment.Stretch));
            theme.Add(new Setter(ContentControl.VerticalContentAlignmentProperty, VerticalAlignment.Stretch));
            var template = new ControlTemplate();
            context.PushParent(template);
            // The address of Build_2 is passed as a raw function pointer, which is why the method
            // is unsafe. The factory receives the context while the template is the top parent.
            template.Content = XamlIlRuntimeHelpers.DeferredTransformationFactoryV3<Control>(
                (nint)(delegate*<IServiceProvider, object>)&Build_2, context);
            context.PopParent();
            theme.Add(new Setter(Avalonia.Controls.Primitives.TemplatedControl.TemplateProperty, template));
            context.PopParent();
            return theme;
        }

        /// <summary>The panel of the drop targets: one under the other, 4 apart.</summary>
        public static object Build_3(IServiceProvider serviceProvider)
        {
            var context = CreateContext(serviceProvider);
            // The panel is recorded as the context's root object before any value is set on it,
            // and the cast reads it back from there.
            context.IntermediateRoot = new StackPanel();
            var panel = (StackPanel)context.IntermediateRoot;
            ((ISupportInitialize)panel).BeginInit();
            // Template priority lets a value set locally on the panel later win over these
            // defaults.
            panel.SetValue(StackPanel.OrientationProperty, Orientation.Vertical, BindingPriority.Template);
            panel.SetValue(StackPanel.SpacingProperty, 4d, BindingPriority.Template);
            ((ISupportInitialize)panel).EndInit();
            return panel;
        }

        /// <summary>
        /// One drop target: its icon and label in a rounded row that takes the accent while the
        /// pointer is over it (TargetItem.IsActive).
        /// </summary>
        public static object Build_4(IServiceProvider serviceProvider)
        {
            var context = CreateContext(serviceProvider);

            // Sets the target property only for the one ProvideValue call and clears it
            // afterwards. The ! silences the nullable warning but does not stop a null from
            // passing through.
            object Resource(string key, AvaloniaProperty property)
            {
                context.ProvideTargetProperty = property;
                var value = new StaticResourceExtension(key).ProvideValue(context);
                context.ProvideTargetProperty = null;
                return value!;
            }

            var row = new Border();
            context.IntermediateRoot = row;
            ((ISupportInitialize)row).BeginInit();
            context.PushParent(row);
            row.SetValue(Decorator.PaddingProperty, new Thickness(10, 6), BindingPriority.Template);
            row.SetValue(Border.BorderThicknessProperty, new Thickness(1), BindingPriority.Template);
            row.SetValue(Border.CornerRadiusProperty, Resource("SmallCornerRadius", Border.CornerRadiusProperty), BindingPriority.Template);
            // The three brushes are resolved once per row and captured by the converters below.
            // Flipping IsActive therefore swaps between objects that are already resolved.
            var idle = (IBrush)Resource("ControlTranslucentHalfBackgroundBrush", Border.BackgroundProperty);
            var active = (IBrush)Resource("ControlAccentTranslucentFullBackgroundBrush", Border.BackgroundProperty);
            var activeBorder = (IBrush)Resource("ControlAccentInteractiveBorderBrush", Border.BorderBrushProperty);
            // nameof yields just "IsActive", so the path is read from the row's data context. True
            // gives the accent background and false gives the translucent half one.
            row.Bind(Border.BackgroundProperty, new Binding(nameof(InstanceSetupDragSurface.TargetItem.IsActive))
            {
                Converter = new FuncValueConverter<bool, IBrush>(isActive => isActive ? active : idle)
            });
            // The border stays 1 px thick in both states and only turns Transparent when inactive.
            // Activating a row changes its colour without shifting its layout.
            row.Bind(Border.BorderBrushProperty, new Binding(nameof(InstanceSetupDragSurface.TargetItem.IsActive))
            {
                Converter = new FuncValueConverter<bool, IBrush>(isActive => isActive ? activeBorder : Brushes.Transparent)
            });

            // "Auto,*" sizes the first column to the icon and gives the label all the remaining
            // width. The ellipsis trimming then cuts a long label to fit that width.
            var grid = new Grid { ColumnDefinitions = new ColumnDefinitions("Auto,*") };
            grid.SetValue(Grid.ColumnSpacingProperty, 8d, BindingPriority.Template);
            row.Child = grid;

            var icon = new SymbolIcon();
            grid.Children.Add(icon);
            icon.SetValue(Layoutable.VerticalAlignmentProperty, VerticalAlignment.Center, BindingPriority.Template);
            icon.SetValue(GenericIcon.FontSizeProperty, Resource("MediumFontSize", GenericIcon.FontSizeProperty), BindingPriority.Template);
            icon.Bind(SymbolIcon.SymbolProperty, new Binding(nameof(InstanceSetupDragSurface.TargetItem.Icon)));

            var label = new TextBlock();
            grid.Children.Add(label);
            Grid.SetColumn(label, 1);
            label.SetValue(Layoutable.VerticalAlignmentProperty, VerticalAlignment.Center, BindingPriority.Template);
            label.SetValue(TextBlock.TextTrimmingProperty, TextTrimming.CharacterEllipsis, BindingPriority.Template);
            label.Bind(TextBlock.TextProperty, new Binding(nameof(InstanceSetupDragSurface.TargetItem.Label)));

            // The row is popped before EndInit, the reverse of the push that followed BeginInit.
            context.PopParent();
            ((ISupportInitialize)row).EndInit();
            return row;
        }
    }
}
