using Avalonia.Controls.Primitives;

namespace Polymerium.App.Platform.Populi;

/// <summary>
/// A project's card (its DataContext the loading item: Project, IsFailed, Title, Tags, Summary): a
/// skeleton of the item's title, tags and summary until Project is loaded, then the project. Its
/// theme is <see cref="ProjectCardLayout.BuildTheme" />.
/// </summary>
public class ProjectCard : TemplatedControl;
