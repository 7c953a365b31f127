namespace Polymerium.Avalonia.Pages;

public partial class InstanceFilesPage : Controls.Subpage
{
}
