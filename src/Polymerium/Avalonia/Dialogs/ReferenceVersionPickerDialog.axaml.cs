/*
 * Shows a dialog for picking one entry from a bindable list of reference version models, and
 * accepts a result only when it is such a model.
 */
using System.Collections.Generic;
using Avalonia;
using Huskui.Avalonia.Controls;
using Polymerium.Avalonia.Models;

namespace Polymerium.Avalonia.Dialogs;

public partial class ReferenceVersionPickerDialog : Dialog
{
    /// <summary>
    /// Registered as a direct property so XAML can bind Versions; reads and writes go through the
    /// CLR property below.
    /// </summary>
    public static readonly DirectProperty<ReferenceVersionPickerDialog, IReadOnlyList<InstanceReferenceVersionModel>?>
        VersionsProperty = AvaloniaProperty.RegisterDirect<ReferenceVersionPickerDialog,
            IReadOnlyList<InstanceReferenceVersionModel>?>(
            nameof(Versions),
            static o => o.Versions,
            static (o, v) => o.Versions = v);

    private IReadOnlyList<InstanceReferenceVersionModel>? _versions;

    public ReferenceVersionPickerDialog()
    {
        InitializeComponent();
    }

    public IReadOnlyList<InstanceReferenceVersionModel>? Versions
    {
        get => _versions;
        set => SetAndRaise(VersionsProperty, ref _versions, value);
    }

    protected override bool ValidateResult(object? result)
    {
        // A null result or any other type fails validation.
        return result is InstanceReferenceVersionModel;
    }
}
