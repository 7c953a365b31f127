/*
 * Builds in code the shared templates for a recipe list page. A filter label shows either the
 * localized kind or a localized "all" text. An items panel virtualizes the list, and each item
 * gets a button with a context menu. Buttons and menu items pass the item itself as the command
 * parameter and find their commands on the page's DataContext through a logical-tree ancestor
 * binding. Helpers look up application resources for the current theme variant and apply
 * markup-extension results either as bindings or as plain values.
 */
using Avalonia;
using Avalonia.Controls;
using Avalonia.Controls.Primitives;
using Avalonia.Controls.Templates;
using Avalonia.Data;
using Avalonia.Data.Converters;
using Avalonia.Media;
using Avalonia.Styling;
using FluentIcons.Avalonia;
using Huskui.Avalonia.Controls;
using Irihi.Lingua.Extensions;
using Polymerium.Avalonia.Controls;
using Polymerium.Avalonia.Converters;
using Page = Huskui.Avalonia.Controls.Page;
using Symbol = FluentIcons.Common.Symbol;

namespace Polymerium.Avalonia.Pages;

public partial class RecipePage : Page
{
    /// <summary>
    /// The templates are static, so building a page does not rebuild them; only the XAML-defined
    /// content is loaded here.
    /// </summary>
    public RecipePage()
    {
        InitializeComponent();
    }

    /// <summary>
    /// Two TextBlocks share one Panel and switch visibility on whether the data item is null, so a
    /// null filter value reads as "all kinds".
    /// </summary>
    public static IDataTemplate KindFilterTemplate { get; } = new FuncDataTemplate(_ => true, (_, _) =>
    {
        var panel = new Panel();

        var kindText = new TextBlock();
        kindText.Bind(Visual.IsVisibleProperty, new Binding { Converter = ObjectConverters.IsNotNull });
        // The extension gets a null service provider, and Apply works out whether the result is a
        // binding or a final value.
        Apply(kindText, TextBlock.TextProperty, new LocalizedEnumExtension(new Binding()).ProvideValue(null!));
        panel.Children.Add(kindText);

        var allText = new TextBlock();
        allText.Bind(Visual.IsVisibleProperty, new Binding { Converter = ObjectConverters.IsNull });
        Apply(allText,
              TextBlock.TextProperty,
              new TranslateExtension(LanguageManager.Keys.RecipePage_KindFilterAllText).ProvideValue(null!));
        panel.Children.Add(allText);

        return panel;
    });

    /// <summary>
    /// A virtualizing panel realizes only the recipe items currently in view.
    /// </summary>
    public static ITemplate<Panel?> ItemsPanelTemplate { get; } =
        new FuncTemplate<Panel?>(() => new VirtualizingStackPanel());

    public static IDataTemplate ItemTemplate { get; } = new FuncDataTemplate(_ => true, (_, _) =>
    {
        var button = new RecipeItemButton { Margin = new Thickness(0, 0, 0, 8) };
        button.Bind(Button.CommandProperty, PageModelBinding("ViewItemCommand"));
        button.Bind(Button.CommandParameterProperty, new Binding());
        // If the theme resource is missing, the cast yields null and the button keeps no explicit
        // theme.
        button.Theme = FindStaticResource("RecipeItemButtonTheme") as ControlTheme;

        var flyout = new MenuFlyout();

        var editTagsItem = new MenuItem();
        editTagsItem.Bind(MenuItem.CommandProperty, PageModelBinding("EditTagsCommand"));
        editTagsItem.Bind(MenuItem.CommandParameterProperty, new Binding());
        Apply(editTagsItem,
              HeaderedSelectingItemsControl.HeaderProperty,
              new TranslateExtension(LanguageManager.Keys.RecipeItemModal_EditTagsButtonText).ProvideValue(null!));
        editTagsItem.Icon = CreateIcon(Symbol.Tag);
        flyout.Items.Add(editTagsItem);

        var editNoteItem = new MenuItem();
        editNoteItem.Bind(MenuItem.CommandProperty, PageModelBinding("EditNoteCommand"));
        editNoteItem.Bind(MenuItem.CommandParameterProperty, new Binding());
        Apply(editNoteItem,
              HeaderedSelectingItemsControl.HeaderProperty,
              new TranslateExtension(LanguageManager.Keys.RecipePage_EditNoteMenuText).ProvideValue(null!));
        editNoteItem.Icon = CreateIcon(Symbol.NoteEdit);
        flyout.Items.Add(editNoteItem);

        // A MenuItem whose header is "-" is rendered by Avalonia as a separator between the edit
        // and remove entries.
        flyout.Items.Add(new MenuItem { Header = "-" });

        var removeItem = new MenuItem();
        removeItem.Bind(MenuItem.CommandProperty, PageModelBinding("RemoveItemCommand"));
        removeItem.Bind(MenuItem.CommandParameterProperty, new Binding());
        // The header is a TextBlock rather than a string so the danger brush can colour the text;
        // the icon gets the same brush below.
        var removeText = new TextBlock
        {
            Foreground = FindStaticResource("ControlDangerForegroundBrush") as IBrush
        };
        Apply(removeText,
              TextBlock.TextProperty,
              new TranslateExtension(LanguageManager.Keys.RecipePage_RemoveItemMenuText).ProvideValue(null!));
        removeItem.Header = removeText;
        var removeIcon = CreateIcon(Symbol.Delete);
        removeIcon.Foreground = FindStaticResource("ControlDangerForegroundBrush") as IBrush;
        removeItem.Icon = removeIcon;
        flyout.Items.Add(removeItem);

        button.ContextFlyout = flyout;

        return button;
    });

    /// <summary>
    /// The templates are static and shared, so commands can't come from the item's own context;
    /// this walks up to the enclosing RecipePage and binds to its DataContext. It walks the logical
    /// tree, which leads out of the context menu's popup to the button and on to the page.
    /// </summary>
    private static Binding PageModelBinding(string commandName) =>
        new($"DataContext.{commandName}")
        {
            RelativeSource = new RelativeSource(RelativeSourceMode.FindAncestor)
            {
                AncestorType = typeof(RecipePage), Tree = TreeType.Logical
            }
        };

    private static SymbolIcon CreateIcon(Symbol symbol)
    {
        var icon = new SymbolIcon { Symbol = symbol };
        // If MediumFontSize is absent or not a double, the icon keeps its default font size.
        if (FindStaticResource("MediumFontSize") is double fontSize)
        {
            icon.FontSize = fontSize;
        }

        return icon;
    }

    /// <summary>
    /// Returns null when there is no running application or the key does not resolve for the
    /// current theme variant, so callers' casts and pattern checks just fall through.
    /// </summary>
    private static object? FindStaticResource(object key) =>
        Application.Current is { } app && app.TryGetResource(key, app.ActualThemeVariant, out var value)
            ? value
            : null;

    private static void Apply(AvaloniaObject target, AvaloniaProperty property, object? value)
    {
        // A binding result stays bound, so the property follows its source; any other result, null
        // included, is set once as a value.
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
