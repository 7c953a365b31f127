/*
 * Builds the instance setup page's whole control tree in code. InitializeComponent first registers
 * three resources that are only built when looked up, then wraps a pending card and the main
 * surface in a BusyContainer. The container's busy flag follows the State property. The surface
 * stacks a header (name, version and loader badges, reference panel) over a body that holds a
 * toolbar and the package list. Each builder returns a control that already carries its Grid row
 * or column in the parent. Nearly every value is a string-path binding against the DataContext, so
 * the view model's property names are what the layout depends on. Theme values are read once
 * through FindStaticResource, and text goes through SetTranslated.
 */
using System;
using Avalonia;
using Avalonia.Animation;
using Avalonia.Animation.Easings;
using Avalonia.Controls;
using Avalonia.Controls.Documents;
using Avalonia.Controls.Primitives;
using Avalonia.Controls.Templates;
using Avalonia.Data;
using Avalonia.Data.Converters;
using Avalonia.Input;
using Avalonia.Layout;
using Avalonia.Media;
using FluentIcons.Avalonia;
using FluentIcons.Common;
using Huskui.Avalonia.Controls;
using Irihi.Lingua.Extensions;
using Polymerium.Avalonia.Converters;
using Polymerium.Avalonia.Models;
using TridentCore.Abstractions.Repositories.Resources;
using CornerRadiusConverters = Huskui.Avalonia.Converters.CornerRadiusConverters;
using HuskuiObjectConverters = Huskui.Avalonia.Converters.ObjectConverters;
using NumberConverters = Huskui.Avalonia.Converters.NumberConverters;
using TextBox = Avalonia.Controls.TextBox;

namespace Polymerium.Avalonia.Pages;

public partial class InstanceSetupPage : Polymerium.Avalonia.Controls.Subpage
{
    /// <summary>
    /// Assembles the page. The deferred resources must be registered before BuildSurface runs,
    /// because BuildPackageList looks up PackageListItemTemplate by key while the tree is being
    /// built.
    /// </summary>
    private void InitializeComponent()
    {
        Padding = new Thickness(0);
        ScrollViewer.SetVerticalScrollBarVisibility(this, ScrollBarVisibility.Disabled);

        ((ResourceDictionary)Resources).AddDeferred("InstancePackageButtonFlyout", _ => BuildInstancePackageButtonFlyout());
        ((ResourceDictionary)Resources).AddDeferred("GroupHeaderContextFlyout", _ => BuildGroupHeaderContextFlyout());
        ((ResourceDictionary)Resources).AddDeferred("PackageListItemTemplate", _ => BuildPackageListItemTemplate());

        var container = new BusyContainer { PendingContent = BuildPendingCard(), Content = BuildSurface() };
        container.Bind(BusyContainer.IsBusyProperty,
                       new MultiBinding
                       {
                           Converter = BoolConverters.Or,
                           Bindings = { MatchState("Updating"), MatchState("Deploying") }
                       });
        Content = container;
    }

    /// <summary>
    /// Builds a binding to State that is converted by comparing it with the given state string,
    /// which is passed as the converter parameter.
    /// </summary>
    private static Binding MatchState(string state) =>
        new("State") { Converter = HuskuiObjectConverters.Match, ConverterParameter = state };

    /// <summary>
    /// Uses the control's own resource lookup first and falls back to the application's resources.
    /// It yields null when neither has the key, or when there is no current application.
    /// </summary>
    private object? FindStaticResource(string key) =>
        this.TryFindResource(key, out var value) ? value : Application.Current?.FindResource(key);

    /// <summary>
    /// Copies the resource value onto the property once at build time. A resource that changes
    /// later is not tracked, unlike a dynamic resource reference.
    /// </summary>
    private void SetResource(AvaloniaObject target, AvaloniaProperty property, string key) =>
        target.SetValue(property, FindStaticResource(key));

    /// <summary>
    /// Calls the translation extension without a service provider. Its result may be a binding or a
    /// plain value, so Assign decides how to apply it.
    /// </summary>
    private static void SetTranslated(AvaloniaObject target, AvaloniaProperty property, string key) =>
        Assign(target, property, new TranslateExtension(key).ProvideValue(null!));

