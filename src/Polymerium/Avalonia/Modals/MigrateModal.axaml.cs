namespace Polymerium.Avalonia.Modals;

public partial class MigrateModal : Huskui.Avalonia.Controls.Modal
{
    public MigrateModal()
    {
        InitializeComponent();
    }
}
