using System;
using TridentCore.Abstractions.Repositories.Resources;

namespace Polymerium.Avalonia.Models;

/// <summary>A package of an instance with its project's facts, as its card and menu show them.</summary>
public class InstancePackageInfoModel(PackageListItemBase.Entry entry, Project project)
{
    public PackageListItemBase.Entry Entry { get; } = entry;
    public string Name => project.Name;
    public string ProjectName => project.Name;
    public string ProjectId => project.ProjectId;
    public string Author => project.Author;
    public string Summary => project.Summary;
    public Uri? Thumbnail => project.Thumbnail;
    public Uri? Reference => project.Reference;
    public ResourceKind Kind => project.Kind;
    public object Version => Entry.Version;
}
