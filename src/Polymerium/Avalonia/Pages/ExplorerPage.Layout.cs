/*
 * Builds the explorer page's whole visual tree in code: a sidebar of pending package changes with
 * apply and dismiss buttons, a header with search, repository tabs and kind filter, and a
 * scrolling results area. Every view-model value is reached through string binding paths on the
 * DataContext. Theme resources are read once through the Resource helper, and translated text is
 * attached through Translate and Localize. BuildLayout stores page resources before any builder
 * reads them, and the name scope collects registrations from the header builder before it is
 * attached and completed.
 */
#region

using System;
using System.ComponentModel.Design;
using Avalonia;
using Avalonia.Controls;
using Avalonia.Controls.Presenters;
using Avalonia.Controls.Primitives;
using Avalonia.Controls.Templates;
using Avalonia.Data;
using Avalonia.Data.Converters;
using Avalonia.Input;
using Avalonia.Layout;
using Avalonia.Markup.Xaml.XamlIl.Runtime;
using Avalonia.Media;
using Avalonia.Media.Transformation;
using Avalonia.Styling;
using FluentIcons.Avalonia;
using FluentIcons.Common;
using Huskui.Avalonia.Controls;
using Huskui.Avalonia.Converters;
using Irihi.Lingua.Extensions;
using Polymerium.Avalonia.Controls;
using Polymerium.Avalonia.Converters;
using Polymerium.Avalonia.Models;
using TridentCore.Abstractions.Repositories.Resources;
using ObjectConverters = Avalonia.Data.Converters.ObjectConverters;
using StringConverters = Avalonia.Data.Converters.StringConverters;
using TextBox = Avalonia.Controls.TextBox;

#endregion

namespace Polymerium.Avalonia.Pages;

public partial class ExplorerPage : ScopedPage
{
    /// <summary>
    /// One shared provider with no registered services. It is passed to ProvideValue whenever a
    /// markup extension is evaluated here, because code-built controls have no XAML service
    /// context.
    /// </summary>
    private static readonly IServiceProvider EmptyServices = new ServiceContainer();

    /// <summary>
    /// Order matters in this method. Resources must be in the page dictionary before the sidebar is
    /// built, because its sections read "ExhibitModelTemplate" while they are being constructed.
    /// The name scope is completed only after every builder that registers names has run.
    /// </summary>
    private void BuildLayout()
    {
        // Collects the names registered by CreateHeader. It is attached to the page only once the
        // tree is finished.
        var nameScope = new NameScope();

        // The page lays out edge to edge without its header, so the root grid alone decides
        // spacing.
        Padding = new Thickness(0);
        IsHeaderVisible = false;
        // Set as an attached property on the page itself. The star-sized rows then get a bounded
        // height, and the sidebar's ScrollViewer and the results' InfiniteScrollView do the
        // scrolling.
        ScrollViewer.SetVerticalScrollBarVisibility(this, ScrollBarVisibility.Disabled);

        // Stores the flyout already held under "ExhibitMenuFlyout" under a second key, so both
        // keys resolve to the same flyout object.
        Resources["ExhibitPackageButtonFlyout"] = Resources["ExhibitMenuFlyout"];
        // The flyout's StaticResource lookups need a XAML root provider, which reaches the application's resources.
        Resources["ExhibitPendingPackageButtonFlyout"] = BuildEntryMenuFlyout(XamlIlRuntimeHelpers.CreateRootServiceProviderV3(null));
        // Must run before CreatePendingSidebar. CreatePendingSection reads this key through
        // Resource at construction time, and reading it earlier would fall back to the
        // application's resources.
        Resources["ExhibitModelTemplate"] = CreatePendingPackageTemplate();
        // Lets any Symbol value placed as content, such as a target's icon, render through
        // the symbol template instead of as plain text.
        DataTemplates.Add(CreateSymbolTemplate());

        // Column 0 is the pending sidebar, column 1 a vertical divider, and column 2 holds the
        // header (row 0), a horizontal divider (row 1) and the results (row 2). Only the last row
        // and column stretch.
        var root = new Grid
        {
            ColumnDefinitions = new ColumnDefinitions("Auto,Auto,*"),
            RowDefinitions = new RowDefinitions("Auto,Auto,*")
        };
        Content = root;

        // Spans all three rows of column 0, as set inside CreatePendingSidebar.
        root.Children.Add(CreatePendingSidebar());
        // Spans every row so the separator runs the full height between the sidebar and the rest
        // of the page.
        root.Children.Add(new Divider
        {
            [Grid.RowProperty] = 0,
            [Grid.RowSpanProperty] = 3,
            [Grid.ColumnProperty] = 1,
            Orientation = Orientation.Vertical
        });
        // The header registers its content panel in nameScope, so the scope has to be passed in
        // before it is completed.
        root.Children.Add(CreateHeader(nameScope));
        // Sits in the auto-sized row 1, between the header and the results.
        root.Children.Add(new Divider { [Grid.RowProperty] = 1, [Grid.ColumnProperty] = 2 });
        // Placed in row 2, column 2, the only cell that stretches in both directions.
        root.Children.Add(CreateResults());

        // Attaching the scope lets name lookups from the page find "ContentPanel". Complete marks
        // the scope as finished, so every name has to be registered before this point.
        NameScope.SetNameScope(this, nameScope);
        nameScope.Complete();
    }

