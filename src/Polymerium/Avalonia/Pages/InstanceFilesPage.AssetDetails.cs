/*
 * Builds in code the control tree that shows one asset's details inside the instance files page.
 * The tree has a header with a thumbnail, the name and tags, then a row of action buttons, an
 * optional description card and a grid of file facts. Build assembles it from small helpers that
 * place text in a grid cell, bind a property to a theme resource, or apply a localized string.
 * Data bindings read the asset held in the inherited DataContext, while the action buttons take
 * their commands from the enclosing InstanceFilesPage's DataContext. The service provider is
 * passed down so each TranslateExtension can produce its value.
 */
using System;
using Avalonia;
using Avalonia.Controls;
using Avalonia.Controls.Primitives;
using Avalonia.Data;
using Avalonia.Data.Converters;
using Avalonia.Layout;
using Avalonia.Media;
using FluentIcons.Avalonia;
using FluentIcons.Avalonia.Internals;
using FluentIcons.Common;
using Huskui.Avalonia.Controls;
using Irihi.Lingua.Extensions;
using Polymerium.Avalonia.Controls;

namespace Polymerium.Avalonia.Pages
{
    public partial class InstanceFilesPage : Subpage
    {
        /// <summary>
        /// Builds the detail view of a single asset of the instance.
        /// </summary>
        private static class AssetDetailsTemplate
        {
            /// <summary>
            /// The returned root holds no data of its own. Every binding path below resolves
            /// against whatever DataContext the root inherits once it is placed, so the same tree
            /// shows whichever asset is current.
            /// </summary>
            public static object Build(IServiceProvider serviceProvider)
            {
                var root = new StackPanel { Spacing = 8d };

                // Column 0 sizes to the 82-pixel thumbnail and column 1 takes the remaining width.
                // A long name is therefore trimmed with an ellipsis instead of widening the
                // header.
                var header = new Grid { ColumnDefinitions = new ColumnDefinitions("Auto,*"), ColumnSpacing = 8d };
                root.Children.Add(header);

                var thumbnail = new Border { Width = 82d, Height = 82d };
                header.Children.Add(thumbnail);
                Grid.SetColumn(thumbnail, 0);
                // SetResource binds to a resource observable rather than reading the value once,
                // so the corner radius follows theme changes.
                SetResource(thumbnail, Border.CornerRadiusProperty, "MediumCornerRadius");
                var thumbnailBrush = new ImageBrush();
                // A brush is not a control and has no DataContext: the binding reads the one of the border it paints.
                thumbnailBrush.Bind(ImageBrush.SourceProperty, new Binding("DataContext.Thumbnail") { Source = thumbnail });
                // Uniform keeps the image's aspect ratio inside the 82 by 82 square. A non-square
                // thumbnail leaves empty bands on two sides rather than being cropped or
                // stretched.
                thumbnailBrush.Stretch = Stretch.Uniform;
                thumbnail.Background = thumbnailBrush;

                var summary = new StackPanel { VerticalAlignment = VerticalAlignment.Center, Spacing = 4d };
                header.Children.Add(summary);
                Grid.SetColumn(summary, 1);

                var title = new TextBlock();
                summary.Children.Add(title);
                SetResource(title, TextBlock.FontSizeProperty, "ExtraLargeFontSize");
                SetResource(title, TextBlock.FontWeightProperty, "ControlStrongFontWeight");
                title.Bind(TextBlock.TextProperty, new Binding("Name"));
                title.TextTrimming = TextTrimming.CharacterEllipsis;

                var tags = new StackPanel { Orientation = Orientation.Horizontal, Spacing = 4d };
                summary.Children.Add(tags);

                var importedTag = new Huskui.Avalonia.Controls.Tag();
                tags.Children.Add(importedTag);
                importedTag.Classes.Add("Primary");
                // The tag is visible only while the asset's IsImported is true.
                importedTag.Bind(Visual.IsVisibleProperty, new Binding("IsImported"));
                importedTag.Content = CreateIconLabel(Symbol.Add,
                    new TranslateExtension(LanguageManager.Keys.InstancePackageButton_ImportTagText), serviceProvider);

