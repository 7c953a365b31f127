/*
 * Builds, in code rather than markup, the detail panel for one file entry of the instance files
 * page, and returns it without setting a DataContext. Every data binding in the tree is relative
 * to the DataContext the returned panel inherits: Title, Subtitle, Thumbnail, IsImported,
 * Category, Metadata fields, FileName, FileSize, LastModified, IsEnabled and FullPath. The action
 * buttons get their commands from the DataContext of the nearest enclosing InstanceFilesPage
 * through PageCommand. Theme values come through BindResource, so they follow resource changes,
 * and localized text goes through Translate. The panel stacks a header, an action group, a
 * description card, a details grid and a website card, in that order.
 */
using System;
using Avalonia;
using Avalonia.Controls;
using Avalonia.Data;
using Avalonia.Data.Converters;
using Avalonia.Layout;
using Avalonia.Media;
using FluentIcons.Avalonia;
using FluentIcons.Common;
using Huskui.Avalonia.Controls;
using Irihi.Lingua.Extensions;
using Polymerium.Avalonia.Controls;
using Polymerium.Avalonia.Models;

#nullable enable
namespace Polymerium.Avalonia.Pages;

public partial class InstanceFilesPage : Subpage
{
    /// <summary>
    /// Builds a new control tree on each call. The serviceProvider is used only to resolve each
    /// TranslateExtension through Translate.
    /// </summary>
    private static Control BuildFileDetails(IServiceProvider serviceProvider)
    {
        var root = new StackPanel { Spacing = 8d };

        // The Auto column sizes to the 82-pixel thumbnail and the star column takes the rest of
        // the width. This lets a long title or subtitle trim with an ellipsis instead of widening
        // the header.
        var header = new Grid { ColumnDefinitions = new ColumnDefinitions("Auto,*"), ColumnSpacing = 8d };
        root.Children.Add(header);

        var thumbnail = new Border { Width = 82d, Height = 82d };
        Grid.SetColumn(thumbnail, 0);
        // The corner radius is applied to the border that draws the thumbnail brush, so the image
        // is drawn within the rounded shape.
        BindResource(thumbnail, Border.CornerRadiusProperty, "MediumCornerRadius");
        // UniformToFill covers the whole 82 by 82 square and crops any overflow, so the image is
        // not letterboxed.
        var thumbnailBrush = new ImageBrush { Stretch = Stretch.UniformToFill };
        // The image source binding reads the thumbnail border's DataContext, since the brush is not
        // a control and cannot take the DataContext itself.
        thumbnailBrush.Bind(ImageBrush.SourceProperty, new Binding("DataContext.Thumbnail") { Source = thumbnail });
        thumbnail.Background = thumbnailBrush;
        header.Children.Add(thumbnail);

        var headerText = new StackPanel { VerticalAlignment = VerticalAlignment.Center, Spacing = 4d };
        Grid.SetColumn(headerText, 1);
        header.Children.Add(headerText);

        var title = new TextBlock { TextTrimming = TextTrimming.CharacterEllipsis };
        BindResource(title, TextBlock.FontSizeProperty, "ExtraLargeFontSize");
        BindResource(title, TextBlock.FontWeightProperty, "ControlStrongFontWeight");
        title.Bind(TextBlock.TextProperty, new Binding("Title"));
        headerText.Children.Add(title);

        var subtitle = new TextBlock { TextTrimming = TextTrimming.CharacterEllipsis };
        BindResource(subtitle, TextBlock.ForegroundProperty, "ControlSecondaryForegroundBrush");
        subtitle.Bind(TextBlock.TextProperty, new Binding("Subtitle"));
        headerText.Children.Add(subtitle);

        var tags = new StackPanel { Orientation = Orientation.Horizontal, Spacing = 4d };
        headerText.Children.Add(tags);

        var importedTag = new Tag();
        importedTag.Classes.Add("Primary");
        // The imported tag shows only while IsImported is true.
        importedTag.Bind(Visual.IsVisibleProperty, new Binding("IsImported"));
        var importedLabel = new IconLabel { Icon = Symbol.ArrowImport };
        Translate(importedLabel, IconLabel.TextProperty, new TranslateExtension(LanguageManager.Keys.InstancePackageButton_ImportTagText), serviceProvider);
        importedTag.Content = importedLabel;
        tags.Children.Add(importedTag);

        var versionTag = new Tag();
        // The version tag is hidden when the version is null or empty, so an empty tag is never
        // drawn. The category tag below has no visibility binding and is always shown.
        versionTag.Bind(Visual.IsVisibleProperty, new Binding("Metadata.Version") { Converter = StringConverters.IsNotNullOrEmpty });
        versionTag.Bind(ContentControl.ContentProperty, new Binding("Metadata.Version"));
        tags.Children.Add(versionTag);

        var categoryTag = new Tag();
        categoryTag.Bind(ContentControl.ContentProperty, new Binding("Category"));
        tags.Children.Add(categoryTag);

        var actions = new ButtonGroup();
        root.Children.Add(actions);

        var toggleButton = new Button();
        // The command comes from the page's DataContext, not from the file entry. The empty
        // Binding passes the file entry itself as the parameter.
        toggleButton.Bind(Button.CommandProperty, PageCommand("ToggleCommand"));
        toggleButton.Bind(Button.CommandParameterProperty, new Binding());
        // The label is picked by IsEnabled and names the opposite state. With IsEnabled true the
        // button shows the Disabled text, and with false it shows Enabled.
        var toggleSwitch = new SwitchContainer { TargetType = typeof(bool) };
        toggleSwitch.Bind(SwitchContainer.ValueProperty, new Binding("IsEnabled"));
        var disableLabel = new IconLabel { Icon = Symbol.Power };
        Translate(disableLabel, IconLabel.TextProperty, new TranslateExtension(LanguageManager.Keys.Enum_Disabled), serviceProvider);
        toggleSwitch.Cases.Add(new SwitchCase { Value = true, Content = disableLabel });
        var enableLabel = new IconLabel { Icon = Symbol.Power };
        Translate(enableLabel, IconLabel.TextProperty, new TranslateExtension(LanguageManager.Keys.Enum_Enabled), serviceProvider);
        toggleSwitch.Cases.Add(new SwitchCase { Value = false, Content = enableLabel });
        toggleButton.Content = toggleSwitch;
        actions.Items.Add(toggleButton);

        var openButton = new Button();
        openButton.Bind(Button.CommandProperty, PageCommand("OpenCommand"));
        // Unlike toggle and delete, the open command receives only the FullPath string, not the
        // whole entry.
        openButton.Bind(Button.CommandParameterProperty, new Binding("FullPath"));
        var openIcon = new SymbolIcon { Symbol = Symbol.FolderOpen };
        BindResource(openIcon, SymbolIcon.FontSizeProperty, "MediumFontSize");
        openButton.Content = openIcon;
        actions.Items.Add(openButton);

        // The delete command, like toggle, receives the whole file entry as its parameter.
        var deleteButton = new Button();
        deleteButton.Bind(Button.CommandProperty, PageCommand("DeleteCommand"));
        deleteButton.Bind(Button.CommandParameterProperty, new Binding());
        var deleteIcon = new SymbolIcon { Symbol = Symbol.Delete };
        BindResource(deleteIcon, SymbolIcon.FontSizeProperty, "MediumFontSize");
        BindResource(deleteIcon, SymbolIcon.ForegroundProperty, "ControlDangerForegroundBrush");
        deleteButton.Content = deleteIcon;
        actions.Items.Add(deleteButton);

        var descriptionCard = new Card { BorderThickness = new Thickness(0d) };
        // The whole description card, header included, is hidden when the description is null or
        // empty.
        descriptionCard.Bind(Visual.IsVisibleProperty, new Binding("Metadata.Description") { Converter = StringConverters.IsNotNullOrEmpty });
        var descriptionPanel = new StackPanel { Spacing = 8d };
        var descriptionHeader = new TextBlock();
        BindResource(descriptionHeader, TextBlock.FontWeightProperty, "ControlStrongFontWeight");
        Translate(descriptionHeader, TextBlock.TextProperty, new TranslateExtension(LanguageManager.Keys.InstanceFilesPage_DescriptionLabelText), serviceProvider);
        descriptionPanel.Children.Add(descriptionHeader);
        // The description is shown in a MinecraftTextBlock and wraps, because it can run over
        // several lines.
        var descriptionText = new MinecraftTextBlock { TextWrapping = TextWrapping.Wrap };
        descriptionText.Bind(MinecraftTextBlock.TextProperty, new Binding("Metadata.Description") { FallbackValue = "No description available" });
        descriptionPanel.Children.Add(descriptionText);
        descriptionCard.Content = descriptionPanel;
        root.Children.Add(descriptionCard);

        var detailsCard = new Card { BorderThickness = new Thickness(0d) };
        var detailsPanel = new StackPanel { Spacing = 12d };
        var detailsHeader = new TextBlock();
        BindResource(detailsHeader, TextBlock.FontWeightProperty, "ControlStrongFontWeight");
        Translate(detailsHeader, TextBlock.TextProperty, new TranslateExtension(LanguageManager.Keys.InstanceFilesPage_DetailsLabelText), serviceProvider);
        detailsPanel.Children.Add(detailsHeader);

        // There are six Auto rows, one per field: file name, mod ID, license, file size, last
        // modified and status. Labels from CreateLabel go in column 0 and values in column 1. The
        // row number passed to CreateLabel must match the Grid.SetRow of its value, or a label and
        // its value end up on different rows.
        var details = new Grid
        {
            ColumnDefinitions = new ColumnDefinitions("Auto,*"),
            ColumnSpacing = 16d,
            RowDefinitions = new RowDefinitions("Auto,Auto,Auto,Auto,Auto,Auto"),
            RowSpacing = 8d
        };
        detailsPanel.Children.Add(details);

        details.Children.Add(CreateLabel(0, new TranslateExtension(LanguageManager.Keys.InstanceFilesPage_AssetFileNameLabelText), serviceProvider));
        var fileName = new TextBlock { TextWrapping = TextWrapping.Wrap };
        Grid.SetRow(fileName, 0);
        Grid.SetColumn(fileName, 1);
        // The file name is shown but never edited, so the binding is one-way.
        fileName.Bind(TextBlock.TextProperty, new Binding("FileName") { Mode = BindingMode.OneWay });
        details.Children.Add(fileName);

        var modIdLabel = CreateLabel(1, new TranslateExtension(LanguageManager.Keys.InstanceFilesPage_AssetModIdLabelText), serviceProvider);
        // The label and its value share the same visibility condition, so a missing mod ID hides
        // both cells of row 1 together.
        modIdLabel.Bind(Visual.IsVisibleProperty, new Binding("Metadata.ModId") { Converter = StringConverters.IsNotNullOrEmpty });
        details.Children.Add(modIdLabel);
        var modId = new TextBlock();
        Grid.SetRow(modId, 1);
        Grid.SetColumn(modId, 1);
        modId.Bind(Visual.IsVisibleProperty, new Binding("Metadata.ModId") { Converter = StringConverters.IsNotNullOrEmpty });
        // The "Unknown" fallback appears only when the binding cannot produce a value. An empty
        // mod ID instead hides the row through the visibility binding above.
        modId.Bind(TextBlock.TextProperty, new Binding("Metadata.ModId") { FallbackValue = "Unknown" });
        details.Children.Add(modId);

        var licenseLabel = CreateLabel(2, new TranslateExtension(LanguageManager.Keys.InstanceFilesPage_AssetLicenseLabelText), serviceProvider);
        // Row 2 uses the same pattern as the mod ID row: the label and value both hide when the
        // license is null or empty.
        licenseLabel.Bind(Visual.IsVisibleProperty, new Binding("Metadata.License") { Converter = StringConverters.IsNotNullOrEmpty });
        details.Children.Add(licenseLabel);
        var license = new TextBlock();
        Grid.SetRow(license, 2);
        Grid.SetColumn(license, 1);
        license.Bind(Visual.IsVisibleProperty, new Binding("Metadata.License") { Converter = StringConverters.IsNotNullOrEmpty });
        license.Bind(TextBlock.TextProperty, new Binding("Metadata.License") { FallbackValue = "Unknown" });
        details.Children.Add(license);

        details.Children.Add(CreateLabel(3, new TranslateExtension(LanguageManager.Keys.InstanceFilesPage_AssetFileSizeLabelText), serviceProvider));
        var fileSize = new TextBlock();
        Grid.SetRow(fileSize, 3);
        Grid.SetColumn(fileSize, 1);
        // FileSize and LastModified, on the next row, are bound with no converter or format, so
        // they show whatever the entry exposes.
        fileSize.Bind(TextBlock.TextProperty, new Binding("FileSize"));
        details.Children.Add(fileSize);

        details.Children.Add(CreateLabel(4, new TranslateExtension(LanguageManager.Keys.InstanceFilesPage_AssetLastModifiedLabelText), serviceProvider));
        var lastModified = new TextBlock();
        Grid.SetRow(lastModified, 4);
        Grid.SetColumn(lastModified, 1);
        lastModified.Bind(TextBlock.TextProperty, new Binding("LastModified"));
        details.Children.Add(lastModified);

        details.Children.Add(CreateLabel(5, new TranslateExtension(LanguageManager.Keys.InstanceFilesPage_AssetStatusLabelText), serviceProvider));
        // Status reads the same IsEnabled as the toggle button but shows the current state. True
        // shows the Enabled text in the success brush, and false shows the Disabled text in the
        // danger brush.
        var status = new SwitchContainer { TargetType = typeof(bool) };
        Grid.SetRow(status, 5);
        Grid.SetColumn(status, 1);
        status.Bind(SwitchContainer.ValueProperty, new Binding("IsEnabled"));
        var enabledText = new TextBlock();
        BindResource(enabledText, TextBlock.ForegroundProperty, "ControlSuccessForegroundBrush");
        Translate(enabledText, TextBlock.TextProperty, new TranslateExtension(LanguageManager.Keys.Enum_Enabled), serviceProvider);
        status.Cases.Add(new SwitchCase { Value = true, Content = enabledText });
        var disabledText = new TextBlock();
        BindResource(disabledText, TextBlock.ForegroundProperty, "ControlDangerForegroundBrush");
        Translate(disabledText, TextBlock.TextProperty, new TranslateExtension(LanguageManager.Keys.Enum_Disabled), serviceProvider);
        status.Cases.Add(new SwitchCase { Value = false, Content = disabledText });
        details.Children.Add(status);

        detailsCard.Content = detailsPanel;
        root.Children.Add(detailsCard);

        var websiteCard = new Card { BorderThickness = new Thickness(0d) };
        // The website card is hidden when no website is set, so the button never runs with an
        // empty address.
        websiteCard.Bind(Visual.IsVisibleProperty, new Binding("Metadata.Website") { Converter = StringConverters.IsNotNullOrEmpty });
        // This command is assigned directly rather than through PageCommand. Its parameter is the
        // website string from the entry's metadata.
        var websiteButton = new Button { Command = InternalCommands.OpenUriCommand };
        websiteButton.Bind(Button.CommandParameterProperty, new Binding("Metadata.Website"));
        var websiteContent = new StackPanel { Orientation = Orientation.Horizontal, Spacing = 8d };
        var websiteLabel = new IconLabel { Icon = Symbol.Globe };
        Translate(websiteLabel, IconLabel.TextProperty, new TranslateExtension(LanguageManager.Keys.InstanceFilesPage_AssetVisitWebsiteButtonText), serviceProvider);
        websiteContent.Children.Add(websiteLabel);
        websiteButton.Content = websiteContent;
        websiteCard.Content = websiteButton;
        root.Children.Add(websiteCard);

        return root;
    }

