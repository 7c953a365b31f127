namespace Polymerium.Avalonia.Controls;

/// <summary>How an InstancePackageButton stands out; the state shows as the pseudo-class of its name (:active).</summary>
public enum InstancePackageButtonVisualState
{
    Normal,
    Active
}