                var packFormatTag = new Huskui.Avalonia.Controls.Tag();
                tags.Children.Add(packFormatTag);
                // StringFormat wraps the raw number in text, so a PackFormat of 15 shows as
                // "Format 15".
                packFormatTag.Bind(ContentControl.ContentProperty, new Binding("PackFormat") { StringFormat = "Format {0}" });

                var actions = new ButtonGroup();
                root.Children.Add(actions);

                var toggleButton = new Button();
                actions.Items.Add(toggleButton);
                // The command comes from the page's view model, not from the asset. The empty
                // Binding on the next line passes the whole asset DataContext as the parameter.
                toggleButton.Bind(Button.CommandProperty, PageCommand("ToggleEnabledCommand"));
                toggleButton.Bind(Button.CommandParameterProperty, new Binding());
                // The button's label switches on the bound IsEnabled value. When it is true the
                // case shows the Disabled text, and when it is false the case shows the Enabled
                // text, both with a checkmark icon. TargetType is bool to match the boolean
                // binding and the case values.
                var toggleSwitch = new SwitchContainer { TargetType = typeof(bool) };
                toggleButton.Content = toggleSwitch;
                toggleSwitch.Bind(SwitchContainer.ValueProperty, new Binding("IsEnabled"));
                toggleSwitch.Cases.Add(new SwitchCase
                {
                    Value = true,
                    Content = CreateIconLabel(Symbol.Checkmark,
                        new TranslateExtension(LanguageManager.Keys.Enum_Disabled), serviceProvider)
                });
                toggleSwitch.Cases.Add(new SwitchCase
                {
                    Value = false,
                    Content = CreateIconLabel(Symbol.Checkmark,
                        new TranslateExtension(LanguageManager.Keys.Enum_Enabled), serviceProvider)
                });

                var copyButton = new Button();
                actions.Items.Add(copyButton);
                // Unlike the toggle and delete buttons, copy receives only the asset's Path string
                // as its parameter.
                copyButton.Bind(Button.CommandProperty, PageCommand("CopyPathCommand"));
                copyButton.Bind(Button.CommandParameterProperty, new Binding("Path"));
                var copyIcon = new SymbolIcon();
                copyButton.Content = copyIcon;
                SetResource(copyIcon, GenericIcon.FontSizeProperty, "MediumFontSize");
                copyIcon.Symbol = Symbol.Copy;

                var deleteButton = new Button();
                actions.Items.Add(deleteButton);
                deleteButton.Bind(Button.CommandProperty, PageCommand("DeleteCommand"));
                // Delete receives the whole asset as its parameter, like the toggle button.
                deleteButton.Bind(Button.CommandParameterProperty, new Binding());
                var deleteIcon = new SymbolIcon();
                deleteButton.Content = deleteIcon;
                SetResource(deleteIcon, GenericIcon.FontSizeProperty, "MediumFontSize");
                // The danger brush is bound as a theme resource, so the delete icon stays in the
                // danger colour across theme switches.
                SetResource(deleteIcon, TemplatedControl.ForegroundProperty, "ControlDangerForegroundBrush");
                deleteIcon.Symbol = Symbol.Delete;

                var descriptionCard = new Card();
                root.Children.Add(descriptionCard);
                // The card is shown only while Metadata.Description is a non-empty string.
                descriptionCard.Bind(Visual.IsVisibleProperty,
                    new Binding("Metadata.Description") { Converter = StringConverters.IsNotNullOrEmpty });
                // A zero thickness removes the card's border, so it reads as a plain shaded block.
                descriptionCard.BorderThickness = new Thickness(0d, 0d, 0d, 0d);
                var descriptionPanel = new StackPanel { Spacing = 8d };
                descriptionCard.Content = descriptionPanel;

