/*
 * Builds the instance home page in code: a header card with an account button and a launch bar,
 * above a horizontally scrolling row of pinned widget cards. Every binding is a path on the page's
 * data context (Account, State, the play, abort and dashboard commands, SelectAccountCommand,
 * PinnedWidgets), so the view model must expose those names. Each pinned widget passes through
 * three shared static templates: a horizontal stack panel lays the items out, a container template
 * draws an animated, shadowed border around a content presenter, and a card template shows the
 * widget's icon and title above its SlimTemplate. Theme values are looked up on an anchor first,
 * then on the application.
 */
using System;
using Avalonia;
using Avalonia.Animation;
using Avalonia.Animation.Easings;
using Avalonia.Controls;
using Avalonia.Controls.Presenters;
using Avalonia.Controls.Primitives;
using Avalonia.Controls.Templates;
using Avalonia.Data;
using Avalonia.Layout;
using Avalonia.Media;
using Avalonia.Styling;
using Huskui.Avalonia.Controls;
using Polymerium.Avalonia.Controls;
using Polymerium.Avalonia.Widgets;

namespace Polymerium.Avalonia.Pages;

public partial class InstanceHomePage : Subpage
{
    public InstanceHomePage()
    {
        InitializeComponent();
        // BuildBody reads the page's own Resources for the button theme, so it has to run after
        // InitializeComponent has loaded them.
        Content = BuildBody();
    }

    /// <summary>
    /// The account the game is played as (a button that leads to the accounts page) beside the
    /// launch bar, and below them the pinned widgets, each a card in the widget container.
    /// </summary>
    private Control BuildBody()
    {
        // What the entry shows comes from the DataContext bound on the button below, which the
        // entry inherits as the button's content.
        var account = new Button
        {
            Content = BuildAccountEntry(null!),
            VerticalAlignment = VerticalAlignment.Center,
            MinWidth = 180
        };
        // Only the page's local dictionary is searched, with no theme variant, and the theme is
        // applied only when the value is a ControlTheme; otherwise the default button theme stays.
        if (Resources.TryGetResource("LeftGhostButtonTheme", null, out var theme) && theme is ControlTheme ghost)
            account.Theme = ghost;
        // Without an account the card says so and leads to the accounts page all the same.
        account.Bind(DataContextProperty, new Binding("Account")
        {
            TargetNullValue = new
            {
                UserName = LanguageManager.Instance.InstanceHomePage_AccountNotFoundDangerNotificationTitle.Current(),
                TypeName = LanguageManager.Keys.InstanceHomePage_AccountNotFoundDangerNotificationSelectActionText
            }
        });
        // The button's own DataContext is replaced by the account or its substitute, so the
        // command path starts from the page itself to reach the page's view model.
        account.Bind(Button.CommandProperty, new Binding("DataContext.SelectAccountCommand") { Source = this });

        // The launch bar sits in the header grid's Auto column, so it keeps its natural width at
        // the right while the account button fills the star column.
        var launch = new LaunchBar { HorizontalAlignment = HorizontalAlignment.Right, MinWidth = 280, MinHeight = 88 };
        Grid.SetColumn(launch, 1);
        // These paths resolve against the page's data context, inherited through the header card
        // and grid.
        launch.Bind(LaunchBar.StateProperty, new Binding("State"));
        launch.Bind(LaunchBar.PlayCommandProperty, new Binding("PlayCommand"));
        launch.Bind(LaunchBar.AbortCommandProperty, new Binding("AbortCommand"));
        launch.Bind(LaunchBar.DashboardCommandProperty, new Binding("DashboardCommand"));

        var widgets = new ItemsControl
        {
            VerticalAlignment = VerticalAlignment.Top,
            ItemsPanel = WidgetsPanelTemplate,
            ItemTemplate = new FuncDataTemplate<WidgetBase>((_, _) =>
            {
                // One container per widget: the container template supplies the shadowed border,
                // and the content template supplies the card inside it. Each card is kept between
                // 156 and 460 wide.
                var container = new ContentControl
                {
                    Template = WidgetContainerTemplate,
                    ContentTemplate = WidgetCardTemplate,
                    MinWidth = 156,
                    MaxWidth = 460
                };
                // An empty path binds the widget item itself, which is the container's
                // DataContext, so the card template receives the WidgetBase.
                container.Bind(ContentControl.ContentProperty, new Binding());
                // The radius follows MediumCornerRadius and updates when that resource changes;
                // the container template hands it to the Background border through a
                // TemplateBinding.
                container.Bind(CornerRadiusProperty, container.GetResourceObservable("MediumCornerRadius"));
                return container;
            })
        };
        widgets.Bind(ItemsControl.ItemsSourceProperty, new Binding("PinnedWidgets"));

        // Only horizontal scrolling is allowed, to match the horizontal stack panel; with vertical
        // scrolling disabled, the cards are limited to the height of the row.
        var scroller = new ScrollViewer
        {
            HorizontalScrollBarVisibility = ScrollBarVisibility.Auto,
            VerticalScrollBarVisibility = ScrollBarVisibility.Disabled,
            Content = widgets
        };
        // Row 1 is the star row, so the widgets take all the height left under the header.
        Grid.SetRow(scroller, 1);

        return new Grid
        {
            Margin = new Thickness(12),
            RowDefinitions = new RowDefinitions("Auto,*"),
            RowSpacing = 12,
            Children =
            {
                new Card
                {
                    Content = new Grid
                    {
                        ColumnDefinitions = new ColumnDefinitions("*,Auto"),
                        ColumnSpacing = 12,
                        Children = { account, launch }
                    }
                },
                scroller
            }
        };
    }