    #region Pending

    /// <summary>
    /// Stacks three rows: a labelled badge, a scrollable list of pending changes, and the apply and
    /// dismiss buttons. Everything binds against the page's DataContext.
    /// </summary>
    private Control CreatePendingSidebar()
    {
        var sidebar = new Grid
        {
            [Grid.RowProperty] = 0,
            [Grid.RowSpanProperty] = 3,
            [Grid.ColumnProperty] = 0,
            RowDefinitions = new RowDefinitions("Auto,*,Auto"),
            RowSpacing = 12
        };

        var pendingLabel = new TextBlock { VerticalAlignment = VerticalAlignment.Center };
        Translate(pendingLabel,
                  TextBlock.TextProperty,
                  new TranslateExtension(LanguageManager.Keys.ExplorerPage_PendingLabelText));
        // Badge on the first row, sized to its content because that row is Auto.
        sidebar.Children.Add(new Border
        {
            [Grid.RowProperty] = 0,
            Margin = new Thickness(12),
            Padding = new Thickness(12, 6),
            [Border.BackgroundProperty] = Resource("ControlTranslucentHalfBackgroundBrush"),
            [Border.CornerRadiusProperty] = Resource("MediumCornerRadius"),
            Child = new StackPanel
            {
                Orientation = Orientation.Horizontal,
                Spacing = 6,
                Children =
                {
                    new SymbolIcon
                    {
                        // Resource values are looked up once, here, and set as fixed values.
                        [SymbolIcon.FontSizeProperty] = Resource("LargeFontSize"), Symbol = Symbol.BoxMultiple
                    },
                    pendingLabel
                }
            }
        });

        // Holds three sections in order: added, modified and removed packages. Each section
        // contributes a divider title and an item panel, which AddRange appends flat.
        var pendingList = new StackPanel { Spacing = 8 };
        // Each call receives its own template instance from CreateStackPanelTemplate, rather than
        // one template shared across the three lists.
        pendingList.Children.AddRange(CreatePendingSection(new TranslateExtension(LanguageManager.Keys
                                                              .ExhibitPackageModal_AddingVersionTagText),
                                                          "AddedPackages",
                                                          CreateStackPanelTemplate()));
        pendingList.Children.AddRange(CreatePendingSection(new TranslateExtension(LanguageManager.Keys
                                                              .ExhibitPackageModal_ModifyingTagText),
                                                          "ModifiedPackages",
                                                          CreateStackPanelTemplate()));
        pendingList.Children.AddRange(CreatePendingSection(new TranslateExtension(LanguageManager.Keys
                                                              .ExhibitPackageModal_RemovingTagText),
                                                          "RemovedPackages",
                                                          CreateStackPanelTemplate()));
        // The star row gives the list whatever height is left between the badge and the buttons,
        // and the ScrollViewer scrolls past that.
        sidebar.Children.Add(new ScrollViewer
        {
            [Grid.RowProperty] = 1, Padding = new Thickness(12, 0), Content = pendingList
        });

        // Shows exactly one of its two cases, depending on IsTargetSelectable. When that path
        // cannot be resolved, the fallback selects the plain button case.
        var applySwitch = new SwitchContainer
        {
            TargetType = typeof(bool),
            [!SwitchContainer.ValueProperty] = new Binding("IsTargetSelectable") { FallbackValue = "False" }
        };
        // When targets are selectable, the main part of the split button runs ApplyCommand and the
        // arrow opens a menu of targets. Each menu item takes its Command, Icon and Header from
        // its target object.
        applySwitch.Cases.Add(new SwitchCase
        {
            Value = true,
            Content = new SplitButton
            {
                Classes = { "Primary" },
                Padding = new Thickness(12, 6),
                [!SplitButton.CommandProperty] = new Binding("ApplyCommand"),
                Flyout = new MenuFlyout
                {
                    // A flyout has no DataContext of its own, so the targets are read through the page.
                    [!MenuFlyout.ItemsSourceProperty] = new Binding("DataContext.Targets") { Source = this },
                    ItemContainerTheme = new ControlTheme(typeof(MenuItem))
                    {
                        BasedOn = Resource(typeof(MenuItem)) as ControlTheme,
                        Setters =
                        {
                            new Setter(MenuItem.CommandProperty, new Binding("Command")),
                            new Setter(MenuItem.IconProperty, new Binding("Icon")),
                            new Setter(MenuItem.HeaderProperty, new Binding("Header")),
                            new Setter(MenuItem.HeaderTemplateProperty,
                                       CreateLocalizedKeyTemplate())
                        }
                    }
                },
                Content = CreateTargetContent()
            }
        });
        // Without selectable targets, a plain button runs the same ApplyCommand. It needs its own
        // CreateTargetContent call because a control instance can have only one parent.
        applySwitch.Cases.Add(new SwitchCase
        {
            Value = false,
            Content = new Button
            {
                Classes = { "Primary" },
                Padding = new Thickness(12, 6),
                [!Button.CommandProperty] = new Binding("ApplyCommand"),
                [TemplatedControl.CornerRadiusProperty] = Resource("MediumCornerRadius"),
                Content = CreateTargetContent()
            }
        });

        var dismissText = new TextBlock();
        Translate(dismissText,
                  TextBlock.TextProperty,
                  new TranslateExtension(LanguageManager.Keys.Dialog_DismissButtonText));
        // Sits in the last Auto row, so the apply and dismiss buttons stay pinned below the
        // scrolling list.
        sidebar.Children.Add(new StackPanel
        {
            [Grid.RowProperty] = 2,
            Margin = new Thickness(12),
            Spacing = 10,
            Children =
            {
                applySwitch,
                new Button
                {
                    Padding = new Thickness(12, 6),
                    [!Button.CommandProperty] = new Binding("DismissCommand"),
                    [TemplatedControl.CornerRadiusProperty] = Resource("MediumCornerRadius"),
                    Content = new StackPanel
                    {
                        Orientation = Orientation.Horizontal,
                        Spacing = 6,
                        Children =
                        {
                            new SymbolIcon
                            {
                                [SymbolIcon.FontSizeProperty] = Resource("LargeFontSize"),
                                Symbol = Symbol.Dismiss
                            },
                            dismissText
                        }
                    }
                }
            }
        });

        return sidebar;
    }

