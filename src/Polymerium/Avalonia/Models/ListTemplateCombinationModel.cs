using Avalonia.Controls;
using Avalonia.Controls.Templates;
using Avalonia.Styling;
using FluentIcons.Common;

namespace Polymerium.Avalonia.Models;

/// <summary>One layout a list can be shown in: its selector icon, item template, panel and item container theme.</summary>
public class ListTemplateCombinationModel
{
    public Symbol Icon { get; set; }
    public IDataTemplate? ItemTemplate { get; set; }
    public ITemplate<Panel?>? ItemsPanelTemplate { get; set; }
    public ControlTheme? ItemContainerTheme { get; set; }
}
