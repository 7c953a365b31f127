// Stand-in for Huskui's GrowlAction: a button offered on a notification (its text, command and
// the command's parameter).
using System.Windows.Input;

namespace Huskui.Avalonia.Models;

public record GrowlAction(string DisplayName, ICommand Command, object? Parameter = null);