    /// <summary>
    /// Returns two sibling controls instead of one container, so the caller can append them
    /// straight into the shared list. The first is a divider carrying the translated title. The
    /// second overlays an empty-state message on the items bound to collectionPath.
    /// </summary>
    private Control[] CreatePendingSection(TranslateExtension title, string collectionPath, ITemplate<Panel?> itemsPanel)
    {
        var titleText = new TextBlock();
        Translate(titleText, TextBlock.TextProperty, title);

        // Visible only while the bound collection's Count is zero. For example, a count of 0 makes
        // IsZero return true and the text shows; a count of 3 hides it. The fallback keeps it
        // hidden when the path cannot be resolved.
        var emptyText = new TextBlock
        {
            Margin = new Thickness(8),
            HorizontalAlignment = HorizontalAlignment.Center,
            [!Visual.IsVisibleProperty] = new Binding($"{collectionPath}.Count")
            {
                Mode = BindingMode.OneWay, Converter = NumberConverters.IsZero, FallbackValue = "False"
            },
            Opacity = 0.5
        };
        Translate(emptyText,
                  TextBlock.TextProperty,
                  new TranslateExtension(LanguageManager.Keys.ExplorerPage_EmptyLabelText));

        // Collection expression producing a two-element array: the title divider first, then the
        // item panel.
        return
        [
            new Divider
            {
                Content = new StackPanel
                {
                    Orientation = Orientation.Horizontal, Spacing = 6, Children = { titleText }
                }
            },
            new Panel
            {
                Children =
                {
                    emptyText,
                    new ItemsControl
                    {
                        ClipToBounds = false,
                        [ItemsControl.ItemTemplateProperty] = Resource("ExhibitModelTemplate"),
                        [!ItemsControl.ItemsSourceProperty] = new Binding(collectionPath),
                        ItemsPanel = itemsPanel
                    }
                }
            }
        ];
    }

