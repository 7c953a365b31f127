/*
 * Builds, in code rather than markup, the detail panel for one pack entry of an instance: a header
 * with thumbnail, title and tags, a row of action buttons, a description card and a grid of file
 * details. Every data binding is relative, so the panel shows whatever entry becomes its
 * DataContext. The button commands are bound through PageCommand by name. Theme resources and
 * translated strings are resolved through the IServiceProvider passed in, and the results are
 * attached with Apply.
 */
using System;
using Avalonia;
using Avalonia.Controls;
using Avalonia.Data;
using Avalonia.Data.Converters;
using Avalonia.Layout;
using Avalonia.Markup.Xaml.MarkupExtensions;
using Avalonia.Media;
using FluentIcons.Avalonia;
using FluentIcons.Common;
using Huskui.Avalonia.Controls;
using Irihi.Lingua.Extensions;
using Polymerium.Avalonia.Controls;

namespace Polymerium.Avalonia.Pages;

public partial class InstanceFilesPage : Subpage
{
    /// <summary>
    /// Returns a new, unparented control tree on each call; the caller owns it and must supply the
    /// DataContext that the bindings ("Title", "IsEnabled", "Metadata.Description" and the rest)
    /// resolve against.
    /// </summary>
    private static Control BuildPackDetails(IServiceProvider services)
    {
        var root = new StackPanel { Spacing = 8d };

        // The Auto column sizes to the 82-pixel thumbnail and the star column takes the remaining
        // width, which gives the title a bounded width to trim against.
        var header = new Grid { ColumnDefinitions = new ColumnDefinitions("Auto,*"), ColumnSpacing = 8d };

        var thumbnail = new Border { Width = 82d, Height = 82d };
        Grid.SetColumn(thumbnail, 0);
        // The thumbnail border takes the same theme corner radius as the two cards below.
        Apply(thumbnail, Border.CornerRadiusProperty, Resource("MediumCornerRadius", services));
        var thumbnailBrush = new ImageBrush();
        // A brush is not a control and has no DataContext: the binding reads the one of the border it paints.
        thumbnailBrush.Bind(ImageBrush.SourceProperty, new Binding("DataContext.Thumbnail") { Source = thumbnail });
        // Uniform keeps the image's aspect ratio inside the square, so a non-square thumbnail
        // leaves empty bands rather than being stretched.
        thumbnailBrush.Stretch = Stretch.Uniform;
        thumbnail.Background = thumbnailBrush;
        header.Children.Add(thumbnail);

        var summary = new StackPanel { VerticalAlignment = VerticalAlignment.Center, Spacing = 4d };
        Grid.SetColumn(summary, 1);

        var title = new TextBlock();
        Apply(title, TextBlock.FontSizeProperty, Resource("ExtraLargeFontSize", services));
        Apply(title, TextBlock.FontWeightProperty, Resource("ControlStrongFontWeight", services));
        title.Bind(TextBlock.TextProperty, new Binding("Title"));
        title.TextTrimming = TextTrimming.CharacterEllipsis;
        summary.Children.Add(title);

        var tags = new StackPanel { Orientation = Orientation.Horizontal, Spacing = 4d };

        var importedTag = new Tag();
        importedTag.Classes.Add("Primary");
        // The import tag is shown only while the entry's IsImported is true; otherwise the tags
        // row holds just the format tag.
        importedTag.Bind(Visual.IsVisibleProperty, new Binding("IsImported"));
        var importedLabel = new IconLabel { Icon = Symbol.ArrowImport };
        Apply(importedLabel,
              IconLabel.TextProperty,
              new TranslateExtension(LanguageManager.Keys.InstancePackageButton_ImportTagText).ProvideValue(services));
        importedTag.Content = importedLabel;
        tags.Children.Add(importedTag);

        var formatTag = new Tag();
        // The format number is wrapped by StringFormat, so a PackFormat of 15 is shown as "Format
        // 15".
        formatTag.Bind(ContentControl.ContentProperty, new Binding("PackFormat") { StringFormat = "Format {0}" });
        tags.Children.Add(formatTag);

        summary.Children.Add(tags);
        header.Children.Add(summary);
        root.Children.Add(header);

        var actions = new ButtonGroup();

        var toggleButton = new Button();
        toggleButton.Bind(Button.CommandProperty, PageCommand("ToggleCommand"));
        // An empty binding passes the whole DataContext, so the toggle command receives the entry
        // itself, while the open-folder button below passes only its FilePath.
        toggleButton.Bind(Button.CommandParameterProperty, new Binding());
        // The button label names the state the toggle leads to, not the current one: with
        // IsEnabled true the true case is chosen and shows the Disabled text; with false it shows
        // the Enabled text.
        var toggleState = new SwitchContainer { TargetType = typeof(bool) };
        toggleState.Bind(SwitchContainer.ValueProperty, new Binding("IsEnabled"));
        var disableLabel = new IconLabel { Icon = Symbol.Power };
        Apply(disableLabel,
              IconLabel.TextProperty,
              new TranslateExtension(LanguageManager.Keys.Enum_Disabled).ProvideValue(services));
        toggleState.Cases.Add(new SwitchCase { Value = true, Content = disableLabel });
        var enableLabel = new IconLabel { Icon = Symbol.Power };
        Apply(enableLabel,
              IconLabel.TextProperty,
              new TranslateExtension(LanguageManager.Keys.Enum_Enabled).ProvideValue(services));
        toggleState.Cases.Add(new SwitchCase { Value = false, Content = enableLabel });
        toggleButton.Content = toggleState;
        actions.Items.Add(toggleButton);

        var openButton = new Button();
        openButton.Bind(Button.CommandProperty, PageCommand("OpenFolderCommand"));
        openButton.Bind(Button.CommandParameterProperty, new Binding("FilePath"));
        var openIcon = new SymbolIcon();
        Apply(openIcon, SymbolIcon.FontSizeProperty, Resource("MediumFontSize", services));
        openIcon.Symbol = Symbol.FolderOpen;
        openButton.Content = openIcon;
        actions.Items.Add(openButton);

        var deleteButton = new Button();
        deleteButton.Bind(Button.CommandProperty, PageCommand("DeleteCommand"));
        // As with the toggle, the delete command receives the whole entry as its parameter.
        deleteButton.Bind(Button.CommandParameterProperty, new Binding());
        var deleteIcon = new SymbolIcon();
        Apply(deleteIcon, SymbolIcon.FontSizeProperty, Resource("MediumFontSize", services));
        // The delete icon alone uses the danger brush, marking it apart from the other two actions
        // in the group.
        Apply(deleteIcon, SymbolIcon.ForegroundProperty, Resource("ControlDangerForegroundBrush", services));
        deleteIcon.Symbol = Symbol.Delete;
        deleteButton.Content = deleteIcon;
        actions.Items.Add(deleteButton);

        root.Children.Add(actions);

        var descriptionCard = new Border { Padding = new Thickness(16d) };
        // The card is hidden when the description is null or empty, so entries without a
        // description show no empty card.
        descriptionCard.Bind(Visual.IsVisibleProperty,
                             new Binding("Metadata.Description") { Converter = StringConverters.IsNotNullOrEmpty });
        Apply(descriptionCard, Border.BackgroundProperty, Resource("CardBackgroundBrush", services));
        Apply(descriptionCard, Border.CornerRadiusProperty, Resource("MediumCornerRadius", services));
        var descriptionPanel = new StackPanel { Spacing = 8d };
        var descriptionHeader = new TextBlock();
        Apply(descriptionHeader, TextBlock.FontWeightProperty, Resource("ControlStrongFontWeight", services));
        descriptionHeader.Text = "Description";
        descriptionPanel.Children.Add(descriptionHeader);
        var description = new MinecraftTextBlock();
        description.Bind(MinecraftTextBlock.TextProperty,
                         new Binding("Metadata.Description") { FallbackValue = "No description available" });
        description.TextWrapping = TextWrapping.Wrap;
        descriptionPanel.Children.Add(description);
        descriptionCard.Child = descriptionPanel;
        root.Children.Add(descriptionCard);

        var detailsCard = new Border { Padding = new Thickness(16d) };
        Apply(detailsCard, Border.BackgroundProperty, Resource("CardBackgroundBrush", services));
        Apply(detailsCard, Border.CornerRadiusProperty, Resource("MediumCornerRadius", services));
        var detailsPanel = new StackPanel { Spacing = 12d };
        var detailsHeader = new TextBlock();
        Apply(detailsHeader, TextBlock.FontWeightProperty, Resource("ControlStrongFontWeight", services));
        detailsHeader.Text = "Details";
        detailsPanel.Children.Add(detailsHeader);

        // Five Auto rows, one per detail pair; the row index passed to DetailLabel and DetailValue
        // must match its row here, so adding a detail needs both another "Auto" and the next
        // index.
        var details = new Grid
        {
            ColumnDefinitions = new ColumnDefinitions("Auto,*"),
            ColumnSpacing = 16d,
            RowDefinitions = new RowDefinitions("Auto,Auto,Auto,Auto,Auto"),
            RowSpacing = 8d
        };

        details.Children.Add(DetailLabel("File Name:", 0, services));
        var fileName = DetailValue(new Binding("FileName") { Mode = BindingMode.OneWay }, 0);
        // Long file names wrap inside the star column instead of widening the grid.
        fileName.TextWrapping = TextWrapping.Wrap;
        details.Children.Add(fileName);

        details.Children.Add(DetailLabel("Pack Format:", 1, services));
        details.Children.Add(DetailValue(new Binding("PackFormat"), 1));

        details.Children.Add(DetailLabel("File Size:", 2, services));
        // FileSize and LastModified are shown through the binding's default conversion to text,
        // with no format given here.
        details.Children.Add(DetailValue(new Binding("FileSize"), 2));

        details.Children.Add(DetailLabel("Last Modified:", 3, services));
        details.Children.Add(DetailValue(new Binding("LastModified"), 3));

        details.Children.Add(DetailLabel("Status:", 4, services));
        // Unlike the toggle button, this switch shows the current state: IsEnabled true selects
        // green Enabled text, false selects Disabled text in the danger brush.
        var status = new SwitchContainer();
        Grid.SetRow(status, 4);
        Grid.SetColumn(status, 1);
        status.TargetType = typeof(bool);
        status.Bind(SwitchContainer.ValueProperty, new Binding("IsEnabled"));
        var enabledText = new TextBlock();
        Apply(enabledText, TextBlock.ForegroundProperty, Resource("ControlSuccessForegroundBrush", services));
        Apply(enabledText,
              TextBlock.TextProperty,
              new TranslateExtension(LanguageManager.Keys.Enum_Enabled).ProvideValue(services));
        status.Cases.Add(new SwitchCase { Value = true, Content = enabledText });
        var disabledText = new TextBlock();
        Apply(disabledText, TextBlock.ForegroundProperty, Resource("ControlDangerForegroundBrush", services));
        Apply(disabledText,
              TextBlock.TextProperty,
              new TranslateExtension(LanguageManager.Keys.Enum_Disabled).ProvideValue(services));
        status.Cases.Add(new SwitchCase { Value = false, Content = disabledText });
        details.Children.Add(status);

        detailsPanel.Children.Add(details);
        detailsCard.Child = detailsPanel;
        root.Children.Add(detailsCard);

        return root;
    }

