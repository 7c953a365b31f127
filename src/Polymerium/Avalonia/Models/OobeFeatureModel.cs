/*
 * Holds one feature's icon, title and description, all required at creation and fixed afterwards.
 */
using FluentIcons.Common;

namespace Polymerium.Avalonia.Models;

public class OobeFeatureModel
{
    public required Symbol Icon { get; init; }
    public required string Title { get; init; }
    public required string Description { get; init; }
}