    /// <summary>
    /// Bindings are attached with Bind so the property keeps updating. Any other value, null
    /// included, is set once with SetValue.
    /// </summary>
    private static void Assign(AvaloniaObject target, AvaloniaProperty property, object? value)
    {
        if (value is BindingBase binding)
            target.Bind(property, binding);
        else
            target.SetValue(property, value);
    }

    /// <summary>
    /// Creates a Fluent icon whose font size comes from the named theme resource, so icon sizes
    /// follow the shared size keys.
    /// </summary>
    private SymbolIcon CreateIcon(Symbol symbol, string fontSizeKey)
    {
        var icon = new SymbolIcon { Symbol = symbol };
        SetResource(icon, SymbolIcon.FontSizeProperty, fontSizeKey);
        return icon;
    }

    /// <summary>
    /// Builds the card given to the BusyContainer as PendingContent. It holds a progress ring and a
    /// translated label, centred on the page.
    /// </summary>
    private Card BuildPendingCard()
    {
        var ring = new ProgressRing { Width = 56, Height = 56, HorizontalAlignment = HorizontalAlignment.Center };
        // Progress is read one way and passed through RatioToPercent before it reaches the ring's
        // Value.
        ring.Bind(RangeBase.ValueProperty,
                  new Binding("Progress") { Converter = InternalConverters.RatioToPercent, Mode = BindingMode.OneWay });
        // The ring spins indeterminately when the view model reports unknown progress, and also
        // for the whole Deploying state, whatever IsProgressIndeterminate says.
        ring.Bind(ProgressRing.IsIndeterminateProperty,
                  new MultiBinding
                  {
                      Converter = BoolConverters.Or,
                      Bindings = { new Binding("IsProgressIndeterminate"), MatchState("Deploying") }
                  });
        // Animates changes to Value with a sine ease-out, so progress steps glide instead of
        // jumping. The duration comes from the shared animation-duration resource.
        var transition = new DoubleTransition { Property = RangeBase.ValueProperty, Easing = new SineEaseOut() };
        SetResource(transition, TransitionBase.DurationProperty, "ControlNormalAnimationDuration");
        ring.Transitions = new Transitions { transition };

        var label = new TextBlock { HorizontalAlignment = HorizontalAlignment.Center };
        SetResource(label, TextBlock.FontWeightProperty, "ControlStrongFontWeight");
        SetTranslated(label, TextBlock.TextProperty, LanguageManager.Keys.InstanceSetupPage_InoperableLabelText);

        var card = new Card
        {
            HorizontalAlignment = HorizontalAlignment.Center,
            VerticalAlignment = VerticalAlignment.Center,
            Content = new StackPanel { Margin = new Thickness(24), Spacing = 8, Children = { ring, label } }
        };
        SetResource(card, TemplatedControl.BackgroundProperty, "OverlaySolidBackgroundBrush");
        return card;
    }

    /// <summary>
    /// Wraps the header and body in the drag surface and hands it the same Stage collection the
    /// package list shows, plus the two commands it uses for moves and group reordering.
    /// </summary>
    private Control BuildSurface()
    {
        var surface = new Controls.InstanceSetupDragSurface
        {
            Content = new Grid
            {
                RowDefinitions = new RowDefinitions("Auto,0,*"), Children = { BuildHeader(), BuildBody() }
            }
        };
        surface.Bind(Controls.InstanceSetupDragSurface.ItemsSourceProperty, new Binding("Stage"));
        surface.Bind(Controls.InstanceSetupDragSurface.MovePackageToCollectionCommandProperty,
                     new Binding("MovePackageToCollectionCommand"));
        surface.Bind(Controls.InstanceSetupDragSurface.ReorderGroupsCommandProperty,
                     new Binding("ReorderGroupsCommand"));
        return surface;
    }