    /// <summary>
    /// Builds the left-hand caption for one details row: column 0 of the given row, in the
    /// secondary foreground brush, with fixed text.
    /// </summary>
    private static TextBlock DetailLabel(string text, int row, IServiceProvider services)
    {
        var label = new TextBlock();
        Grid.SetRow(label, row);
        Grid.SetColumn(label, 0);
        Apply(label, TextBlock.ForegroundProperty, Resource("ControlSecondaryForegroundBrush", services));
        label.Text = text;
        return label;
    }

    /// <summary>
    /// Builds the right-hand value for one details row in column 1 of the given row; the caller
    /// supplies the binding, so it can set options such as Mode first.
    /// </summary>
    private static TextBlock DetailValue(Binding binding, int row)
    {
        var value = new TextBlock();
        Grid.SetRow(value, row);
        Grid.SetColumn(value, 1);
        value.Bind(TextBlock.TextProperty, binding);
        return value;
    }

    /// <summary>
    /// Resolves a theme resource by key through the markup extension, so the result has the same
    /// form a XAML StaticResource would produce and is passed on to Apply.
    /// </summary>
    private static object? Resource(string key, IServiceProvider services) =>
        new StaticResourceExtension(key).ProvideValue(services);

    /// <summary>
    /// Translate and StaticResource markup extensions may hand back a binding rather than a plain
    /// value, so it must be attached with Bind; SetValue would store the binding object itself as
    /// the property value. The calls here go to Apply (InstanceFilesPage.FileEntry.cs), which also binds an
    /// observable, as the translations are.
    /// </summary>
    private static void ApplyBindingOrValue(AvaloniaObject target, AvaloniaProperty property, object? value)
    {
        // A BindingBase is attached with Bind so it keeps updating the property.
        if (value is BindingBase binding)
        {
            target.Bind(property, binding);
        }
        else
        {
            // Any other value, including null, is stored directly.
            target.SetValue(property, value);
        }
    }
}
