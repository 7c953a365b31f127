/*
 * A dialog that accepts a result only when it is a runtime picker candidate model.
 */
using Avalonia;
using Avalonia.Controls;
using Avalonia.Controls.Primitives;
using Huskui.Avalonia.Controls;
using Irihi.Lingua.Extensions;

namespace Polymerium.Avalonia.Dialogs;

public partial class RuntimePickerDialog : Dialog
{
    public RuntimePickerDialog()
    {
        InitializeComponent();
    }

    protected override bool ValidateResult(object result)
    {
        // Null and every other type fail this pattern match, so they are rejected.
        return result is Models.RuntimePickerDialogCandidateModel;
    }
}
