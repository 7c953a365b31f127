/*
 * Defines an OobeStep control whose constructor only loads its Avalonia markup.
 */
using System.Diagnostics.CodeAnalysis;
using Polymerium.Avalonia.Controls;

namespace Polymerium.Avalonia.Components;

[SuppressMessage("Style", "IDE0060")]
public partial class OobeFinish : OobeStep
{
    public OobeFinish()
    {
        InitializeComponent();
    }
}
