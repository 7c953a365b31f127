using Avalonia.Controls;

namespace Polymerium.Avalonia.Controls;

/// <summary>
/// An instance's card on InstancesPage (its DataContext an InstanceCardModel): the thumbnail or a
/// blank placeholder, the name, game version and loader, a pin mark and the running state.
/// </summary>
public class InstanceCard : Button;