    /// <summary>
    /// These templates are static and shared by every page instance, but each use builds fresh
    /// controls.
    /// </summary>
    private static readonly IControlTemplate WidgetContainerTemplate =
        new FuncControlTemplate<ContentControl>(BuildWidgetContainer);

    private static readonly IDataTemplate WidgetCardTemplate =
        new FuncDataTemplate<WidgetBase>((_, _) => BuildWidgetCard());

    private static readonly ITemplate<Panel?> WidgetsPanelTemplate =
        new FuncTemplate<Panel?>(() => new StackPanel { Orientation = Orientation.Horizontal, Spacing = 12 });

    /// <summary>
    /// The anchor is searched first, then the application. The result is null when neither has the
    /// key or no application exists. The value is read once, not tracked.
    /// </summary>
    private static object? FindStaticResource(IResourceHost? anchor, string key)
    {
        if (anchor != null && anchor.TryFindResource(key, out var value))
            return value;
        return Application.Current != null && Application.Current.TryFindResource(key, out value) ? value : null;
    }

    /// <summary>
    /// A missing or non-TimeSpan resource yields a zero duration, and the transitions then apply at
    /// once.
    /// </summary>
    private static TimeSpan FasterAnimationDuration(IResourceHost? anchor) =>
        FindStaticResource(anchor, "ControlFasterAnimationDuration") is TimeSpan duration ? duration : default;

    /// <summary>
    /// The parent serves only as the anchor for the duration lookups. The two names are registered
    /// in the scope so that styles and the ContentControl can find the "Background" border and the
    /// "PART_ContentPresenter" part.
    /// </summary>
    private static Control BuildWidgetContainer(ContentControl parent, INameScope scope)
    {
        var background = new Border { Name = "Background" };
        scope.Register("Background", background);
        background.Bind(Border.BackgroundProperty, new TemplateBinding(TemplatedControl.BackgroundProperty));
        background.Bind(Border.BorderBrushProperty, new TemplateBinding(TemplatedControl.BorderBrushProperty));
        background.Bind(Border.BorderThicknessProperty, new TemplateBinding(TemplatedControl.BorderThicknessProperty));
        background.Bind(Border.CornerRadiusProperty, new TemplateBinding(TemplatedControl.CornerRadiusProperty));

        // With zero offsets, the shadow glows evenly on every side. Its colour tracks the live
        // Accent9Color resource.
        var shadow = new DropShadowEffect { BlurRadius = 10, OffsetX = 0, OffsetY = 0, Opacity = 0.3 };
        shadow.Bind(DropShadowEffectBase.ColorProperty, background.GetResourceObservable("Accent9Color"));
        background.Effect = shadow;

        // Changes to the border's opacity, background and effect, such as ones set by styles, are
        // eased rather than jumping. Each of the three transitions looks up its duration
        // separately.
        background.Transitions = new Transitions
        {
            new DoubleTransition
            {
                Easing = new SineEaseOut(),
                Property = Visual.OpacityProperty,
                Duration = FasterAnimationDuration(parent)
            },
            new BrushTransition
            {
                Easing = new SineEaseOut(),
                Property = Border.BackgroundProperty,
                Duration = FasterAnimationDuration(parent)
            },
            new EffectTransition
            {
                Easing = new SineEaseOut(),
                Property = Visual.EffectProperty,
                Duration = FasterAnimationDuration(parent)
            }
        };

        var presenter = new ContentPresenter { Name = "PART_ContentPresenter" };
        scope.Register("PART_ContentPresenter", presenter);
        presenter.Bind(Layoutable.MarginProperty, new TemplateBinding(TemplatedControl.PaddingProperty));
        presenter.Bind(Layoutable.HorizontalAlignmentProperty,
                       new TemplateBinding(ContentControl.HorizontalContentAlignmentProperty));
        presenter.Bind(Layoutable.VerticalAlignmentProperty,
                       new TemplateBinding(ContentControl.VerticalContentAlignmentProperty));
        presenter.Bind(ContentPresenter.ContentProperty, new TemplateBinding(ContentControl.ContentProperty));
        presenter.Bind(ContentPresenter.ContentTemplateProperty,
                       new TemplateBinding(ContentControl.ContentTemplateProperty));
        presenter.Bind(ContentPresenter.ForegroundProperty, new TemplateBinding(TemplatedControl.ForegroundProperty));
        // Render transform changes on the content are eased with the same faster duration.
        presenter.Transitions = new Transitions
        {
            new TransformOperationsTransition
            {
                Easing = new CubicEaseOut(),
                Property = Visual.RenderTransformProperty,
                Duration = FasterAnimationDuration(parent)
            }
        };

        // The Panel draws its children in order, so the border stays behind the presenter.
        return new Panel { Margin = new Thickness(4), Children = { background, presenter } };
    }

    private static Control BuildWidgetCard()
    {
        var label = new IconLabel { Spacing = 8 };
        Grid.SetRow(label, 0);
        // With no anchor, only the application's resources are searched. If the weight is missing,
        // the label keeps its default weight.
        if (FindStaticResource(null, "ControlStrongFontWeight") is FontWeight weight)
            label.FontWeight = weight;
        label.Bind(IconLabel.IconProperty, new Binding("Icon"));
        label.Bind(IconLabel.TextProperty, new Binding("Title"));

        var content = new ContentControl();
        Grid.SetRow(content, 1);
        // The inner control shows the widget itself, rendered through the widget's own
        // SlimTemplate.
        content.Bind(ContentControl.ContentProperty, new Binding());
        content.Bind(ContentControl.ContentTemplateProperty, new Binding("SlimTemplate"));

        return new Card
        {
            Content = new Grid
            {
                RowDefinitions = new RowDefinitions("Auto,*"),
                RowSpacing = 8,
                Children = { label, content }
            }
        };
    }
}