                var descriptionLabel = new TextBlock();
                descriptionPanel.Children.Add(descriptionLabel);
                SetResource(descriptionLabel, TextBlock.FontWeightProperty, "ControlStrongFontWeight");
                Translate(descriptionLabel, TextBlock.TextProperty,
                    new TranslateExtension(LanguageManager.Keys.InstanceFilesPage_DescriptionLabelText), serviceProvider);

                var description = new MinecraftTextBlock();
                descriptionPanel.Children.Add(description);
                // FallbackValue supplies the text when the Metadata.Description path cannot be
                // resolved. The text is not localized, unlike the labels around it.
                description.Bind(MinecraftTextBlock.TextProperty,
                    new Binding("Metadata.Description") { FallbackValue = "No description available" });
                description.TextWrapping = TextWrapping.Wrap;

                var detailsCard = new Card();
                root.Children.Add(detailsCard);
                detailsCard.BorderThickness = new Thickness(0d, 0d, 0d, 0d);
                var detailsPanel = new StackPanel { Spacing = 12d };
                detailsCard.Content = detailsPanel;

                var detailsLabel = new TextBlock();
                detailsPanel.Children.Add(detailsLabel);
                SetResource(detailsLabel, TextBlock.FontWeightProperty, "ControlStrongFontWeight");
                Translate(detailsLabel, TextBlock.TextProperty,
                    new TranslateExtension(LanguageManager.Keys.InstanceFilesPage_DetailsLabelText), serviceProvider);

                // The grid has five Auto rows, one per fact: file name, pack format, size, last
                // modified and status. Each row has its label in column 0 and its value in column
                // 1.
                var details = new Grid
                {
                    ColumnDefinitions = new ColumnDefinitions("Auto,*"),
                    ColumnSpacing = 16d,
                    RowDefinitions = new RowDefinitions("Auto,Auto,Auto,Auto,Auto"),
                    RowSpacing = 8d
                };
                detailsPanel.Children.Add(details);

                details.Children.Add(CreateDetailLabel(0,
                    new TranslateExtension(LanguageManager.Keys.InstanceFilesPage_AssetFileNameLabelText), serviceProvider));
                // The expression 1 - 1 evaluates to 0, so the file name sits in row 0 beside its
                // label. Wrapping lets long file names break across lines instead of widening
                // column 1.
                var fileName = CreateDetailValue(1 - 1, new Binding("FileName") { Mode = BindingMode.OneWay });
                fileName.TextWrapping = TextWrapping.Wrap;
                details.Children.Add(fileName);

                details.Children.Add(CreateDetailLabel(1,
                    new TranslateExtension(LanguageManager.Keys.InstanceFilesPage_AssetPackFormatLabelText), serviceProvider));
                details.Children.Add(CreateDetailValue(1, new Binding("PackFormat")));

                details.Children.Add(CreateDetailLabel(2,
                    new TranslateExtension(LanguageManager.Keys.InstanceFilesPage_AssetFileSizeLabelText), serviceProvider));
                details.Children.Add(CreateDetailValue(2, new Binding("FileSize")));

                details.Children.Add(CreateDetailLabel(3,
                    new TranslateExtension(LanguageManager.Keys.InstanceFilesPage_AssetLastModifiedLabelText), serviceProvider));
                details.Children.Add(CreateDetailValue(3, new Binding("LastModified")));

                details.Children.Add(CreateDetailLabel(4,
                    new TranslateExtension(LanguageManager.Keys.InstanceFilesPage_AssetStatusLabelText), serviceProvider));
                // Status is placed by hand rather than through CreateDetailValue, because its
                // value is a SwitchContainer and not a bound TextBlock. It still goes to row 4,
                // column 1.
                var status = new SwitchContainer();
                details.Children.Add(status);
                Grid.SetRow(status, 4);
                Grid.SetColumn(status, 1);
                status.TargetType = typeof(bool);
                status.Bind(SwitchContainer.ValueProperty, new Binding("IsEnabled"));
                // Enabled shows in the success brush and disabled in the danger brush, both
                // resolved from theme resources.
                status.Cases.Add(new SwitchCase
                {
                    Value = true,
                    Content = CreateStatusText("ControlSuccessForegroundBrush",
                        new TranslateExtension(LanguageManager.Keys.Enum_Enabled), serviceProvider)
                });
                status.Cases.Add(new SwitchCase
                {
                    Value = false,
                    Content = CreateStatusText("ControlDangerForegroundBrush",
                        new TranslateExtension(LanguageManager.Keys.Enum_Disabled), serviceProvider)
                });

