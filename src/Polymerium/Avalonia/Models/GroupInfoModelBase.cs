using System;

namespace Polymerium.Avalonia.Models;

/// <summary>What a group of the instance's package list shows in its header.</summary>
public abstract record GroupInfoModelBase;

/// <summary>The packages that came with the instance's modpack.</summary>
public record ModpackGroupInfoModel(string Name, Uri? Thumbnail) : GroupInfoModelBase;

/// <summary>The packages a recipe brought.</summary>
public record RecipeGroupInfoModel(string Key) : GroupInfoModelBase;

/// <summary>Packages the user put together under a name.</summary>
public record CollectionGroupInfoModel(string Name) : GroupInfoModelBase;
