// Stand-in for Huskui's Dialog: a modal with a title, a message, its content and a primary and a
// secondary button. The primary button closes it only when ValidateResult accepts Result;
// Completion then gives true, and false when it is closed any other way.
using System;
using System.Threading.Tasks;
using System.Windows.Input;
using Avalonia;
using Avalonia.Controls;
using CommunityToolkit.Mvvm.Input;

namespace Huskui.Avalonia.Controls;

public class Dialog : Modal
{
    public static readonly StyledProperty<string?> TitleProperty =
        AvaloniaProperty.Register<Dialog, string?>(nameof(Title));

    public static readonly StyledProperty<string?> MessageProperty =
        AvaloniaProperty.Register<Dialog, string?>(nameof(Message));

    public static readonly StyledProperty<bool> IsPrimaryButtonVisibleProperty =
        AvaloniaProperty.Register<Dialog, bool>(nameof(IsPrimaryButtonVisible));

    public static readonly StyledProperty<string?> PrimaryTextProperty =
        AvaloniaProperty.Register<Dialog, string?>(nameof(PrimaryText));

    public static readonly StyledProperty<string?> SecondaryTextProperty =
        AvaloniaProperty.Register<Dialog, string?>(nameof(SecondaryText));

    public static readonly StyledProperty<object?> ResultProperty =
        AvaloniaProperty.Register<Dialog, object?>(nameof(Result));

    private readonly TaskCompletionSource<bool> _completion = new();

    public Dialog()
    {
        PrimaryCommand = new RelayCommand(() =>
        {
            if (!ValidateResult(Result!)) return;
            _completion.TrySetResult(true);
            Dismiss();
        });
        SecondaryCommand = new RelayCommand(Dismiss);
    }

    public string? Title
    {
        get => GetValue(TitleProperty);
        set => SetValue(TitleProperty, value);
    }

    public string? Message
    {
        get => GetValue(MessageProperty);
        set => SetValue(MessageProperty, value);
    }

    public bool IsPrimaryButtonVisible
    {
        get => GetValue(IsPrimaryButtonVisibleProperty);
        set => SetValue(IsPrimaryButtonVisibleProperty, value);
    }

    public string? PrimaryText
    {
        get => GetValue(PrimaryTextProperty);
        set => SetValue(PrimaryTextProperty, value);
    }

    public string? SecondaryText
    {
        get => GetValue(SecondaryTextProperty);
        set => SetValue(SecondaryTextProperty, value);
    }

    public object? Result
    {
        get => GetValue(ResultProperty);
        set => SetValue(ResultProperty, value);
    }

    public ICommand PrimaryCommand { get; }

    public ICommand SecondaryCommand { get; }

    /// <summary>True when closed by the primary button with an accepted Result.</summary>
    public Task<bool> Completion => _completion.Task;

    protected virtual bool ValidateResult(object result) => true;

    protected static TopLevel? GetTopLevel(Visual? visual) => TopLevel.GetTopLevel(visual);

    protected override void OnDismissed() => _completion.TrySetResult(false);

    protected override Type StyleKeyOverride => typeof(Dialog);
}