    /// <summary>
    /// Builds the icon and label for the currently selected target. The header is treated as a
    /// localization key bound from SelectedTarget.Header, not as display text.
    /// </summary>
    private Control CreateTargetContent()
    {
        var header = new TextBlock();
        Localize(header,
                 TextBlock.TextProperty,
                 new LocalizedKeyExtension(new Binding("SelectedTarget.Header")));
        return new StackPanel
        {
            Orientation = Orientation.Horizontal,
            Spacing = 6,
            Children =
            {
                new SymbolIcon
                {
                    [SymbolIcon.FontSizeProperty] = Resource("LargeFontSize"),
                    [!SymbolIcon.SymbolProperty] = new Binding("SelectedTarget.Icon")
                },
                header
            }
        };
    }

    #endregion

    #region Header

    /// <summary>
    /// Builds row 0 of column 2. A blurred background image sits behind a content panel holding the
    /// title row, search bar and kind filter, with repository tabs overlaid at the bottom left.
    /// </summary>
    private Control CreateHeader(NameScope nameScope)
    {
        // Given both a Name and a registration in the page's name scope, so it can be found by
        // name from the page.
        var contentPanel = new Panel { Name = "ContentPanel" };
        nameScope.Register("ContentPanel", contentPanel);

        var header = new Panel
        {
            [Grid.RowProperty] = 0,
            [Grid.ColumnProperty] = 2,
            ClipToBounds = true,
            Children =
            {
                new Image
                {
                    // Binds the image height to the content panel's measured height, so the
                    // backdrop covers the header content rather than taking the image's own size.
                    // It is hidden while BackgroundImage is null.
                    [!Layoutable.HeightProperty] = new Binding("Bounds.Height") { Source = contentPanel },
                    [!Visual.IsVisibleProperty] =
                        new Binding("BackgroundImage") { Converter = ObjectConverters.IsNotNull },
                    Opacity = 0.2,
                    RenderTransform = TransformOperations.Parse("scale(1.1)"),
                    [!Image.SourceProperty] = new Binding("BackgroundImage"),
                    Stretch = Stretch.Fill,
                    Effect = new BlurEffect { Radius = 32 }
                },
                contentPanel
            }
        };

        // The back button and any right-side column take their natural width, and the title fills
        // the middle column, trimmed with an ellipsis when too long.
        var titleGrid = new Grid
        {
            ColumnDefinitions = new ColumnDefinitions("Auto,*,Auto"),
            ColumnSpacing = 12,
            Children =
            {
                new Button
                {
                    // The command comes from the nearest ancestor Frame, not from the DataContext,
                    // so going back is handled by whatever frame hosts the page.
                    [Grid.ColumnProperty] = 0,
                    [!Button.CommandProperty] = new Binding("GoBackCommand")
                    {
                        RelativeSource = new RelativeSource(RelativeSourceMode.FindAncestor)
                        {
                            AncestorType = typeof(Frame)
                        }
                    },
                    [StyledElement.ThemeProperty] = Resource("OutlineButtonTheme"),
                    Content = new SymbolIcon
                    {
                        [SymbolIcon.FontSizeProperty] = Resource("MediumFontSize"), Symbol = Symbol.ArrowLeft
                    }
                },
                new TextBlock
                {
                    [Grid.ColumnProperty] = 1,
                    [TextBlock.FontSizeProperty] = Resource("ExtraLargeFontSize"),
                    [!TextBlock.TextProperty] = new Binding("Title") { FallbackValue = "Title" },
                    TextTrimming = TextTrimming.CharacterEllipsis
                }
            }
        };

        // The margin insets the title, search bar and kind filter. The tab strip added next is not
        // inside this stack, so it is not inset by this margin.
        var contentStack = new StackPanel
        {
            Margin = new Thickness(12),
            Spacing = 12,
            Children = { titleGrid, CreateSearchBar(), CreateKindFilter() }
        };
        contentPanel.Children.Add(contentStack);

        // Overlays the stack in the same panel, aligned to the bottom left. Selecting a tab writes
        // SelectedRepository, which the kind filter then reads its kinds from.
        contentPanel.Children.Add(new TabStrip
        {
            HorizontalAlignment = HorizontalAlignment.Left,
            VerticalAlignment = VerticalAlignment.Bottom,
            [!ItemsControl.ItemsSourceProperty] = new Binding("Repositories"),
            [!SelectingItemsControl.SelectedItemProperty] = new Binding("SelectedRepository"),
            [StyledElement.ThemeProperty] = Resource("PivotTabStripTheme"),
            Styles =
            {
                new Style(x => x.OfType<TabStripItem>())
                {
                    // Removes the theme's item margin so the tabs sit flush against each other.
                    Setters = { new Setter(Layoutable.MarginProperty, new Thickness(0)) }
                }
            },
            ItemTemplate = CreateNameTemplate()
        });

        return header;
    }

