/*
 * Static factory methods that each build one fresh piece of an Avalonia visual tree and share no
 * state. Three of them return labels whose text comes from a localized lookup of a bound "Key".
 * The rest build an 8-pixel-spaced wrap panel, a virtualizing stack panel, and a bordered check
 * box for a selectable item.
 */
using System;
using Avalonia;
using Avalonia.Controls;
using Avalonia.Controls.Documents;
using Avalonia.Controls.Primitives;
using Avalonia.Data;
using Avalonia.Layout;
using Polymerium.Avalonia.Controls;
using Polymerium.Avalonia.Converters;

namespace Polymerium.Avalonia.Pages;

public partial class InstanceSetupPage : Subpage
{
    private partial class XamlClosure_110
    {
        /// <summary>
        /// The three label builders are identical, and each call returns a new TextBlock, so no
        /// control is shared between uses.
        /// </summary>
        public static object? Build_11(IServiceProvider serviceProvider) => BuildLocalizedLabel(serviceProvider);

        public static object? Build_12(IServiceProvider serviceProvider) => BuildLocalizedLabel(serviceProvider);

        public static object? Build_13(IServiceProvider serviceProvider) => BuildLocalizedLabel(serviceProvider);

        public static object? Build_14(IServiceProvider serviceProvider)
        {
            var panel = new WrapPanel();
            panel.SetValue(WrapPanel.ItemSpacingProperty, 8D, BindingPriority.LocalValue);
            panel.SetValue(WrapPanel.LineSpacingProperty, 8D, BindingPriority.LocalValue);
            return panel;
        }

        public static object? Build_15(IServiceProvider serviceProvider)
        {
            var border = new Border
            {
                Padding = new Thickness(8D, 8D, 8D, 8D),
                BorderThickness = new Thickness(1D, 1D, 1D, 1D)
            };
            // Resource observables resolve keys by walking up from the border, so the brush and
            // radius arrive once it joins a tree and update whenever the resource changes.
            border.Bind(Border.BorderBrushProperty, border.GetResourceObservable("ControlBorderBrush"));
            border.Bind(Border.CornerRadiusProperty, border.GetResourceObservable("SmallCornerRadius"));

            var checkBox = new CheckBox();
            // Two-way mode lets ticking the box write back to the data item's IsSelected, not just
            // reflect it.
            checkBox.Bind(ToggleButton.IsCheckedProperty, new Binding("IsSelected") { Mode = BindingMode.TwoWay });
            border.Child = checkBox;

            var content = new StackPanel
            {
                Orientation = Orientation.Horizontal,
                Spacing = 4D
            };
            checkBox.Content = content;

            var name = new TextBlock();
            name.Bind(TextBlock.TextProperty, new Binding("Name"));
            content.Children.Add(name);

            var secondary = new TextBlock();
            secondary.Bind(TextBlock.ForegroundProperty, secondary.GetResourceObservable("ControlSecondaryForegroundBrush"));
            content.Children.Add(secondary);

            var version = new Run();
            // One-time mode reads Version once when the data context is set, so later changes to
            // it are not shown.
            version.Bind(Run.TextProperty, new Binding("Version") { Mode = BindingMode.OneTime });

            // These five runs render a Version of "1.2" as "( 1.2 )".
            secondary.Inlines!.Add(new Run { Text = "(" });
            secondary.Inlines.Add(new Run { Text = " " });
            secondary.Inlines.Add(version);
            secondary.Inlines.Add(new Run { Text = " " });
            secondary.Inlines.Add(new Run { Text = ")" });

            return border;
        }

        /// <summary>
        /// Creates containers only for items in view, so long lists stay cheap.
        /// </summary>
        public static object? Build_16(IServiceProvider serviceProvider) => new VirtualizingStackPanel();

        private static TextBlock BuildLocalizedLabel(IServiceProvider serviceProvider)
        {
            var textBlock = new TextBlock();
            var value = new LocalizedKeyExtension(new Binding("Key")).ProvideValue(serviceProvider);
            // The extension may yield a binding to follow or a fixed string; each case is applied
            // differently.
            if (value is BindingBase binding)
            {
                textBlock.Bind(TextBlock.TextProperty, binding);
            }
            else
            {
                // Any other result makes the as-cast yield null, which leaves the label empty.
                textBlock.Text = value as string;
            }

            return textBlock;
        }
    }
}
