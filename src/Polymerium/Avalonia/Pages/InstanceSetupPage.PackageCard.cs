/*
 * Builds a package card in code: a Border wrapping a Plaque, whose header holds a version row with
 * a switch-version button and whose content holds a thumbnail, the name, a source hyperlink with a
 * detailed tooltip, and an open button. Text and image bindings read the card's own DataContext.
 * The two buttons instead take their commands from the DataContext of the enclosing
 * InstanceSetupPage through PageCommand. Styling values are copied from application resources by
 * SetResource, and localized text comes from TranslateExtension values passed to Apply.
 */
using System;
using AsyncImageLoader;
using Avalonia;
using Avalonia.Controls;
using Avalonia.Controls.Primitives;
using Avalonia.Data;
using Avalonia.Layout;
using Avalonia.Media;
using FluentIcons.Avalonia;
using FluentIcons.Avalonia.Internals;
using FluentIcons.Common;
using Huskui.Avalonia.Converters;
using Irihi.Lingua.Extensions;
using Polymerium.Avalonia.Controls;

namespace Polymerium.Avalonia.Pages;

public partial class InstanceSetupPage : Subpage
{
    private partial class XamlClosure_110
    {
        /// <summary>
        /// Each call creates a new control tree and returns its root Border, so cards never share
        /// controls. The serviceProvider is used only so the TranslateExtension instances can
        /// produce their values.
        /// </summary>
        public static object Build_10(IServiceProvider serviceProvider)
        {
            var root = new Border { MaxWidth = 320d };
            // SetResource copies the resource value once, at build time, and creates no dynamic
            // link. A later theme-variant change therefore does not update properties set this
            // way.
            SetResource(root, Border.BackgroundProperty, "ControlTranslucentFullBackgroundBrush");
            SetResource(root, Border.CornerRadiusProperty, "MediumCornerRadius");

            var plaque = new Plaque();
            root.Child = plaque;

            // Header: version row with switch button
            var header = new Grid
            {
                ColumnDefinitions = new ColumnDefinitions("Auto,*,Auto"),
                ColumnSpacing = 4d
            };
            Grid.SetRow(header, 1);
            plaque.Header = header;

            var versionIcon = new SymbolIcon
            {
                Margin = new Thickness(6d, 0d, 0d, 0d),
                Symbol = (Symbol)162
            };
            Grid.SetColumn(versionIcon, 0);
            SetResource(versionIcon, GenericIcon.FontSizeProperty, "SmallFontSize");
            header.Children.Add(versionIcon);

            var versionText = new TextBlock
            {
                VerticalAlignment = VerticalAlignment.Center,
                TextTrimming = TextTrimming.CharacterEllipsis
            };
            Grid.SetColumn(versionText, 1);
            // While Version cannot be resolved, for example before a DataContext is set, the text
            // shows the fallback "Version". The tooltip binding has no fallback, so the tip stays
            // unset in that case.
            versionText.Bind(TextBlock.TextProperty, new Binding("Version") { FallbackValue = "Version" });
            versionText.Bind(ToolTip.TipProperty, new Binding("Version"));
            header.Children.Add(versionText);

            var switchVersionButton = new Button();
            Grid.SetColumn(switchVersionButton, 2);
            switchVersionButton.Classes.Add("Small");
            // The command is resolved on the page's DataContext, not the card's. No
            // CommandParameter is set here.
            switchVersionButton.Bind(Button.CommandProperty, PageCommand("SwitchVersionCommand"));
            // ProvideValue may return either a binding or a plain value, and Apply handles both
            // forms.
            Apply(switchVersionButton, ContentControl.ContentProperty,
                  new TranslateExtension(LanguageManager.Keys.InstanceSetupPage_SwitchVersionButtonText)
                     .ProvideValue(serviceProvider));
            SetResource(switchVersionButton, StyledElement.ThemeProperty, "OutlineButtonTheme");
            header.Children.Add(switchVersionButton);

            // Content: thumbnail, name, source link and open button
            var content = new Grid
            {
                ColumnDefinitions = new ColumnDefinitions("Auto,*,Auto"),
                ColumnSpacing = 8d
            };
            plaque.Content = content;

            var thumbnail = new Border { Width = 42d, Height = 42d };
            Grid.SetColumn(thumbnail, 0);
            SetResource(thumbnail, Border.CornerRadiusProperty, "SmallCornerRadius");
            var thumbnailBrush = new ImageBrush { Stretch = Stretch.UniformToFill };
            // A null fallback leaves the brush without an image, so the 42x42 border stays blank
            // until a thumbnail loads. A brush has no DataContext of its own, so the binding reads
            // the border's.
            thumbnailBrush.Bind(ImageBrushLoader.SourceProperty,
                                new Binding("DataContext.Thumbnail") { Source = thumbnail, FallbackValue = null });
            thumbnail.Background = thumbnailBrush;
            content.Children.Add(thumbnail);

            var info = new StackPanel { VerticalAlignment = VerticalAlignment.Center, Spacing = 2d };
            Grid.SetColumn(info, 1);
            content.Children.Add(info);