    /// <summary>
    /// Lays out the instance name and badges in column 0 and the reference panel in column 1. The
    /// reference panel's column is set inside BuildReference.
    /// </summary>
    private Grid BuildHeader()
    {
        // The name wraps to at most two lines and then ends in an ellipsis.
        var name = new TextBlock
        {
            MaxLines = 2, TextTrimming = TextTrimming.CharacterEllipsis, TextWrapping = TextWrapping.Wrap
        };
        Grid.SetRow(name, 0);
        SetResource(name, TextBlock.FontSizeProperty, "ExtraLargeFontSize");
        // The fallback text "Name" is shown when Basic.Name cannot be resolved.
        name.Bind(TextBlock.TextProperty, new Binding("Basic.Name") { FallbackValue = "Name" });

        var badges = new StackPanel
        {
            Orientation = Orientation.Horizontal, Spacing = 12, Children = { BuildVersionBadge(), BuildLoaderBadge() }
        };
        Grid.SetRow(badges, 2);

        // Rows are star, 4 and Auto. The name takes row 0, a 4-pixel gap follows, and the badges
        // take row 2.
        var summary = new Grid { RowDefinitions = new RowDefinitions("*,4,Auto"), Children = { name, badges } };
        Grid.SetColumn(summary, 0);

        var header = new Grid
        {
            ColumnDefinitions = new ColumnDefinitions("*,Auto"),
            ColumnSpacing = 12,
            Children = { summary, BuildReference() }
        };
        Grid.SetRow(header, 0);
        SetResource(header, Layoutable.MarginProperty, "PageHeaderlessContentMargin");
        return header;
    }

    /// <summary>
    /// Builds an accent-coloured badge with a 3-pixel left border stripe. It shows a translated
    /// caption over Basic.Version, with "Version" as the fallback.
    /// </summary>
    private Border BuildVersionBadge()
    {
        var label = new TextBlock();
        SetResource(label, TextBlock.ForegroundProperty, "ControlAccentForegroundBrush");
        SetTranslated(label, TextBlock.TextProperty, LanguageManager.Keys.InstanceSetupPage_VersionLabelText);

        var value = new TextBlock();
        SetResource(value, TextBlock.FontSizeProperty, "LargeFontSize");
        value.Bind(TextBlock.TextProperty, new Binding("Basic.Version") { FallbackValue = "Version" });

        var border = new Border
        {
            BorderThickness = new Thickness(3, 0, 0, 0),
            Child = new StackPanel { Margin = new Thickness(12, 6), Children = { label, value } }
        };
        SetResource(border, Border.BackgroundProperty, "ControlAccentTranslucentFullBackgroundBrush");
        SetResource(border, Border.BorderBrushProperty, "ControlAccentBackgroundBrush");
        SetResource(border, Border.CornerRadiusProperty, "SmallCornerRadius");
        return border;
    }

    /// <summary>
    /// Builds the loader badge. Its link button is visible only while Basic.Source is null, which
    /// is the reverse of the reference panel's visibility condition. The two never show together.
    /// </summary>
    private Border BuildLoaderBadge()
    {
        var link = new Button { Padding = new Thickness(8, 4), Content = CreateIcon(Symbol.Link, "LargeFontSize") };
        // Docked right. The DockPanel's last child, the caption stack, fills the remaining width.
        DockPanel.SetDock(link, Dock.Right);
        link.Bind(Visual.IsVisibleProperty, new Binding("Basic.Source") { Converter = ObjectConverters.IsNull });
        SetResource(link, TemplatedControl.BackgroundProperty, "ControlTranslucentFullBackgroundBrush");
        link.Bind(Button.CommandProperty, new Binding("AddReferenceCommand"));
        // Binds to the SmallCornerRadius value as a fixed source and converts it with
        // CornerRadiusConverters.Right. The button's corners therefore follow the badge's shared
        // radius.
        link.Bind(TemplatedControl.CornerRadiusProperty,
                  new Binding
                  {
                      Source = FindStaticResource("SmallCornerRadius"), Converter = CornerRadiusConverters.Right
                  });

        var label = new TextBlock();
        SetResource(label, TextBlock.ForegroundProperty, "ControlSecondaryForegroundBrush");
        SetTranslated(label, TextBlock.TextProperty, LanguageManager.Keys.InstanceSetupPage_LoaderLabelText);

        var loader = new TextBlock();
        SetResource(loader, TextBlock.FontSizeProperty, "LargeFontSize");
        // LoaderLabel is wrapped in LocalizedKeyExtension, so the bound value is treated as a
        // localisation key. "None" is the fallback. Assign handles whichever form ProvideValue
        // returns.
        Assign(loader,
               TextBlock.TextProperty,
               new LocalizedKeyExtension(new Binding("LoaderLabel")) { FallbackValue = "None" }.ProvideValue(null!));

        var border = new Border
        {
            BorderThickness = new Thickness(3, 0, 0, 0),
            Child = new DockPanel
            {
                Children = { link, new StackPanel { Margin = new Thickness(12, 6), Children = { label, loader } } }
            }
        };
        SetResource(border, Border.BackgroundProperty, "ControlTranslucentFullBackgroundBrush");
        SetResource(border, Border.BorderBrushProperty, "ControlBackgroundBrush");
        SetResource(border, Border.CornerRadiusProperty, "SmallCornerRadius");
        return border;
    }

