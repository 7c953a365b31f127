/*
 * Mounts app controls in headless windows and checks that their compiled themes supply the
 * expected template parts, bound text and state-driven visuals. Show hosts a control in a shown
 * window so its template is applied before anything is inspected. Part and Texts then search the
 * resulting trees. Small records and command classes act as data contexts and command sinks, so
 * each control can be driven without the rest of the app.
 */
using System;
using System.Linq;
using Avalonia;
using Avalonia.Controls;
using Avalonia.Headless.XUnit;
using Avalonia.LogicalTree;
using Avalonia.Media;
using Avalonia.VisualTree;
using Polymerium.Avalonia.Controls;
using Polymerium.Avalonia.Models;
using TridentCore.Abstractions;
using TridentCore.Abstractions.Repositories.Resources;
using Xunit;

namespace Polymerium.Tests;

/// <summary>Controls whose themes exist only as compiled XAML get them from App, parts and bindings included.</summary>
public class CompiledThemesTests
{
    /// <summary>
    /// Showing the window and running a layout pass applies templates and bindings; before that the
    /// control has no visual children to search.
    /// </summary>
    private static T Show<T>(T control, object? dataContext = null) where T : Control
    {
        var window = new Window { Width = 900, Height = 700, Content = control, DataContext = dataContext };
        window.Show();
        window.UpdateLayout();
        return control;
    }

    // A part inside a part not laid out yet (a hidden overlay) is reached through the logical tree.
    private static TPart Part<TPart>(Control control, string name) where TPart : Control =>
        control.GetVisualDescendants().OfType<Control>().SelectMany(x => x.GetSelfAndLogicalDescendants())
               .OfType<TPart>().Distinct().Single(x => x.Name == name);

    /// <summary>
    /// A TextBlock without text yields an empty string, so the array has one entry per block.
    /// </summary>
    private static string[] Texts(Control control) =>
        control.GetVisualDescendants().OfType<TextBlock>().Select(x => x.Text ?? string.Empty).ToArray();

    [AvaloniaFact]
    public void LaunchBar_shows_the_panel_of_its_state()
    {
        var bar = Show(new LaunchBar());
        var parts = new[] { "PART_PlayButton", "PART_AbortButton", "PART_DashboardButton" }
                    .Select(name => Part<Button>(bar, name)).ToArray();
        // Exactly one rectangle must carry the background part name.
        Assert.Single(bar.GetVisualDescendants().OfType<global::Avalonia.Controls.Shapes.Rectangle>(), x => x.Name == "PART_Background");

        // The state's own button rests in its slot; the others are slid out of the clipped card.
        foreach (var (state, shown) in new[] { (InstanceState.Idle, 0), (InstanceState.Deploying, 1), (InstanceState.Running, 2) })
        {
            bar.State = state;
            bar.UpdateLayout();
            for (var i = 0; i < parts.Length; i++)
            {
                // M32 is the vertical translation of the transform matrix. Base values ignore any
                // running transition, and a missing transform counts as offset 0.
                var offset = parts[i].GetBaseValue(Visual.RenderTransformProperty).GetValueOrDefault()?.Value.M32 ?? 0;
                Assert.Equal(i == shown, offset == 0);
                // Buttons that are out of their slot must also stop taking hits, not only move
                // away.
                Assert.Equal(i == shown, parts[i].IsHitTestVisible);
            }
        }
    }

    [AvaloniaFact]
    public void ExhibitModpackButton_cards_show_the_modpack()
    {
        // A modpack project whose title, author, summary and tags should all reach the card's
        // text.
        var model = new ExhibitModel(new Project("repo", "p1", "Copper Age", "Steve", "Old-school survival", null, null,
                                                 ResourceKind.Modpack, 1234, DateTimeOffset.UnixEpoch, ["tech", "magic"]));
        foreach (var theme in new[] { "ListExhibitModpackButtonTheme", "GridExhibitModpackButtonTheme" })
        {
            var button = new ExhibitModpackButton
            {
                Theme = (global::Avalonia.Styling.ControlTheme)Application.Current!.FindResource(theme)!
            };
            Show(button, model);
            // Both themes draw their frame as a Card named Background.
            Assert.IsType<Huskui.Avalonia.Controls.Card>(Part<Control>(button, "Background"));
            var texts = Texts(button);
            Assert.Contains("Copper Age", texts);
            Assert.Contains("Steve", texts);
            Assert.Contains("magic", texts);
        }

        // A button placed without a theme of its own gets the list card.
        var plain = Show(new ExhibitModpackButton(), model);
        Assert.Contains("Old-school survival", Texts(plain));
    }

    /// <summary>
    /// Carries the members the recipe card binds to by name, so a plain record can serve as its
    /// DataContext.
    /// </summary>
    private record RecipeItem(string? Thumbnail, ResourceKind Kind, string ProjectName, string Author, string[] Tags, string? Note);

