/*
 * Builds, in code, a detail view for one workspace file: a header card with a coloured strip,
 * name, path and tags, a quick-info card with type, last-modified time and size, and an actions
 * card whose buttons depend on the item's change kind. Values about the file come from the
 * element's DataContext through ItemBinding. Commands and the PreferPull flag come from the
 * InstanceWorkspacePageModel found through PageModelBinding. Localized strings go through
 * Translate and theme values through BindResource, so each piece follows language and theme
 * changes wherever the source supports it.
 */
#pragma warning disable AVLN3001
using System;
using Avalonia;
using Avalonia.Controls;
using Avalonia.Controls.Documents;
using Avalonia.Data;
using Avalonia.Data.Core;
using Avalonia.Markup.Xaml.MarkupExtensions.CompiledBindings;
using Avalonia.Media;
using FluentIcons.Common;
using Huskui.Avalonia.Controls;
using Irihi.Lingua.Extensions;
namespace Polymerium.Avalonia.Pages;
public partial class InstanceWorkspacePage
{
    private partial class XamlClosure_118
    {
        /// <summary>
        /// Returns a root StackPanel holding three borderless cards. The bindings created here only
        /// resolve once the panel receives a file item as DataContext, and the page-model bindings
        /// only resolve once it sits under an InstanceWorkspacePage. serviceProvider is only used
        /// to evaluate the TranslateExtension instances.
        /// </summary>
        public static object Build_2(IServiceProvider serviceProvider)
        {
            var root = new StackPanel { Spacing = 12d };

            // The case values are strings naming members of WorkspaceChangeKind, the type given as
            // TargetType, and they are matched against the item's Kind. The width of 4 turns the
            // chosen Border into a thin coloured strip in the header grid's Auto column.
            var indicator = new SwitchContainer
            {
                Width = 4d,
                TargetType = typeof(Polymerium.Avalonia.Models.WorkspaceChangeKind)
            };
            // The column is set now, before headerGrid exists; Grid reads it once the indicator is
            // added to the grid.
            Grid.SetColumn(indicator, 0);
            indicator.Bind(SwitchContainer.ValueProperty, ItemBinding(global::XamlIlHelpers.Kind()));
            // Each case is a rounded Border filled with a theme brush, so each kind gets a
            // different strip colour: success, warning, danger or accent.
            indicator.Cases.Add(IndicatorCase("Updated", "ControlSuccessBackgroundBrush"));
            indicator.Cases.Add(IndicatorCase("Outdated", "ControlWarningBackgroundBrush"));
            indicator.Cases.Add(IndicatorCase("Deleted", "ControlDangerBackgroundBrush"));
            indicator.Cases.Add(IndicatorCase("Same", "ControlAccentBackgroundBrush"));

            var titleText = new TextBlock { TextWrapping = TextWrapping.Wrap };
            // Both resources are bound rather than read once, so a theme change restyles the title
            // without rebuilding the view.
            BindResource(titleText, TextBlock.FontSizeProperty, "ExtraLargeFontSize");
            BindResource(titleText, TextBlock.FontWeightProperty, "ControlStrongFontWeight");
            titleText.Bind(TextBlock.TextProperty, ItemBinding(global::XamlIlHelpers.Name()));

            var pathText = new TextBlock { TextWrapping = TextWrapping.Wrap };
            BindResource(pathText, TextBlock.ForegroundProperty, "ControlSecondaryForegroundBrush");
            pathText.Bind(TextBlock.TextProperty, ItemBinding(global::XamlIlHelpers.Path()));

            var titlePanel = new StackPanel { Spacing = 4d, Children = { titleText, pathText } };

            var typeTag = new Tag();
            var typeTagBinding = ItemBinding(global::XamlIlHelpers.Type());
            typeTagBinding.Converter = Huskui.Avalonia.Converters.StringConverters.ToUpper;
            typeTag.Bind(ContentControl.ContentProperty, typeTagBinding);