    /// <summary>
    /// Builds the panel in header column 1 that shows the Reference value. It is visible only when
    /// Basic.Source is not null, and also when that path cannot be resolved.
    /// </summary>
    private LazyContainer BuildReference()
    {
        var unavailable = new TextBlock();
        SetTranslated(unavailable,
                      TextBlock.TextProperty,
                      LanguageManager.Keys.InstanceSetupPage_ReferenceUnavailableLabelText);
        var retry = new Button { IsVisible = false, Content = "Retry" };

        // Content the LazyContainer is given as FaultContent: a bordered card with the translated
        // unavailable text.
        var fault = new Card
        {
            BorderThickness = new Thickness(2),
            Content = new StackPanel
            {
                HorizontalAlignment = HorizontalAlignment.Center,
                VerticalAlignment = VerticalAlignment.Center,
                Children = { unavailable, retry }
            }
        };
        SetResource(fault, TemplatedControl.BorderBrushProperty, "ControlBorderBrush");

        var reference = new LazyContainer
        {
            MinWidth = 198,
            FaultContent = fault,
            SourceTemplate = new FuncDataTemplate<InstanceReferenceModel>((_, _) => BuildInstanceReferenceView())
        };
        Grid.SetColumn(reference, 1);
        reference.Bind(Visual.IsVisibleProperty,
                       new Binding("Basic.Source") { Converter = ObjectConverters.IsNotNull, FallbackValue = "True" });
        // A null fallback leaves the container with no source when Reference cannot be resolved.
        reference.Bind(LazyContainer.SourceProperty, new Binding("Reference") { FallbackValue = null });
        return reference;
    }

    private Grid BuildBody()
    {
        // Rows are Auto and star. The toolbar takes its natural height and the package list gets
        // the rest. The body itself goes into the surface grid's row 2.
        var body = new Grid
        {
            RowDefinitions = new RowDefinitions("Auto,*"), Children = { BuildToolbar(), BuildPackageList() }
        };
        Grid.SetRow(body, 2);
        return body;
    }

    private Grid BuildToolbar()
    {
        // Columns are Auto, star and Auto. They hold the filter box, the result count and the
        // actions, in that order, each placed by its builder's SetColumn.
        var toolbar = new Grid
        {
            Margin = new Thickness(16, 8),
            ColumnDefinitions = new ColumnDefinitions("Auto,*,Auto"),
            ColumnSpacing = 12,
            Children = { BuildFilterBox(), BuildResultCount(), BuildActions() }
        };
        Grid.SetRow(toolbar, 0);
        return toolbar;
    }

    /// <summary>
    /// Builds the search box. Its inner-right area carries a clear button and a flyout button that
    /// opens the structured filter panel.
    /// </summary>
    private TextBox BuildFilterBox()
    {
        var clear = new Button { Content = CreateIcon(Symbol.Dismiss, "MediumFontSize") };
        // Both clear-button bindings search up the tree for the enclosing TextBox. The button
        // appears only while the box holds text, and it invokes the box's Clear method as its
        // command.
        clear.Bind(Visual.IsVisibleProperty,
                   new Binding("Text")
                   {
                       RelativeSource =
                           new RelativeSource(RelativeSourceMode.FindAncestor) { AncestorType = typeof(TextBox) },
                       Converter = StringConverters.IsNotNullOrEmpty
                   });
        clear.Bind(Button.CommandProperty,
                   new Binding("Clear")
                   {
                       RelativeSource =
                           new RelativeSource(RelativeSourceMode.FindAncestor) { AncestorType = typeof(TextBox) }
                   });
        SetResource(clear, TemplatedControl.ForegroundProperty, "ControlSecondaryForegroundBrush");

        var filter = new Button
        {
            Flyout = new Flyout { Content = BuildFilterPanel() },
            Content = CreateIcon(Symbol.Filter, "MediumFontSize")
        };
        // Adds the Primary class only while IsFilterActive is true, highlighting the filter button
        // when any filter applies.
        filter.BindClass("Primary", new Binding("IsFilterActive") { Mode = BindingMode.OneWay }, null);

        var box = new TextBox
        {
            MinWidth = 168,
            InnerRightContent = new StackPanel { Orientation = Orientation.Horizontal, Children = { clear, filter } }
        };
        Grid.SetColumn(box, 0);
        SetTranslated(box, TextBox.PlaceholderTextProperty, LanguageManager.Keys.InstanceSetupPage_FilterBarPlaceholder);
        // OneWayToSource sends each edit to FilterText but never writes FilterText back into the
        // box. Setting FilterText from the view model does not change what is shown.
        box.Bind(TextBox.TextProperty, new Binding("FilterText") { Mode = BindingMode.OneWayToSource });
        // The tooltip is a fixed, untranslated hint that lists the prefix characters the search
        // text accepts.
        ToolTip.SetTip(box, "@Author #Summary !Id Names");
        return box;
    }