            var nameText = new TextBlock { TextTrimming = TextTrimming.CharacterEllipsis };
            SetResource(nameText, TextBlock.FontSizeProperty, "LargeFontSize");
            SetResource(nameText, TextBlock.FontWeightProperty, "ControlStrongFontWeight");
            nameText.Bind(TextBlock.TextProperty, new Binding("Name") { FallbackValue = "Display" });
            nameText.Bind(ToolTip.TipProperty, new Binding("Name") { FallbackValue = "Name" });
            info.Children.Add(nameText);

            var sourceLink = new HyperlinkButton();
            sourceLink.Bind(HyperlinkButton.NavigateUriProperty, new Binding("SourceUrl"));
            info.Children.Add(sourceLink);

            var linkTip = new StackPanel { Spacing = 2d };
            ToolTip.SetTip(sourceLink, linkTip);

            var linkTipHeader = new Grid
            {
                ColumnDefinitions = new ColumnDefinitions("*,Auto"),
                ColumnSpacing = 4d
            };
            linkTip.Children.Add(linkTipHeader);

            var linkTipLabel = new TextBlock();
            Grid.SetColumn(linkTipLabel, 0);
            SetResource(linkTipLabel, TextBlock.FontSizeProperty, "SmallFontSize");
            SetResource(linkTipLabel, TextBlock.ForegroundProperty, "ControlSecondaryForegroundBrush");
            Apply(linkTipLabel, TextBlock.TextProperty,
                  new TranslateExtension(LanguageManager.Keys.Shared_ExternalLinkLabelText).ProvideValue(serviceProvider));
            linkTipHeader.Children.Add(linkTipLabel);

            var linkTipIcon = new SymbolIcon { Symbol = (Symbol)203 };
            Grid.SetColumn(linkTipIcon, 1);
            SetResource(linkTipIcon, GenericIcon.FontSizeProperty, "SmallFontSize");
            SetResource(linkTipIcon, TemplatedControl.ForegroundProperty, "ControlSecondaryForegroundBrush");
            linkTipHeader.Children.Add(linkTipIcon);

            var linkTipUrl = new TextBlock();
            // Rather than binding SourceUrl a second time, the URL text finds the nearest
            // HyperlinkButton ancestor and reads its NavigateUri. It therefore shows exactly the
            // value the link button holds.
            linkTipUrl.Bind(TextBlock.TextProperty,
                            new Binding("NavigateUri")
                            {
                                RelativeSource = new RelativeSource(RelativeSourceMode.FindAncestor)
                                {
                                    AncestorType = typeof(HyperlinkButton)
                                }
                            });
            linkTip.Children.Add(linkTipUrl);

            var linkContent = new StackPanel { Orientation = Orientation.Horizontal, Spacing = 4d };
            sourceLink.Content = linkContent;

            var linkLabel = new TextBlock();
            // The label is upper-cased by the converter, so a SourceLabel of "source" displays as
            // "SOURCE".
            linkLabel.Bind(TextBlock.TextProperty,
                           new Binding("SourceLabel")
                           {
                               FallbackValue = "LABEL",
                               Converter = StringConverters.ToUpper
                           });
            linkContent.Children.Add(linkLabel);

            var linkIcon = new SymbolIcon { Symbol = (Symbol)203 };
            SetResource(linkIcon, GenericIcon.FontSizeProperty, "MediumFontSize");
            linkContent.Children.Add(linkIcon);

            var openButton = new Button
            {
                Padding = new Thickness(8d, 8d, 8d, 8d),
                VerticalAlignment = VerticalAlignment.Center
            };
            Grid.SetColumn(openButton, 2);
            openButton.Bind(Button.CommandProperty, PageCommand("OpenReferenceCommand"));
            SetResource(openButton, TemplatedControl.CornerRadiusProperty, "FullCornerRadius");
            var openIcon = new SymbolIcon { Symbol = (Symbol)21 };
            SetResource(openIcon, GenericIcon.FontSizeProperty, "LargeFontSize");
            openButton.Content = openIcon;
            content.Children.Add(openButton);

            return root;
        }

        /// <summary>
        /// Prefixes the command name with "DataContext." and resolves it on the nearest
        /// InstanceSetupPage ancestor. For example, "OpenReferenceCommand" becomes the path
        /// "DataContext.OpenReferenceCommand". The null fallback leaves Command null while the card
        /// is not placed under such a page.
        /// </summary>
        private static Binding PageCommand(string command) =>
            new("DataContext." + command)
            {
                RelativeSource = new RelativeSource(RelativeSourceMode.FindAncestor)
                {
                    AncestorType = typeof(InstanceSetupPage)
                },
                FallbackValue = null
            };

        /// <summary>
        /// Looks the key up under the application's current theme variant.
        /// </summary>
        private static void SetResource(AvaloniaObject target, AvaloniaProperty property, string key)
        {
            var app = Application.Current;
            // If there is no application, the key is missing, or the resource is null, the
            // property keeps its default value and no error is raised.
            if (app != null && app.TryGetResource(key, app.ActualThemeVariant, out var value) && value != null)
            {
                target.SetValue(property, value);
            }
        }

        private static void Apply(AvaloniaObject target, AvaloniaProperty property, object? value)
        {
            // A binding is attached, so the target keeps tracking its source. Any other value,
            // including null, is set directly.
            if (value is BindingBase binding)
            {
                target.Bind(property, binding);
            }
            else
            {
                target.SetValue(property, value);
            }
        }
    }
}
