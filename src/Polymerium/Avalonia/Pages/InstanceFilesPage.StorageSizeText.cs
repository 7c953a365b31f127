/*
 * Builds a text block that shows a human-readable storage size in parentheses.
 */
using Avalonia.Controls;
using Avalonia.Data;
using Polymerium.Avalonia.Controls;

namespace Polymerium.Avalonia.Pages;

public partial class InstanceFilesPage : Subpage
{
    private static TextBlock BuildStorageSizeText()
    {
        var textBlock = new TextBlock();
        // The binding path is resolved against the text block's data context, so a value of "1.2
        // MB" shows as "(1.2 MB)", and "(0)" appears when the path can't be resolved.
        textBlock.Bind(TextBlock.TextProperty,
                       new Binding(nameof(StorageSizeAsHumanReadable))
                       {
                           StringFormat = "({0})",
                           FallbackValue = "(0)"
                       });
        return textBlock;
    }
}
