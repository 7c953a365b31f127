using Avalonia;
using Huskui.Avalonia.Controls;

namespace Polymerium.Avalonia.Dialogs;

/// <summary>Asks a recipe's name and its optional description; a name is needed to confirm.</summary>
public partial class RecipeEditorDialog : Dialog
{
    public static readonly StyledProperty<string?> RecipeNameProperty =
        AvaloniaProperty.Register<RecipeEditorDialog, string?>(nameof(RecipeName));

    public static readonly StyledProperty<string?> DescriptionProperty =
        AvaloniaProperty.Register<RecipeEditorDialog, string?>(nameof(Description));

    public RecipeEditorDialog(string title, string? name = null, string? description = null)
    {
        InitializeComponent();
        DataContext = this;
        Title = title;
        RecipeName = name;
        Description = description;
    }

    public string? RecipeName
    {
        get => GetValue(RecipeNameProperty);
        set => SetValue(RecipeNameProperty, value);
    }

    public string? Description
    {
        get => GetValue(DescriptionProperty);
        set => SetValue(DescriptionProperty, value);
    }

    protected override bool ValidateResult(object result) => !string.IsNullOrWhiteSpace(RecipeName);
}