    /// <summary>
    /// Lays out the filter flyout on nine rows. The title is row 0, followed by status, source and
    /// type rows on 1, 3 and 5, with dividers on 2, 4 and 6. The tag header is row 7 and the tag
    /// list row 8, which is the only star row.
    /// </summary>
    private Grid BuildFilterPanel()
    {
        var title = new TextBlock { VerticalAlignment = VerticalAlignment.Center };
        Grid.SetRow(title, 0);
        SetResource(title, TextBlock.FontSizeProperty, "SmallFontSize");
        SetResource(title, TextBlock.ForegroundProperty, "ControlSecondaryForegroundBrush");
        SetTranslated(title, TextBlock.TextProperty, LanguageManager.Keys.InstanceSetupPage_FilterLabelText);

        var tagTitle = new TextBlock { VerticalAlignment = VerticalAlignment.Center };
        Grid.SetColumn(tagTitle, 0);
        SetResource(tagTitle, TextBlock.FontSizeProperty, "SmallFontSize");
        SetResource(tagTitle, TextBlock.ForegroundProperty, "ControlSecondaryForegroundBrush");
        SetTranslated(tagTitle, TextBlock.TextProperty, LanguageManager.Keys.InstanceSetupPage_TagFilterText);

        var tagHeader = new Grid
        {
            ColumnDefinitions = new ColumnDefinitions("*,Auto,Auto"), ColumnSpacing = 4, Children = { tagTitle }
        };
        Grid.SetRow(tagHeader, 7);

        return new Grid
        {
            MinWidth = 320,
            MaxWidth = 520,
            MaxHeight = 360,
            Margin = new Thickness(12),
            RowDefinitions = new RowDefinitions("Auto,Auto,Auto,Auto,Auto,Auto,Auto,Auto,*"),
            RowSpacing = 8,
            Children =
            {
                title,
                CreateFilterRow(1,
                                LanguageManager.Keys.InstanceSetupPage_StatusFilterText,
                                "FilterEnabled",
                                BuildStatusFilterItem,
                                new FilterModel { Label = "Enum_All", Value = null },
                                new FilterModel { Label = "Enum_Enabled", Value = true },
                                new FilterModel { Label = "Enum_Disabled", Value = false }),
                CreateDivider(2),
                CreateFilterRow(3,
                                LanguageManager.Keys.InstanceSetupPage_SourceFilterText,
                                "FilterSource",
                                BuildSourceFilterItem,
                                new FilterModel { Label = "Enum_All", Value = null },
                                new FilterModel { Label = "InstanceSetupPage_SourceImportText", Value = true },
                                new FilterModel { Label = "InstanceSetupPage_SourceLocalText", Value = false }),
                CreateDivider(4),
                CreateFilterRow(5,
                                LanguageManager.Keys.InstanceSetupPage_TypeFilterText,
                                "FilterKind",
                                BuildTypeFilterItem,
                                new FilterModel { Label = "Enum_All", Value = null },
                                new FilterModel { Label = "ResourceKind_Mod", Value = ResourceKind.Mod },
                                new FilterModel { Label = "ResourceKind_ResourcePack", Value = ResourceKind.ResourcePack },
                                new FilterModel { Label = "ResourceKind_ShaderPack", Value = ResourceKind.ShaderPack },
                                new FilterModel { Label = "ResourceKind_DataPack", Value = ResourceKind.DataPack }),
                CreateDivider(6),
                tagHeader,
                BuildTagList()
            }
        };
    }

