using System.Text;
using Avalonia;
using Avalonia.Controls;

namespace Polymerium.Avalonia.Controls;

/// <summary>
/// A TextBlock for texts written in the game's format: the § formatting codes (colour and style,
/// two characters each) are taken out, so mod and pack descriptions read as plain text.
/// </summary>
public class MinecraftTextBlock : TextBlock
{
    public static new readonly StyledProperty<string?> TextProperty =
        AvaloniaProperty.Register<MinecraftTextBlock, string?>(nameof(Text));

    static MinecraftTextBlock() =>
        TextProperty.Changed.AddClassHandler<MinecraftTextBlock>((x, e) =>
            x.SetValue(TextBlock.TextProperty, Strip(e.NewValue as string)));

    public new string? Text
    {
        get => GetValue(TextProperty);
        set => SetValue(TextProperty, value);
    }

    public static string? Strip(string? text)
    {
        if (text is null || !text.Contains('§')) return text;
        var builder = new StringBuilder(text.Length);
        for (var i = 0; i < text.Length; i++)
            if (text[i] == '§') i++;
            else builder.Append(text[i]);
        return builder.ToString();
    }
}
