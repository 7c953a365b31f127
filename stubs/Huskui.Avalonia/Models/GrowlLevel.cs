// Stand-in for Huskui's GrowlLevel: how serious a notification (growl) is.
namespace Huskui.Avalonia.Models;

public enum GrowlLevel
{
    Information,
    Success,
    Warning,
    Danger
}