    /// <summary>
    /// Builds one labelled segmented filter. The TabStrip holds the given FilterModel objects and
    /// binds its selection two-way to selectedPath. The view model property therefore holds one of
    /// these FilterModel instances, not its Value.
    /// </summary>
    private Grid CreateFilterRow(
        int row,
        string labelKey,
        string selectedPath,
        Func<Control> buildItem,
        params FilterModel[] items)
    {
        var label = new TextBlock { VerticalAlignment = VerticalAlignment.Bottom };
        Grid.SetColumn(label, 0);
        SetTranslated(label, TextBlock.TextProperty, labelKey);

        // buildItem receives no model argument. Each generated item control reads its FilterModel
        // through the data context that the template assigns.
        var strip = new TabStrip { ItemTemplate = new FuncDataTemplate<FilterModel>((_, _) => buildItem()) };
        Grid.SetColumn(strip, 1);
        strip.Bind(SelectingItemsControl.SelectedItemProperty, new Binding(selectedPath) { Mode = BindingMode.TwoWay });
        SetResource(strip, StyledElement.ThemeProperty, "SegmentedTabStripTheme");
        foreach (var item in items)
            strip.Items.Add(item);

        var grid = new Grid
        {
            ColumnDefinitions = new ColumnDefinitions("*,Auto"), ColumnSpacing = 24, Children = { label, strip }
        };
        Grid.SetRow(grid, row);
        return grid;
    }

    private static Divider CreateDivider(int row)
    {
        var divider = new Divider();
        Grid.SetRow(divider, row);
        return divider;
    }

    /// <summary>
    /// Builds the centred empty-state hint used by both the tag list and the package list. It shows
    /// only while the count at countPath is zero, or while that path cannot be resolved.
    /// </summary>
    private StackPanel CreateEmptyHint(Symbol symbol, string countPath)
    {
        var icon = CreateIcon(symbol, "ExtraLargeFontSize");
        icon.HorizontalAlignment = HorizontalAlignment.Center;
        SetResource(icon, TemplatedControl.ForegroundProperty, "ControlSecondaryForegroundBrush");

        var text = new TextBlock { HorizontalAlignment = HorizontalAlignment.Center };
        SetResource(text, TextBlock.FontSizeProperty, "LargeFontSize");
        SetResource(text, TextBlock.ForegroundProperty, "ControlSecondaryForegroundBrush");
        SetTranslated(text, TextBlock.TextProperty, LanguageManager.Keys.Shared_EmptyListLabelText);

        var hint = new StackPanel
        {
            VerticalAlignment = VerticalAlignment.Center, Spacing = 8, Children = { icon, text }
        };
        hint.Bind(Visual.IsVisibleProperty,
                  new Binding(countPath) { Converter = NumberConverters.IsZero, FallbackValue = "True" });
        return hint;
    }

    /// <summary>
    /// Places the filter tags over the empty hint in one Panel. The two overlap, and the hint is
    /// only visible when FilterTags.Count is zero. MinHeight 120 keeps room for the hint.
    /// </summary>
    private Panel BuildTagList()
    {
        var tags = new ItemsControl
        {
            ItemsPanel = new FuncTemplate<Panel?>(() => BuildFilterTagsPanel()),
            ItemTemplate = new FuncDataTemplate<InstancePackageFilterTagModel>((_, _) => BuildFilterTagItem())
        };
        tags.Bind(ItemsControl.ItemsSourceProperty, new Binding("FilterTags"));

        var panel = new Panel
        {
            MinHeight = 120,
            Children = { CreateEmptyHint(Symbol.Tag, "FilterTags.Count"), new ScrollViewer { Content = tags } }
        };
        // Row 8 is the panel's star row. Within the flyout's 360-pixel MaxHeight the tags take the
        // leftover space and scroll.
        Grid.SetRow(panel, 8);
        return panel;
    }

