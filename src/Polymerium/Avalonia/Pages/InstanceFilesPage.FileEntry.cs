/*
 * Builds, in code, the card shown for each file entry on the instance files page: a thumbnail
 * preview button above a footer of tags and action buttons. BuildFileEntry assembles the tree and
 * gives the preview button the control theme from BuildPreviewButtonTheme. Resource looks up
 * application resources, and Apply then either binds or sets each value. The buttons bind their
 * commands by name through PageCommand and pass the entry itself, or its Model.Path, as the
 * parameter.
 */
using System;
using Avalonia;
using Avalonia.Controls;
using Avalonia.Controls.Primitives;
using Avalonia.Controls.Templates;
using Avalonia.Data;
using Avalonia.Input;
using Avalonia.Layout;
using Avalonia.Media;
using Avalonia.Media.Imaging;
using Avalonia.Styling;
using FluentIcons.Avalonia;
using FluentIcons.Common;
using Huskui.Avalonia.Controls;
using Irihi.Lingua.Extensions;
using Polymerium.Avalonia.Controls;

namespace Polymerium.Avalonia.Pages;

public partial class InstanceFilesPage : Subpage
{
    private static Control BuildFileEntry()
    {
        var previewButton = new Button { Theme = BuildPreviewButtonTheme() };
        Grid.SetRow(previewButton, 0);
        previewButton.Bind(Button.CommandProperty, PageCommand("ViewCommand"));
        // A Binding with no path resolves to the card's own DataContext, so the command receives
        // the whole entry object.
        previewButton.Bind(Button.CommandParameterProperty, new Binding());
        // Low-quality interpolation makes scaling thumbnails to the button cheaper, at the cost of
        // smoothness.
        RenderOptions.SetBitmapInterpolationMode(previewButton, BitmapInterpolationMode.LowQuality);
        var preview = new ImageBrush { Stretch = Stretch.UniformToFill };
        // An ImageBrush is not a visual and inherits no DataContext, so this binding reads
        // Thumbnail through the preview button's DataContext.
        preview.Bind(ImageBrush.SourceProperty, new Binding("DataContext.Thumbnail") { Source = previewButton });
        previewButton.Background = preview;

        var openIcon = new SymbolIcon { Symbol = Symbol.Open };
        Apply(openIcon, SymbolIcon.FontSizeProperty, Resource("SmallFontSize"));
        var openButton = new Button { Content = openIcon };
        openButton.Bind(Button.CommandProperty, PageCommand("OpenCommand"));
        openButton.Bind(Button.CommandParameterProperty, new Binding());

        var folderIcon = new SymbolIcon { Symbol = Symbol.FolderOpen };
        Apply(folderIcon, SymbolIcon.FontSizeProperty, Resource("SmallFontSize"));
        var folderButton = new Button { Content = folderIcon };
        folderButton.Bind(Button.CommandProperty, PageCommand("OpenFolderCommand"));
        // Unlike the other buttons, this one passes only the entry's Model.Path rather than the
        // entry.
        folderButton.Bind(Button.CommandParameterProperty, new Binding("Model.Path"));

        var deleteIcon = new SymbolIcon { Symbol = Symbol.Delete };
        Apply(deleteIcon, SymbolIcon.FontSizeProperty, Resource("SmallFontSize"));
        Apply(deleteIcon, TemplatedControl.ForegroundProperty, Resource("ControlDangerForegroundBrush"));
        var deleteButton = new Button { Content = deleteIcon };
        deleteButton.Bind(Button.CommandProperty, PageCommand("DeleteCommand"));
        deleteButton.Bind(Button.CommandParameterProperty, new Binding());

        var actions = new ButtonGroup();
        // The actions are added to the DockPanel before the tags, so they claim the right edge and
        // the tags fill the remaining width.
        DockPanel.SetDock(actions, Dock.Right);
        actions.Items.Add(openButton);
        actions.Items.Add(folderButton);
        actions.Items.Add(deleteButton);

        var importLabel = new IconLabel { Icon = Symbol.ArrowImport };
        // The translation is resolved once, with a provider that supplies no services. Apply binds
        // the result if it is a binding or an observable, and otherwise sets it directly.
        Apply(importLabel,
              IconLabel.TextProperty,
              new TranslateExtension(LanguageManager.Keys.InstancePackageButton_ImportTagText)
                 .ProvideValue(EmptyServiceProvider.Instance));
        var importTag = new Tag { Content = importLabel };
        importTag.Classes.Add("Primary");
        // The Primary import tag shows only while the entry's IsImported is true.
        importTag.Bind(Visual.IsVisibleProperty, new Binding("IsImported"));

        var kindTag = new Tag();
        kindTag.Bind(ContentControl.ContentProperty, new Binding("Kind"));

        var tags = new StackPanel { Orientation = Orientation.Horizontal, Spacing = 4d };
        tags.Children.Add(importTag);
        tags.Children.Add(kindTag);

        var footer = new DockPanel();
        Grid.SetRow(footer, 1);
        footer.Children.Add(actions);
        footer.Children.Add(tags);

        // "*,Auto" gives the footer its natural height, and the preview fills whatever remains of
        // the card.
        var layout = new Grid { RowDefinitions = new RowDefinitions("*,Auto"), RowSpacing = 8d };
        layout.Children.Add(previewButton);
        layout.Children.Add(footer);

        // The fixed height keeps every card the same size, whatever thumbnail it shows.
        var card = new Border
        {
            Height = 178d,
            Padding = new Thickness(8d),
            BorderThickness = new Thickness(1d),
            Child = layout
        };
        Apply(card, Border.BackgroundProperty, Resource("OverlaySolidBackgroundBrush"));
        Apply(card, Border.BorderBrushProperty, Resource("ControlBorderBrush"));
        Apply(card, Border.CornerRadiusProperty, Resource("MediumCornerRadius"));
        return card;
    }

    private static ControlTheme BuildPreviewButtonTheme() =>
        new(typeof(Button))
        {
            Setters =
            {
                new Setter(InputElement.CursorProperty, new Cursor(StandardCursorType.Hand)),
                new Setter(TemplatedControl.CornerRadiusProperty, Resource("SmallCornerRadius")),
                new Setter(TemplatedControl.TemplateProperty,
                           new FuncControlTemplate<Button>(BuildPreviewButtonTemplate))
            },
            Children =
            {
                new Style(x => x.Nesting().Class(":pointerover").Template().OfType<Border>().Name("Mask"))
                {
                    // While the pointer is over the button, the template part named Mask is drawn
                    // at 0.88 opacity.
                    Setters = { new Setter(Visual.OpacityProperty, 0.88) }
                }
            }
        };

    /// <summary>
    /// When there is no running application or the key is missing, UnsetValue is returned. Setting
    /// UnsetValue clears the local value, so the property keeps its default instead of becoming
    /// null.
    /// </summary>
    private static object? Resource(string key) =>
        Application.Current is { } app && app.TryFindResource(key, out var value)
            ? value
            : AvaloniaProperty.UnsetValue;

    /// <summary>
    /// The value's runtime type picks the path: a BindingBase or an IObservable is bound, so it
    /// tracks later changes, and any other value is stored once.
    /// </summary>
    private static void Apply(AvaloniaObject target, AvaloniaProperty property, object? value)
    {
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

    /// <summary>
    /// GetService returns null for every type, so markup extensions given this provider get no
    /// context. A single shared Instance is enough.
    /// </summary>
    private sealed class EmptyServiceProvider : IServiceProvider
    {
        public static readonly EmptyServiceProvider Instance = new();

        public object? GetService(Type serviceType) => null;
    }
}