                return root;
            }

            /// <summary>
            /// The binding walks up to the nearest InstanceFilesPage ancestor and reads the named
            /// command from that page's DataContext. This is needed because the asset in this
            /// tree's own DataContext carries no commands. With FallbackValue null, a button simply
            /// has no command until the ancestor can be found, for example before the tree is
            /// attached.
            /// </summary>
            private static Binding PageCommand(string command) =>
                new Binding("DataContext." + command)
                {
                    RelativeSource = new RelativeSource(RelativeSourceMode.FindAncestor)
                    {
                        AncestorType = typeof(InstanceFilesPage)
                    },
                    FallbackValue = null
                };

            /// <summary>
            /// Pairs an icon with localized text; used for the imported tag and the toggle button's
            /// cases.
            /// </summary>
            private static IconLabel CreateIconLabel(Symbol icon, TranslateExtension text, IServiceProvider serviceProvider)
            {
                var label = new IconLabel { Icon = icon };
                Translate(label, IconLabel.TextProperty, text, serviceProvider);
                return label;
            }

            /// <summary>
            /// Puts a localized label in column 0 of the given row, in the secondary foreground
            /// brush so labels stand apart from values.
            /// </summary>
            private static TextBlock CreateDetailLabel(int row, TranslateExtension text, IServiceProvider serviceProvider)
            {
                var label = new TextBlock();
                Grid.SetRow(label, row);
                Grid.SetColumn(label, 0);
                SetResource(label, TextBlock.ForegroundProperty, "ControlSecondaryForegroundBrush");
                Translate(label, TextBlock.TextProperty, text, serviceProvider);
                return label;
            }

            /// <summary>
            /// Puts a bound value in column 1 of the given row. The caller builds the binding, so
            /// mode and format are decided at the call site.
            /// </summary>
            private static TextBlock CreateDetailValue(int row, Binding binding)
            {
                var value = new TextBlock();
                Grid.SetRow(value, row);
                Grid.SetColumn(value, 1);
                value.Bind(TextBlock.TextProperty, binding);
                return value;
            }

            /// <summary>
            /// Builds the text for one status case, with the given brush key resolved as a theme
            /// resource.
            /// </summary>
            private static TextBlock CreateStatusText(string brushKey, TranslateExtension text, IServiceProvider serviceProvider)
            {
                var block = new TextBlock();
                SetResource(block, TextBlock.ForegroundProperty, brushKey);
                Translate(block, TextBlock.TextProperty, text, serviceProvider);
                return block;
            }

            /// <summary>
            /// GetResourceObservable looks the key up from the target's position in the resource
            /// scope and pushes a new value whenever the resource changes. Binding to it keeps the
            /// property in step with theme switches.
            /// </summary>
            private static void SetResource(Control target, AvaloniaProperty property, string key) =>
                target.Bind(property, target.GetResourceObservable(key));

            /// <summary>
            /// ProvideValue can return a binding, an observable or a plain value, and each is
            /// applied in the matching way. The first two keep the text live, so it can follow a
            /// change of language. A plain value is set once and stays fixed.
            /// </summary>
            private static void Translate(AvaloniaObject target,
                                          AvaloniaProperty property,
                                          TranslateExtension text,
                                          IServiceProvider serviceProvider)
            {
                object? value = text.ProvideValue(serviceProvider);
                switch (value)
                {
                    case BindingBase binding:
                        target.Bind(property, binding);
                        break;
                    case IObservable<object?> observable:
                        target.Bind(property, observable);
                        break;
                    default:
                        target.SetValue(property, value);
                        break;
                }
            }
        }
    }
}