            // A second switch on the same Kind shows a localized tag. Its style class (Success,
            // Warning, Danger, Primary) pairs with the strip colour chosen for the same kind
            // above.
            var kindTags = new SwitchContainer { TargetType = typeof(Polymerium.Avalonia.Models.WorkspaceChangeKind) };
            kindTags.Bind(SwitchContainer.ValueProperty, ItemBinding(global::XamlIlHelpers.Kind()));
            kindTags.Cases.Add(TagCase("Updated", "Success",
                new TranslateExtension(LanguageManager.Keys.InstanceWorkspacePage_UpdatedTagText), serviceProvider));
            kindTags.Cases.Add(TagCase("Outdated", "Warning",
                new TranslateExtension(LanguageManager.Keys.InstanceWorkspacePage_OutdatedTagText), serviceProvider));
            kindTags.Cases.Add(TagCase("Deleted", "Danger",
                new TranslateExtension(LanguageManager.Keys.InstanceWorkspacePage_DeletedTagText), serviceProvider));
            kindTags.Cases.Add(TagCase("Same", "Primary",
                new TranslateExtension(LanguageManager.Keys.InstanceWorkspacePage_SameTagText), serviceProvider));

            // The WrapPanel lets the type tag and the kind tag move onto a second line when the
            // card is narrow.
            var tagPanel = new WrapPanel { ItemSpacing = 6d, LineSpacing = 6d, Children = { typeTag, kindTags } };

            // The 12-unit left margin keeps the text clear of the 4-unit strip in column 0.
            var infoPanel = new StackPanel
            {
                Margin = new Thickness(12d, 0d, 0d, 0d),
                Spacing = 8d,
                Children = { titlePanel, tagPanel }
            };
            Grid.SetColumn(infoPanel, 1);

            // With "Auto,*", column 0 is only as wide as the strip and column 1 takes the rest.
            var headerGrid = new Grid { ColumnDefinitions = new ColumnDefinitions("Auto,*") };
            headerGrid.Children.Add(indicator);
            headerGrid.Children.Add(infoPanel);
            root.Children.Add(new Card { BorderThickness = new Thickness(0d), Content = headerGrid });

            var quickInfoTitle = new TextBlock();
            BindResource(quickInfoTitle, TextBlock.FontWeightProperty, "ControlStrongFontWeight");
            Translate(quickInfoTitle, TextBlock.TextProperty,
                new TranslateExtension(LanguageManager.Keys.InstanceWorkspacePage_QuickInfoTitle), serviceProvider);

            // Three rows by two columns: InfoLabel puts each label in column 0, and the value
            // blocks below put themselves in column 1. Row indexes 0, 1 and 2 must match between
            // each label and its value.
            var quickInfoGrid = new Grid
            {
                ColumnDefinitions = new ColumnDefinitions("Auto,*"),
                ColumnSpacing = 16d,
                RowDefinitions = new RowDefinitions("Auto,Auto,Auto"),
                RowSpacing = 8d
            };

            quickInfoGrid.Children.Add(InfoLabel(0,
                new TranslateExtension(LanguageManager.Keys.InstanceWorkspacePage_FileTypeLabelText), serviceProvider));

            var fileTypeText = new TextBlock();
            Grid.SetRow(fileTypeText, 0);
            Grid.SetColumn(fileTypeText, 1);
            fileTypeText.Bind(TextBlock.TextProperty, ItemBinding(global::XamlIlHelpers.Type()));
            quickInfoGrid.Children.Add(fileTypeText);

            quickInfoGrid.Children.Add(InfoLabel(1,
                new TranslateExtension(LanguageManager.Keys.InstanceWorkspacePage_LastModifiedLabelText), serviceProvider));

            var lastModifiedText = new TextBlock();
            Grid.SetRow(lastModifiedText, 1);
            Grid.SetColumn(lastModifiedText, 1);

            // The relative time uses a OneTime binding, so it is converted once when bound. Text
            // such as an elapsed time does not refresh as time passes or when LastModified changes
            // later.
            var relativeRun = new Run();
            var relativeBinding = ItemBinding(global::XamlIlHelpers.LastModified());
            relativeBinding.Mode = BindingMode.OneTime;
            relativeBinding.Converter = Polymerium.Avalonia.Converters.HumanizerConverters.DateTime;
            relativeRun.Bind(Run.TextProperty, relativeBinding);

            var separatorRun = new Run { Text = "•" };
            BindResource(separatorRun, TextElement.ForegroundProperty, "ControlSecondaryForegroundBrush");