    [AvaloniaFact]
    public void RecipeItemButton_card_shows_the_item_or_its_hints()
    {
        var button = Show(new RecipeItemButton(),
                          new RecipeItem(null, ResourceKind.Mod, "Sodium", "jelly", ["performance"], "keep it"));
        var texts = Texts(button);
        Assert.Contains("Sodium", texts);
        // The author is shown with a leading at sign.
        Assert.Contains("@jelly", texts);
        Assert.Contains("Mod", texts);
        Assert.Contains("performance", texts);
        Assert.Contains("keep it", texts);

        var bare = Show(new RecipeItemButton(), new RecipeItem(null, ResourceKind.ShaderPack, "Iris", "coderbot", [], null));
        // Hidden blocks are dropped, so only what the card actually shows is compared.
        var shown = bare.GetVisualDescendants().OfType<TextBlock>().Where(x => x.IsEffectivelyVisible)
                        .Select(x => x.Text).ToArray();
        Assert.DoesNotContain("keep it", shown);
        // Besides the title, the author and the kind text, exactly two non-empty visible blocks
        // remain when there are no tags and no note.
        Assert.Equal(2, shown.Count(x => x is { Length: > 0 } && x != "Iris" && x != "@coderbot" && !x.Contains("Shader")));
    }

    private record Group(string Name);

    private record Package(string Name);

    /// <summary>
    /// Stores the DropRequest it receives so the test can compare it after the drop. CanExecute
    /// always allows the drop, and the change event is never raised.
    /// </summary>
    private sealed class DropCommand : System.Windows.Input.ICommand
    {
        public InstanceSetupDragSurface.DropRequest? Executed;
        public event EventHandler? CanExecuteChanged { add { } remove { } }
        public bool CanExecute(object? parameter) => true;
        public void Execute(object? parameter) => Executed = (InstanceSetupDragSurface.DropRequest?)parameter;
    }

    [AvaloniaFact]
    public void InstanceSetupDragSurface_shows_the_drag_and_its_targets()
    {
        var (package, collection) = (new Package("Sodium"), new Group("Performance"));
        var move = new DropCommand();
        var header = new Button();
        // The header carries the collection as its drag item and later appears as the only drop
        // target.
        InstanceSetupDragSurface.SetDragItem(header, collection);
        var surface = new InstanceSetupDragSurface { Content = new StackPanel { Children = { header } } };
        // Both bindings resolve against the anonymous data context that Show sets.
        surface.Bind(InstanceSetupDragSurface.ItemsSourceProperty, new global::Avalonia.Data.Binding("Stage"));
        surface.Bind(InstanceSetupDragSurface.MovePackageToCollectionCommandProperty, new global::Avalonia.Data.Binding("Move"));
        Show(surface, new { Stage = new object[] { package }, Move = move });
        var preview = Part<Border>(surface, "PART_DragPreview");
        Part<ScrollViewer>(surface, "PART_TargetScrollViewer");
        var targets = Part<ItemsControl>(surface, "PART_TargetItems");
        // Nothing is being dragged yet, so the preview stays hidden.
        Assert.False(preview.IsEffectivelyVisible);

        // Starting a drag with the package switches to package mode, shows the package's name in
        // the preview and lists the collection as a target.
        surface.BeginDrag(package);
        surface.UpdateLayout();
        Assert.Equal(InstanceSetupDragSurface.DragMode.Package, surface.Mode);
        Assert.True(preview.IsEffectivelyVisible);
        Assert.Contains("Sodium", Texts(preview));
        Assert.Contains("Performance", Texts(targets));

        // Dropping on the single target sends the package and the collection to the move command
        // and ends the drag.
        surface.EndDrag(Assert.Single(surface.TargetItems));
        Assert.Equal(new InstanceSetupDragSurface.DropRequest(package, collection), move.Executed);
        Assert.Equal(InstanceSetupDragSurface.DragMode.None, surface.Mode);
    }

    /// <summary>
    /// Raises property changes, so a later assignment to To reaches the picker through its binding.
    /// </summary>
    private sealed class Range : CommunityToolkit.Mvvm.ComponentModel.ObservableObject
    {
        public DateTime? From { get; set => SetProperty(ref field, value); }
        public DateTime? To { get; set => SetProperty(ref field, value); }
    }

