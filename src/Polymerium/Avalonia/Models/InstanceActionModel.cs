using System;
using Humanizer;

namespace Polymerium.Avalonia.Models;

/// <summary>What an instance is doing now (deploying or running), and since when.</summary>
/// <param name="Title">The text of what it is doing.</param>
public record InstanceActionModel(string Title, DateTimeOffset StartedAt)
{
    public string Since => StartedAt.Humanize();
}
