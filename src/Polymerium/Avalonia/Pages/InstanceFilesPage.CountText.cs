/*
 * Builds a text block that shows the data context's Count in parentheses, such as "(5)".
 */
using Avalonia.Controls;
using Avalonia.Data;
using Polymerium.Avalonia.Controls;

namespace Polymerium.Avalonia.Pages;

public partial class InstanceFilesPage : Subpage
{
    /// <summary>
    /// The binding falls back to "(0)" when Count cannot be resolved.
    /// </summary>
    private static TextBlock BuildCountText() =>
        new()
        {
            [!TextBlock.TextProperty] = new Binding("Count")
            {
                StringFormat = "({0})",
                FallbackValue = "(0)"
            }
        };
}