    /// <summary>
    /// A text box filling the left column with clear and filter controls inside it, plus a search
    /// button on the right that shows a spinner while results are being fetched.
    /// </summary>
    private Control CreateSearchBar()
    {
        // Shows the localized name of the current FilterKind, falling back to "Type" when that
        // cannot be resolved.
        var kindTag = new Tag { [TemplatedControl.FontSizeProperty] = Resource("MediumFontSize") };
        Localize(kindTag,
                 ContentControl.ContentProperty,
                 new LocalizedKeyExtension(new Binding("FilterKind")) { FallbackValue = "Type" });

        var searchBox = new TextBox
        {
            [Grid.ColumnProperty] = 0,
            [!TextBox.TextProperty] = new Binding("QueryText"),
            InnerRightContent = new StackPanel
            {
                Orientation = Orientation.Horizontal,
                Children =
                {
                    new Button
                    {
                        // The visibility and the command both bind to the enclosing TextBox. The
                        // button appears only when the box has text, and pressing it invokes that
                        // TextBox's Clear method.
                        [!Visual.IsVisibleProperty] = new Binding("Text")
                        {
                            RelativeSource = new RelativeSource(RelativeSourceMode.FindAncestor)
                            {
                                AncestorType = typeof(TextBox)
                            },
                            Converter = StringConverters.IsNotNullOrEmpty
                        },
                        [!Button.CommandProperty] = new Binding("Clear")
                        {
                            RelativeSource = new RelativeSource(RelativeSourceMode.FindAncestor)
                            {
                                AncestorType = typeof(TextBox)
                            }
                        },
                        Content = new SymbolIcon
                        {
                            Symbol = Symbol.Backspace, [SymbolIcon.FontSizeProperty] = Resource("MediumFontSize")
                        },
                        [TemplatedControl.ForegroundProperty] = Resource("ControlSecondaryForegroundBrush")
                    },
                    new Divider { Orientation = Orientation.Vertical },
                    new CheckBox
                    {
                        Margin = new Thickness(6, 0),
                        [!Visual.IsVisibleProperty] = new Binding("IsFilterAvailable"),
                        [!ToggleButton.IsCheckedProperty] =
                            new Binding("IsFilterEnabled") { Mode = BindingMode.TwoWay },
                        Content = new StackPanel
                        {
                            Orientation = Orientation.Horizontal,
                            Spacing = 4,
                            Children =
                            {
                                kindTag,
                                new Tag
                                {
                                    [!ContentControl.ContentProperty] =
                                        new Binding("FilterVersion") { FallbackValue = "Version" },
                                    [TemplatedControl.FontSizeProperty] = Resource("MediumFontSize")
                                }
                            }
                        }
                    }
                }
            }
        };
        Translate(searchBox,
                  TextBox.PlaceholderTextProperty,
                  new TranslateExtension(LanguageManager.Keys.ExplorerPage_SearchBarPlaceholder));

        // Its width and height equal the medium font size, so switching between the spinner and
        // the search icon never changes the button's size. The "True" fallback shows the spinner
        // when Exhibits.IsFetching cannot be resolved.
        var fetchingSwitch = new SwitchContainer
        {
            [Layoutable.WidthProperty] = Resource("MediumFontSize"),
            [Layoutable.HeightProperty] = Resource("MediumFontSize"),
            VerticalAlignment = VerticalAlignment.Center,
            TargetType = typeof(bool),
            [!SwitchContainer.ValueProperty] = new Binding("Exhibits.IsFetching")
            {
                Mode = BindingMode.OneWay, FallbackValue = "True"
            }
        };
        fetchingSwitch.Cases.Add(new SwitchCase
        {
            Value = "True",
            Content = new ProgressRing
            {
                [!ProgressRing.IsIndeterminateProperty] = new Binding("Exhibits.IsFetching")
                {
                    Mode = BindingMode.OneWay, FallbackValue = "True"
                },
                StrokeWidth = 2,
                [StyledElement.ThemeProperty] = Resource("SolidProgressRingTheme"),
                TrackStrokeWidth = 2
            }
        });
        fetchingSwitch.Cases.Add(new SwitchCase
        {
            Value = "False",
            Content = new SymbolIcon
            {
                [SymbolIcon.FontSizeProperty] = Resource("MediumFontSize"), Symbol = Symbol.Search
            }
        });

        var searchText = new TextBlock { VerticalAlignment = VerticalAlignment.Center };
        Translate(searchText,
                  TextBlock.TextProperty,
                  new TranslateExtension(LanguageManager.Keys.ExplorerPage_SearchButtonText));

        // The button is disabled while a fetch runs, and also when the path cannot be resolved,
        // through the false fallback. IsDefault lets Enter in the search box run SearchCommand.
        return new Grid
        {
            ColumnDefinitions = new ColumnDefinitions("*,Auto"),
            ColumnSpacing = 8,
            Children =
            {
                searchBox,
                new Button
                {
                    [Grid.ColumnProperty] = 1,
                    Classes = { "Primary" },
                    [!InputElement.IsEnabledProperty] = new Binding("Exhibits.IsFetching")
                    {
                        Converter = BoolConverters.Not, FallbackValue = false
                    },
                    [!Button.CommandProperty] = new Binding("SearchCommand"),
                    IsDefault = true,
                    [StyledElement.ThemeProperty] = Resource("OutlineButtonTheme"),
                    Content = new StackPanel
                    {
                        Orientation = Orientation.Horizontal,
                        Spacing = 6,
                        Children = { fetchingSwitch, searchText }
                    }
                }
            }
        };
    }