            var absoluteRun = new Run();
            BindResource(absoluteRun, TextElement.ForegroundProperty, "ControlSecondaryForegroundBrush");
            // The absolute time keeps the default mode and uses the "g" format, the short date
            // plus short time pattern of the current culture.
            var absoluteBinding = ItemBinding(global::XamlIlHelpers.LastModified());
            absoluteBinding.StringFormat = "{0:g}";
            absoluteRun.Bind(Run.TextProperty, absoluteBinding);

            // Inlines is asserted non-null. The order gives "<relative> • <absolute>", with plain
            // spaces around the secondary-coloured bullet.
            lastModifiedText.Inlines!.Add(relativeRun);
            lastModifiedText.Inlines.Add(" ");
            lastModifiedText.Inlines.Add(separatorRun);
            lastModifiedText.Inlines.Add(" ");
            lastModifiedText.Inlines.Add(absoluteRun);
            quickInfoGrid.Children.Add(lastModifiedText);

            quickInfoGrid.Children.Add(InfoLabel(2,
                new TranslateExtension(LanguageManager.Keys.InstanceWorkspacePage_FileSizeLabelText), serviceProvider));

            var fileSizeText = new TextBlock();
            Grid.SetRow(fileSizeText, 2);
            Grid.SetColumn(fileSizeText, 1);
            // The size is also bound OneTime, so a size change after binding is not reflected.
            var fileSizeBinding = ItemBinding(global::XamlIlHelpers.Size());
            fileSizeBinding.Mode = BindingMode.OneTime;
            fileSizeBinding.Converter = Polymerium.Avalonia.Converters.HumanizerConverters.ByteSize;
            fileSizeText.Bind(TextBlock.TextProperty, fileSizeBinding);
            quickInfoGrid.Children.Add(fileSizeText);

            root.Children.Add(new Card
            {
                BorderThickness = new Thickness(0d),
                Content = new StackPanel { Spacing = 12d, Children = { quickInfoTitle, quickInfoGrid } }
            });

            var actionsTitle = new TextBlock();
            BindResource(actionsTitle, TextBlock.FontWeightProperty, "ControlStrongFontWeight");
            Translate(actionsTitle, TextBlock.TextProperty,
                new TranslateExtension(LanguageManager.Keys.InstanceWorkspacePage_SuggestedActionsTitle), serviceProvider);

            // Updated and Outdated get the same ChoiceGrid layout with different push and pull
            // captions. Deleted gets one button. Same has no content, so only the shared open and
            // copy buttons below remain.
            var actions = new SwitchContainer { TargetType = typeof(Polymerium.Avalonia.Models.WorkspaceChangeKind) };
            actions.Bind(SwitchContainer.ValueProperty, ItemBinding(global::XamlIlHelpers.Kind()));
            actions.Cases.Add(new SwitchCase
            {
                Value = "Updated",
                Content = ChoiceGrid(
                    new TranslateExtension(LanguageManager.Keys.InstanceWorkspacePage_ApplyButtonText),
                    new TranslateExtension(LanguageManager.Keys.InstanceWorkspacePage_DiscardButtonText),
                    serviceProvider)
            });
            actions.Cases.Add(new SwitchCase
            {
                Value = "Outdated",
                Content = ChoiceGrid(
                    new TranslateExtension(LanguageManager.Keys.InstanceWorkspacePage_OverwriteButtonText),
                    new TranslateExtension(LanguageManager.Keys.InstanceWorkspacePage_UpdateButtonText),
                    serviceProvider)
            });

            // This discard button runs PullCommand, the same command as the pull button in
            // ChoiceGrid. Because negate is true, it takes the Primary class when PreferPull is
            // false.
            var deletedDiscardButton = ActionButton(global::XamlIlHelpers.PullCommand(), (Symbol)484,
                new TranslateExtension(LanguageManager.Keys.InstanceWorkspacePage_DiscardButtonText), serviceProvider);
            BindPrimary(deletedDiscardButton, true);
            actions.Cases.Add(new SwitchCase
            {
                Value = "Deleted",
                Content = new StackPanel { Spacing = 10d, Children = { deletedDiscardButton } }
            });
            actions.Cases.Add(new SwitchCase { Value = "Same" });

