namespace Polymerium.Avalonia.Models;

/// <summary>A font setting as FontSelectionPresenter shows it; each kind has a template of its own.</summary>
public abstract record FontModelBase;