    /// <summary>
    /// The star column pushes the segmented kind selector to the right edge.
    /// </summary>
    private Control CreateKindFilter() =>
        new Grid
        {
            ColumnDefinitions = new ColumnDefinitions("*,Auto"),
            Children =
            {
                new SkeletonContainer
                {
                    // The minimum size keeps space reserved while Kinds is still null and the
                    // skeleton placeholder shows. Once a list arrives, the tab strip appears and
                    // writes the chosen kind to SelectedKind.
                    [Grid.ColumnProperty] = 1,
                    MinWidth = 128,
                    MinHeight = 33,
                    [TemplatedControl.CornerRadiusProperty] = Resource("SmallCornerRadius"),
                    [!SkeletonContainer.IsLoadingProperty] = new Binding("SelectedRepository.Kinds")
                    {
                        Converter = ObjectConverters.IsNull
                    },
                    Content = new TabStrip
                    {
                        [!ItemsControl.ItemsSourceProperty] = new Binding("SelectedRepository.Kinds")
                        {
                            Mode = BindingMode.OneWay
                        },
                        [!SelectingItemsControl.SelectedItemProperty] =
                            new Binding("SelectedKind") { Mode = BindingMode.TwoWay },
                        [StyledElement.ThemeProperty] = Resource("SegmentedTabStripTheme"),
                        ItemTemplate = CreateLocalizedEnumTemplate()
                    }
                }
            }
        };

    #endregion

    #region Results