            // These buttons use static commands instead of page-model ones. Open location passes
            // FullPath, while copy passes Path, the same value shown under the title.
            var openLocationButton = new Button { Command = Polymerium.Avalonia.Models.InternalCommands.OpenFolderCommand };
            openLocationButton.Bind(Button.CommandParameterProperty, ItemBinding(global::XamlIlHelpers.FullPath()));
            openLocationButton.Content = IconText((Symbol)355,
                new TranslateExtension(LanguageManager.Keys.InstanceWorkspacePage_OpenLocationButtonText), serviceProvider);

            var copyPathButton = new Button { Command = Polymerium.Avalonia.Models.InternalCommands.CopyToClipboardCommand };
            copyPathButton.Bind(Button.CommandParameterProperty, ItemBinding(global::XamlIlHelpers.Path()));
            copyPathButton.Content = IconText((Symbol)119,
                new TranslateExtension(LanguageManager.Keys.InstanceWorkspacePage_CopyPathButtonText), serviceProvider);

            var buttonGroup = new ButtonGroup();
            buttonGroup.Items.Add(openLocationButton);
            buttonGroup.Items.Add(copyPathButton);

            root.Children.Add(new Card
            {
                BorderThickness = new Thickness(0d),
                Content = new StackPanel { Spacing = 10d, Children = { actionsTitle, actions, buttonGroup } }
            });

            return root;
        }

        /// <summary>
        /// Lays out a diff button across both columns of row 0, then push and pull buttons of equal
        /// width in row 1. Push is negated and pull is not, so when PreferPull resolves, exactly
        /// one of them carries the Primary class. If the page model cannot be reached, the false
        /// fallback leaves neither one primary.
        /// </summary>
        private static Grid ChoiceGrid(TranslateExtension pushText, TranslateExtension pullText,
            IServiceProvider serviceProvider)
        {
            var grid = new Grid
            {
                ColumnDefinitions = new ColumnDefinitions("*,*"),
                ColumnSpacing = 10d,
                RowDefinitions = new RowDefinitions("Auto,Auto"),
                RowSpacing = 10d
            };

            var viewDiffButton = ActionButton(global::XamlIlHelpers.ViewDiffCommand(), (Symbol)1216,
                new TranslateExtension(LanguageManager.Keys.InstanceWorkspacePage_ViewDiffButtonText), serviceProvider);
            Grid.SetRow(viewDiffButton, 0);
            Grid.SetColumn(viewDiffButton, 0);
            Grid.SetColumnSpan(viewDiffButton, 2);
            grid.Children.Add(viewDiffButton);

            var pushButton = ActionButton(global::XamlIlHelpers.PushCommand(), (Symbol)484, pushText, serviceProvider);
            Grid.SetRow(pushButton, 1);
            Grid.SetColumn(pushButton, 0);
            BindPrimary(pushButton, true);
            grid.Children.Add(pushButton);

            var pullButton = ActionButton(global::XamlIlHelpers.PullCommand(), (Symbol)474, pullText, serviceProvider);
            Grid.SetRow(pullButton, 1);
            Grid.SetColumn(pullButton, 1);
            BindPrimary(pullButton, false);
            grid.Children.Add(pullButton);

            return grid;
        }

        /// <summary>
        /// The command comes from the page model, and its fallback of null leaves the button
        /// without a command when that path cannot resolve. The path-less CompiledBinding passes
        /// the button's own DataContext, the file item, as the command parameter.
        /// </summary>
        private static Button ActionButton(IPropertyInfo command, Symbol icon, TranslateExtension text,
            IServiceProvider serviceProvider)
        {
            var button = new Button();
            var commandBinding = PageModelBinding(command, false);
            commandBinding.FallbackValue = null;
            button.Bind(Button.CommandProperty, commandBinding);
            button.Bind(Button.CommandParameterProperty, new CompiledBinding());
            button.Content = IconText(icon, text, serviceProvider);
            return button;
        }

