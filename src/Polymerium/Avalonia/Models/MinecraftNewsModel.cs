using System;

namespace Polymerium.Avalonia.Models;

/// <summary>One item of the game's news feed.</summary>
/// <param name="Cover">The cover image.</param>
/// <param name="Link">The full article.</param>
public record MinecraftNewsModel(string Title, string Category, string Description, DateOnly Date, Uri Cover, Uri Link);