    /// <summary>
    /// Renders the translated caption, then a line break, then the filtered and total counts
    /// separated by " / ". For example, 12 matches out of 40 packages show as "12 / 40" on the
    /// second line. Both counts fall back to "0".
    /// </summary>
    private TextBlock BuildResultCount()
    {
        var caption = new Run();
        SetResource(caption, TextElement.ForegroundProperty, "ControlSecondaryForegroundBrush");
        SetTranslated(caption, Run.TextProperty, LanguageManager.Keys.InstanceSetupPage_ResultCountLabelText);

        var filtered = new Run();
        filtered.Bind(Run.TextProperty, new Binding("FilteredCount") { Mode = BindingMode.OneWay, FallbackValue = "0" });

        var separator = new Run { Text = "/" };
        SetResource(separator, TextElement.ForegroundProperty, "ControlSecondaryForegroundBrush");

        var total = new Run();
        total.Bind(Run.TextProperty, new Binding("TotalCount") { Mode = BindingMode.OneWay, FallbackValue = "0" });

        var text = new TextBlock();
        Grid.SetColumn(text, 1);
        text.Inlines!.Add(caption);
        text.Inlines.Add(new LineBreak());
        text.Inlines.Add(filtered);
        text.Inlines.Add(" ");
        text.Inlines.Add(separator);
        text.Inlines.Add(" ");
        text.Inlines.Add(total);
        return text;
    }

    /// <summary>
    /// Builds the right-hand toolbar group: a refreshing indicator, the rule count with an edit
    /// button, and the get-more split button.
    /// </summary>
    private StackPanel BuildActions()
    {
        var ring = new ProgressRing { Width = 16, Height = 16, HorizontalAlignment = HorizontalAlignment.Center };
        // IsRefreshing both spins the small ring and shows the indicator stack, so the stack is
        // visible only while refreshing.
        ring.Bind(ProgressRing.IsIndeterminateProperty, new Binding("IsRefreshing"));
        var refreshingLabel = new TextBlock();
        SetTranslated(refreshingLabel, TextBlock.TextProperty, LanguageManager.Keys.InstanceSetupPage_RefreshingLabelText);
        var refreshing = new StackPanel { Children = { ring, refreshingLabel } };
        refreshing.Bind(Visual.IsVisibleProperty, new Binding("IsRefreshing"));

        var ruleCaption = new Run();
        SetResource(ruleCaption, TextElement.ForegroundProperty, "ControlSecondaryForegroundBrush");
        SetTranslated(ruleCaption, Run.TextProperty, LanguageManager.Keys.InstanceSetupPage_RuleCountLabelText);
        var ruleCount = new Run();
        SetResource(ruleCount, TextElement.FontWeightProperty, "ControlStrongFontWeight");
        ruleCount.Bind(Run.TextProperty, new Binding("Rules.Count") { Mode = BindingMode.OneWay, FallbackValue = "0" });
        var rules = new TextBlock { Margin = new Thickness(8, 0), VerticalAlignment = VerticalAlignment.Center };
        rules.Inlines!.Add(ruleCaption);
        rules.Inlines.Add(" ");
        rules.Inlines.Add(ruleCount);

        var edit = new Button
        {
            Margin = new Thickness(3), Padding = new Thickness(0), Content = CreateIcon(Symbol.Edit, "SmallFontSize")
        };
        edit.Classes.Add("Small");
        // Width follows the button's own measured height, keeping the edit button square whatever
        // the Small class makes its height.
        edit.Bind(Layoutable.WidthProperty,
                  new Binding("Bounds.Height") { RelativeSource = new RelativeSource(RelativeSourceMode.Self) });
        // The leading "!" negates IsRefreshing, so rules cannot be edited while a refresh runs.
        edit.Bind(InputElement.IsEnabledProperty, new Binding("!IsRefreshing"));
        edit.Bind(Button.CommandProperty, new Binding("EditRulesCommand"));

        var ruleBox = new Border
        {
            Child = new StackPanel { Orientation = Orientation.Horizontal, Children = { rules, edit } }
        };
        SetResource(ruleBox, Border.BackgroundProperty, "ControlTranslucentHalfBackgroundBrush");
        SetResource(ruleBox, Border.CornerRadiusProperty, "SmallCornerRadius");

        var actions = new StackPanel
        {
            Orientation = Orientation.Horizontal, Spacing = 8, Children = { refreshing, ruleBox, BuildGetMoreButton() }
        };
        Grid.SetColumn(actions, 2);
        return actions;
    }

