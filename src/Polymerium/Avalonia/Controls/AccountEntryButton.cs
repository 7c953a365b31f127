using Avalonia.Controls;

namespace Polymerium.Avalonia.Controls;

/// <summary>
/// An account's card on AccountsPage: the player name, the account's kind and a mark on the default.
/// </summary>
public class AccountEntryButton : Button;