    /// <summary>
    /// Makes a grid label for the given row. It fixes the label to column 0, gives it the secondary
    /// foreground, and applies the translated text. The caller must still add it to the grid's
    /// children.
    /// </summary>
    private static TextBlock CreateLabel(int row, TranslateExtension text, IServiceProvider serviceProvider)
    {
        var label = new TextBlock();
        Grid.SetRow(label, row);
        Grid.SetColumn(label, 0);
        BindResource(label, TextBlock.ForegroundProperty, "ControlSecondaryForegroundBrush");
        Translate(label, TextBlock.TextProperty, text, serviceProvider);
        return label;
    }

    /// <summary>
    /// The path is prefixed with "DataContext." and resolved on the nearest InstanceFilesPage
    /// ancestor. For example, PageCommand("DeleteCommand") reads DataContext.DeleteCommand of that
    /// page. This is needed because the panel's own DataContext is the file entry, which has no
    /// such commands. A null FallbackValue gives a null command while the ancestor or property
    /// cannot be found.
    /// </summary>
    private static Binding PageCommand(string name) =>
        new($"DataContext.{name}")
        {
            RelativeSource = new RelativeSource(RelativeSourceMode.FindAncestor) { AncestorType = typeof(InstanceFilesPage) },
            FallbackValue = null
        };

    /// <summary>
    /// GetResourceObservable looks up the key from the control's place in the tree and pushes a new
    /// value when that lookup changes. The property therefore follows resource changes instead of
    /// keeping the value found at build time.
    /// </summary>
    private static void BindResource(Control control, AvaloniaProperty property, string key) =>
        control.Bind(property, control.GetResourceObservable(key));

    /// <summary>
    /// ProvideValue can return either a binding or a plain value. A binding is attached so the text
    /// can keep updating, and any other result is set once as the property's value.
    /// </summary>
    private static void Translate(AvaloniaObject target, AvaloniaProperty property, TranslateExtension extension, IServiceProvider serviceProvider)
    {
        var value = extension.ProvideValue(serviceProvider);
        if (value is BindingBase binding)
            target.Bind(property, binding);
        else
            target.SetValue(property, value);
    }
}