    /// <summary>
    /// Creates a menu entry bound to the named command path, with a translated header and a
    /// medium-size icon.
    /// </summary>
    private MenuItem CreateMenuItem(string commandPath, string headerKey, Symbol symbol)
    {
        var item = new MenuItem();
        item.Bind(MenuItem.CommandProperty, new Binding(commandPath));
        SetTranslated(item, HeaderedSelectingItemsControl.HeaderProperty, headerKey);
        item.Icon = CreateIcon(symbol, "MediumFontSize");
        return item;
    }

    /// <summary>
    /// Builds a split button. Its main part runs GetMoreCommand, and its dropdown lists the batch,
    /// import, export and graph commands.
    /// </summary>
    private SplitButton BuildGetMoreButton()
    {
        // The delete entry is built separately so it can get the danger foreground before it is
        // added as the last menu item.
        var delete = CreateMenuItem("BatchDeleteCommand",
                                    LanguageManager.Keys.InstanceSetupPage_BatchDeleteMenuText,
                                    Symbol.Delete);
        SetResource(delete, TemplatedControl.ForegroundProperty, "ControlDangerForegroundBrush");

        var icon = CreateIcon(Symbol.Add, "MediumFontSize");
        icon.VerticalAlignment = VerticalAlignment.Center;
        var caption = new TextBlock();
        SetTranslated(caption, TextBlock.TextProperty, LanguageManager.Keys.InstanceSetupPage_GetMoreButtonText);

        var button = new SplitButton
        {
            Flyout = new MenuFlyout
            {
                Items =
                {
                    CreateMenuItem("BatchUpdateCommand",
                                   LanguageManager.Keys.InstanceSetupPage_BatchUpdateMenuText,
                                   Symbol.ArrowSync),
                    CreateMenuItem("OpenDependencyGraphCommand",
                                   LanguageManager.Keys.InstanceSetupPage_DependencyGraphMenuText,
                                   Symbol.Flowchart),
                    CreateMenuItem("ImportRecipeCommand",
                                   LanguageManager.Keys.InstanceSetupPage_ImportRecipeMenuText,
                                   Symbol.DocumentBulletList),
                    CreateMenuItem("ImportListCommand",
                                   LanguageManager.Keys.InstanceSetupPage_ImportListMenuText,
                                   Symbol.ArrowImport),
                    CreateMenuItem("ExportListCommand",
                                   LanguageManager.Keys.InstanceSetupPage_ExportListMenuText,
                                   Symbol.ArrowExport),
                    new MenuItem { Header = "-" },
                    CreateMenuItem("BatchEnableCommand",
                                   LanguageManager.Keys.InstanceSetupPage_BatchEnableMenuText,
                                   Symbol.CheckmarkCircle),
                    CreateMenuItem("BatchDisableCommand",
                                   LanguageManager.Keys.InstanceSetupPage_BatchDisableMenuText,
                                   Symbol.DismissCircle),
                    CreateMenuItem("BatchMoveToCollectionCommand",
                                   LanguageManager.Keys.InstanceSetupPage_BatchMoveToCollectionMenuText,
                                   Symbol.FolderArrowRight),
                    delete
                }
            },
            Content = new StackPanel { Orientation = Orientation.Horizontal, Spacing = 8, Children = { icon, caption } }
        };
        button.Classes.Add("Primary");
        button.Bind(SplitButton.CommandProperty, new Binding("GetMoreCommand"));
        return button;
    }

    /// <summary>
    /// Shows Stage through the deferred PackageListItemTemplate. That lookup is what first builds
    /// the template. The list sits over an empty hint that appears when Stage.Count is zero.
    /// </summary>
    private Panel BuildPackageList()
    {
        // The items panel comes from BuildPackageListPanel through a template, so every
        // realisation of the list gets a new panel instance.
        var list = new ItemsControl { ItemsPanel = new FuncTemplate<Panel?>(() => BuildPackageListPanel()) };
        SetResource(list, Layoutable.MarginProperty, "PageToplessContentMargin");
        SetResource(list, ItemsControl.ItemTemplateProperty, "PackageListItemTemplate");
        list.Bind(ItemsControl.ItemsSourceProperty, new Binding("Stage"));

        var panel = new Panel
        {
            Children = { CreateEmptyHint(Symbol.Box, "Stage.Count"), new ScrollViewer { Content = list } }
        };
        Grid.SetRow(panel, 1);
        Grid.SetColumn(panel, 0);
        return panel;
    }
}