    /// <summary>
    /// Overlays an empty-state message on an infinitely scrolling wrap of exhibits, both filling
    /// row 2 of column 2.
    /// </summary>
    private Control CreateResults()
    {
        var emptyText = new TextBlock
        {
            HorizontalAlignment = HorizontalAlignment.Center,
            [TextBlock.FontSizeProperty] = Resource("LargeFontSize"),
            [TextBlock.ForegroundProperty] = Resource("ControlSecondaryForegroundBrush")
        };
        Translate(emptyText,
                  TextBlock.TextProperty,
                  new TranslateExtension(LanguageManager.Keys.Shared_EmptyListLabelText));

        var fetchingText = new TextBlock { HorizontalAlignment = HorizontalAlignment.Center };
        Translate(fetchingText,
                  TextBlock.TextProperty,
                  new TranslateExtension(LanguageManager.Keys.Shared_FetchingLabelText));

        return new Panel
        {
            [Grid.RowProperty] = 2,
            [Grid.ColumnProperty] = 2,
            Children =
            {
                new StackPanel
                {
                    // Shown only when both inputs are true. For example, IsFetching false with
                    // Count 0 gives Not(false) = true and IsZero(0) = true, so it is visible; with
                    // IsFetching true it is hidden. Both fallbacks are true, so it also shows when
                    // Exhibits cannot be resolved.
                    VerticalAlignment = VerticalAlignment.Center,
                    Spacing = 8,
                    [!Visual.IsVisibleProperty] = new MultiBinding
                    {
                        Converter = BoolConverters.And,
                        Bindings =
                        {
                            new Binding("Exhibits.IsFetching")
                            {
                                Converter = BoolConverters.Not, FallbackValue = true, Mode = BindingMode.OneWay
                            },
                            new Binding("Exhibits.Count")
                            {
                                Converter = NumberConverters.IsZero,
                                FallbackValue = true,
                                Mode = BindingMode.OneWay
                            }
                        }
                    },
                    Children =
                    {
                        new SymbolIcon
                        {
                            HorizontalAlignment = HorizontalAlignment.Center,
                            [SymbolIcon.FontSizeProperty] = Resource("ExtraLargeFontSize"),
                            [TemplatedControl.ForegroundProperty] = Resource("ControlSecondaryForegroundBrush"),
                            Symbol = Symbol.BoxDismiss
                        },
                        emptyText
                    }
                },
                new InfiniteScrollView
                {
                    Padding = new Thickness(12),
                    [!ItemsControl.ItemsSourceProperty] = new Binding("Exhibits"),
                    ItemsPanel = CreateWrapPanelTemplate(),
                    PendingContent = new StackPanel
                    {
                        Margin = new Thickness(36),
                        Spacing = 6,
                        Children =
                        {
                            new ProgressRing
                            {
                                // Fixed at 20 by 20 and spins only while Exhibits.IsFetching is
                                // true. The fallback here is false, so it stays still when the
                                // path cannot be resolved.
                                Width = 20,
                                Height = 20,
                                HorizontalAlignment = HorizontalAlignment.Center,
                                [!ProgressRing.IsIndeterminateProperty] = new Binding("Exhibits.IsFetching")
                                {
                                    Mode = BindingMode.OneWay, FallbackValue = "False"
                                },
                                ShowProgressText = false
                            },
                            fetchingText
                        }
                    },
                    ItemTemplate = CreatePackageTemplate(),
                    ItemContainerTheme = new ControlTheme(typeof(ContentPresenter))
                    {
                        Setters =
                        {
                            new Setter(Layoutable.MaxWidthProperty, 128d),
                            new Setter(Layoutable.MinWidthProperty, 90d),
                            new Setter(Layoutable.MaxHeightProperty, 168d),
                            new Setter(Layoutable.MinHeightProperty, 128d)
                        }
                    }
                }
            }
        };
    }

    #endregion

    #region Helpers

    /// <summary>
    /// Looks first through the page's own resources and whatever it can reach from there, then
    /// falls back to the application's resources. The fallback matters because during BuildLayout
    /// the page may not be in a tree yet. The result is read once, so later resource changes are
    /// not followed.
    /// </summary>
    private object? Resource(object key) =>
        this.TryFindResource(key, out var value) ? value : Application.Current?.FindResource(key);

    /// <summary>
    /// Evaluates the translation extension without XAML context, using the empty provider, and
    /// hands the result to SetProvided.
    /// </summary>
    private static void Translate(AvaloniaObject target, AvaloniaProperty property, TranslateExtension extension) =>
        SetProvided(target, property, extension.ProvideValue(EmptyServices));

    /// <summary>
    /// Same flow as Translate, for extensions whose key comes from a binding, such as
    /// SelectedTarget.Header or FilterKind.
    /// </summary>
    private static void Localize(AvaloniaObject target, AvaloniaProperty property, LocalizedKeyExtension extension) =>
        SetProvided(target, property, extension.ProvideValue(EmptyServices));

    /// <summary>
    /// A provided BindingBase is attached so the text follows language changes. Any other result is
    /// set once as a fixed value.
    /// </summary>
    private static void SetProvided(AvaloniaObject target, AvaloniaProperty property, object? value)
    {
        if (value is BindingBase binding)
            target.Bind(property, binding);
        else
            target.SetValue(property, value);
    }

    #endregion
}