        /// <summary>
        /// BindClass adds or removes the "Primary" class as the bound bool changes. With negate
        /// true the bool is !PreferPull; for example, PreferPull = true gives false, so the class
        /// is removed.
        /// </summary>
        private static void BindPrimary(Button button, bool negate)
        {
            var binding = PageModelBinding(global::XamlIlHelpers.PreferPull(), negate);
            binding.FallbackValue = false;
            StyledElementExtensions.BindClass(button, "Primary", binding, null);
        }

        /// <summary>
        /// Builds the icon plus localized caption used as content by every action button.
        /// </summary>
        private static IconLabel IconText(Symbol icon, TranslateExtension text, IServiceProvider serviceProvider)
        {
            var label = new IconLabel { Icon = icon };
            Translate(label, IconLabel.TextProperty, text, serviceProvider);
            return label;
        }

        /// <summary>
        /// Wraps a rounded Border, whose background follows the theme brush under brushKey, in the
        /// case matching value.
        /// </summary>
        private static SwitchCase IndicatorCase(string value, string brushKey)
        {
            var border = new Border { CornerRadius = new CornerRadius(2d) };
            BindResource(border, Border.BackgroundProperty, brushKey);
            return new SwitchCase { Value = value, Content = border };
        }

        /// <summary>
        /// Creates a Tag styled by className with localized content, used for the kind tags in the
        /// header.
        /// </summary>
        private static SwitchCase TagCase(string value, string className, TranslateExtension text,
            IServiceProvider serviceProvider)
        {
            var tag = new Tag();
            tag.Classes.Add(className);
            Translate(tag, ContentControl.ContentProperty, text, serviceProvider);
            return new SwitchCase { Value = value, Content = tag };
        }

        /// <summary>
        /// Places a secondary-coloured, localized label in column 0 of the given quick-info row.
        /// </summary>
        private static TextBlock InfoLabel(int row, TranslateExtension text, IServiceProvider serviceProvider)
        {
            var label = new TextBlock();
            Grid.SetRow(label, row);
            Grid.SetColumn(label, 0);
            BindResource(label, TextBlock.ForegroundProperty, "ControlSecondaryForegroundBrush");
            Translate(label, TextBlock.TextProperty, text, serviceProvider);
            return label;
        }

        /// <summary>
        /// Builds a one-step path from the DataContext to the property. The property accessor
        /// listens for PropertyChanged, so non-OneTime bindings update when the item raises that
        /// event.
        /// </summary>
        private static CompiledBinding ItemBinding(IPropertyInfo property) =>
            new(new CompiledBindingPathBuilder()
                .Property(property, PropertyInfoAccessorFactory.CreateInpcPropertyAccessor)
                .Build());

        /// <summary>
        /// The optional Not sits at the front of the path, so it inverts the final bool value. The
        /// path then walks to the nearest InstanceWorkspacePage visual ancestor, reads its
        /// DataContext, casts it to InstanceWorkspacePageModel and reads the property. It therefore
        /// yields nothing until the element is in the visual tree under such a page.
        /// </summary>
        private static CompiledBinding PageModelBinding(IPropertyInfo property, bool negate)
        {
            var builder = new CompiledBindingPathBuilder();
            if (negate)
            {
                builder = builder.Not();
            }

            return new CompiledBinding(builder
                .VisualAncestor(typeof(InstanceWorkspacePage), 0)
                .Property(StyledElement.DataContextProperty, PropertyInfoAccessorFactory.CreateAvaloniaPropertyAccessor)
                .TypeCast<Polymerium.Avalonia.PageModels.InstanceWorkspacePageModel>()
                .Property(property, PropertyInfoAccessorFactory.CreateInpcPropertyAccessor)
                .Build());
        }

        /// <summary>
        /// GetResourceObservable resolves the key from the target's position in the resource tree
        /// and pushes a new value when that resource changes.
        /// </summary>
        private static void BindResource(StyledElement target, AvaloniaProperty property, string key) =>
            target.Bind(property, target.GetResourceObservable(key));

        /// <summary>
        /// ProvideValue can return a binding, an observable or a plain value, and the shape of the
        /// result decides how it is applied. A binding or observable keeps the text live, while a
        /// plain value is set once and stays as it is.
        /// </summary>
        private static void Translate(AvaloniaObject target, AvaloniaProperty property, TranslateExtension text,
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