    [AvaloniaFact]
    public void DateRangePicker_shows_its_dates_and_an_inverted_range_as_error()
    {
        var range = new Range { From = new DateTime(2024, 3, 1), To = null };
        var picker = new DateRangePicker { EndPlaceholderText = "Until" };
        picker.Bind(DateRangePicker.StartProperty, new global::Avalonia.Data.Binding(nameof(Range.From)));
        picker.Bind(DateRangePicker.EndProperty, new global::Avalonia.Data.Binding(nameof(Range.To)));
        Show(picker, range);
        foreach (var name in new[] { "PART_StartPopup", "PART_EndPopup" })
            Part<global::Avalonia.Controls.Primitives.Popup>(picker, name);
        var (start, end) = (Part<Button>(picker, "PART_StartButton"), Part<Button>(picker, "PART_EndButton"));
        Assert.Contains(new DateTime(2024, 3, 1).ToString("d"), Texts(start));
        // Texts and the visual TextBlocks share the same order, so the index keeps only the
        // visible texts; the placeholder must be among them.
        Assert.Contains("Until", Texts(end).Where((_, i) => end.GetVisualDescendants().OfType<TextBlock>().ElementAt(i).IsEffectivelyVisible));
        // TemplatedParent limits the match to the picker's own template, excluding same-named
        // borders inside nested templates.
        var frame = picker.GetVisualDescendants().OfType<Border>().Single(x => x.Name == "Border" && x.TemplatedParent == picker);
        Assert.DoesNotContain(":error", picker.Classes);
        // Looked up for the picker's current theme variant, so the comparison uses the brush the
        // template would resolve.
        Assert.True(picker.TryFindResource("ControlDangerBackgroundBrush", picker.ActualThemeVariant, out var danger));
        Assert.NotEqual(danger, frame.GetBaseValue(Border.BackgroundProperty).GetValueOrDefault());

        // Base values: the frame's brush transition would show the change only as time passes.
        range.To = new DateTime(2024, 2, 1);
        // An end before the start adds the error pseudo-class and switches the frame to the danger
        // brush.
        Assert.Contains(":error", picker.Classes);
        Assert.Equal(danger, frame.GetBaseValue(Border.BackgroundProperty).GetValueOrDefault());

        // Picking a day in the start calendar sets the start and closes its popup.
        start.RaiseEvent(new global::Avalonia.Interactivity.RoutedEventArgs(Button.ClickEvent));
        var popup = Part<global::Avalonia.Controls.Primitives.Popup>(picker, "PART_StartPopup");
        Assert.True(popup.IsOpen);
        // Setting the selected date acts as picking that day in the calendar.
        Part<Calendar>(picker, "PART_StartCalendar").SelectedDate = new DateTime(2024, 1, 15);
        // The new start flows back through the binding into the source object.
        Assert.Equal(new DateTime(2024, 1, 15), range.From);
        Assert.False(popup.IsOpen);
    }

    /// <summary>
    /// With a null Project the card shows Title and a no-tags note; once Project is set it shows
    /// the project's own title and tags.
    /// </summary>
    private record LoadingProject(Project? Project, bool IsFailed, string Title, string[] Tags, string Summary);

    [AvaloniaFact]
    public void Badge_font_instance_entry_and_project_card_show_their_models()
    {
        var project = new Project("repo", "p1", "Sodium", "jelly", "Fast rendering", null, null, ResourceKind.Mod, 42,
                                  DateTimeOffset.UnixEpoch, ["performance"]);
        var badge = Show(new ComponentBadge(), new ExhibitModel(project) { State = ExhibitState.Adding });
        Assert.Contains("Sodium", Texts(badge));
        // The state presenter inside the badge must reflect the model's Adding state.
        Assert.Contains(badge.GetVisualDescendants().OfType<Polymerium.Avalonia.Components.ExhibitStatePresenter>(),
                        x => x.State == ExhibitState.Adding);

        // A family name that is not installed on the host is shown together with a not-installed
        // note.
        var font = Show(new FontSelectionPresenter { Selection = new SystemFontModel(new FontFamily("Missing Sans"), false) });
        Assert.Contains("Missing Sans", Texts(font));
        Assert.Contains("Not installed on this system", Texts(font));

        var entry = Show(new Polymerium.App.Views.Controls.InstanceEntryButton(),
                         new InstanceEntryModel(new InstanceEntryBasicModel("Copper Age", "1.21.1", "fabric", "release", "fabric", null)));
        Assert.Contains("Copper Age", Texts(entry));
        // The lower-case "release" passed in is shown upper-cased.
        Assert.Contains("RELEASE", Texts(entry));
        // A cover is produced even though the model supplies no image.
        Assert.NotNull(entry.Cover);

        var card = Show(new Polymerium.App.Platform.Populi.ProjectCard(), new LoadingProject(null, false, "Pending", [], "Waiting"));
        Assert.Contains("Pending", Texts(card));
        Assert.Contains("No tags", Texts(card));
        // Swapping the DataContext and laying out again replaces the placeholder text with the
        // loaded project.
        card.DataContext = new LoadingProject(project, false, "Pending", [], "Waiting");
        card.UpdateLayout();
        Assert.Contains("Sodium", Texts(card));
        Assert.Contains("performance", Texts(card));
    }

    [AvaloniaFact]
    public void Addons_styles_give_windows_the_main_font_and_text_boxes_their_menu()
    {
        var box = Show(new TextBox());
        var window = (Window)TopLevel.GetTopLevel(box)!;
        // The window's font comes from the MainFontFamily application resource.
        Assert.Equal(Application.Current!.Resources["MainFontFamily"], window.FontFamily);
        var menu = Assert.IsType<MenuFlyout>(box.ContextFlyout);
        // Every TextBox gets a context flyout with three items.
        Assert.Equal(3, menu.Items.Count);
    }
}
