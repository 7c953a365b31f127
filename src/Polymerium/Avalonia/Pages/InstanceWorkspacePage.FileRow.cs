/*
 * Builds, in code, a two-row grid that shows one file or folder entry: the name on top, then a
 * horizontal row with type, last-modified time and size. Build_7 creates each control and adds it
 * to its parent. It takes brushes and font weight from application resources through
 * SetStaticResource. It attaches compiled bindings made by CreateBinding that read properties of
 * the row's data context.
 */
using System;
using Avalonia;
using Avalonia.Controls;
using Avalonia.Data;
using Avalonia.Data.Core;
using Avalonia.Layout;
using Avalonia.Markup.Xaml.MarkupExtensions;
using Avalonia.Markup.Xaml.MarkupExtensions.CompiledBindings;
using Avalonia.Media;
using CompiledAvaloniaXaml;
using Polymerium.Avalonia.Controls;
using Polymerium.Avalonia.Converters;

namespace Polymerium.Avalonia.Pages;

public partial class InstanceWorkspacePage : Subpage
{
    private partial class XamlClosure_118
    {
        public static object Build_7(IServiceProvider serviceProvider)
        {
            // Both rows size to their content, and RowSpacing puts a 4-pixel gap between the title
            // and the details row.
            Grid layoutRoot = new Grid
            {
                ColumnSpacing = 12,
                RowDefinitions = new RowDefinitions
                {
                    new RowDefinition(new GridLength(0, GridUnitType.Auto)),
                    new RowDefinition(new GridLength(0, GridUnitType.Auto))
                },
                RowSpacing = 4
            };

            TextBlock title = new TextBlock
            {
                VerticalAlignment = VerticalAlignment.Center
            };
            layoutRoot.Children.Add(title);
            Grid.SetRow(title, 0);
            // If the resource key is missing, the font weight stays at its default instead of
            // raising an error.
            SetStaticResource(title, TextBlock.FontWeightProperty, "ControlStrongFontWeight");
            title.Bind(TextBlock.TextProperty, CreateBinding(XamlIlHelpers.Path()));
            // CharacterEllipsis cuts long names with an ellipsis, so they stay on one line instead
            // of widening the row.
            title.TextTrimming = TextTrimming.CharacterEllipsis;

            StackPanel details = new StackPanel
            {
                Orientation = Orientation.Horizontal,
                Spacing = 8
            };
            layoutRoot.Children.Add(details);
            Grid.SetRow(details, 1);

            TextBlock detailText = new TextBlock();
            details.Children.Add(detailText);
            SetStaticResource(detailText, TextBlock.ForegroundProperty, "ControlSecondaryForegroundBrush");
            detailText.Bind(TextBlock.TextProperty, CreateBinding(XamlIlHelpers.Type()));

            TextBlock dateText = new TextBlock();
            details.Children.Add(dateText);
            SetStaticResource(dateText, TextBlock.ForegroundProperty, "ControlSecondaryForegroundBrush");
            CompiledBindingExtension dateBinding = CreateBinding(XamlIlHelpers.LastModified());
            // The "g" format gives a date value as short date plus short time in the current
            // culture.
            dateBinding.StringFormat = "{0:g}";
            dateText.Bind(TextBlock.TextProperty, dateBinding);

            TextBlock sizeText = new TextBlock();
            details.Children.Add(sizeText);
            // The negated binding shows the size only when IsDirectory is false, so folders show
            // no size.
            sizeText.Bind(Visual.IsVisibleProperty, CreateBinding(XamlIlHelpers.IsDirectory(), true));
            SetStaticResource(sizeText, TextBlock.ForegroundProperty, "ControlSecondaryForegroundBrush");
            CompiledBindingExtension sizeBinding = CreateBinding(XamlIlHelpers.Size());
            // OneTime reads Size once when the data context is set, so later changes to Size do
            // not refresh the label.
            sizeBinding.Mode = BindingMode.OneTime;
            sizeBinding.Converter = HumanizerConverters.ByteSize;
            sizeText.Bind(TextBlock.TextProperty, sizeBinding);

            return layoutRoot;
        }

        private static CompiledBindingExtension CreateBinding(IPropertyInfo property, bool negate = false)
        {
            CompiledBindingPathBuilder builder = new CompiledBindingPathBuilder();
            if (negate)
            {
                // Not() goes into the path before the property, so the boolean read from that
                // property is inverted before it reaches the target.
                builder = builder.Not();
            }

            // The accessor factory reads the property through INotifyPropertyChanged, so bindings
            // that are not OneTime follow later changes.
            return new CompiledBindingExtension(builder
                .Property(property, PropertyInfoAccessorFactory.CreateInpcPropertyAccessor)
                .Build());
        }

        private static void SetStaticResource(AvaloniaObject target, AvaloniaProperty property, string key)
        {
            // With no current application or no matching key, the target property is left
            // unchanged.
            if (Application.Current != null && Application.Current.TryFindResource(key, out object? value))
            {
                target.SetValue(property, value);
            }
        }
    }
}
