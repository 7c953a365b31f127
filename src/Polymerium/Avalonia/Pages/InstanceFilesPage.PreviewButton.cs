using Avalonia;
using Avalonia.Animation;
using Avalonia.Animation.Easings;
using Avalonia.Controls;
using Avalonia.Controls.Primitives;
using Avalonia.Data;
using Avalonia.Layout;
using FluentIcons.Avalonia;
using Polymerium.Avalonia.PageModels;

namespace Polymerium.Avalonia.Pages;

public partial class InstanceFilesPage : Controls.Subpage
{
    /// <summary>The size of the files shown, as the model gives it (BuildStorageSizeText binds its name on the model).</summary>
    public string? StorageSizeAsHumanReadable => (DataContext as InstanceFilesPageModel)?.StorageSizeAsHumanReadable;

    /// <summary>
    /// The preview button's look (BuildPreviewButtonTheme): its background under a "Mask" overlay
    /// that the theme's pointer-over style fades in, with the mask symbol in its middle; the
    /// same parts as CreateMaskTemplate, with the button's resources.
    /// </summary>
    private static Control BuildPreviewButtonTemplate(Button button, INameScope scope)
    {
        var panel = new Panel();
        var background = new Border();
        background.Bind(Border.BackgroundProperty, new TemplateBinding(TemplatedControl.BackgroundProperty));
        background.Bind(Border.CornerRadiusProperty, new TemplateBinding(TemplatedControl.CornerRadiusProperty));
        panel.Children.Add(background);

        var mask = new Border { Name = "Mask" };
        scope.Register("Mask", mask);
        mask.Bind(Border.BackgroundProperty, button.GetResourceObservable("OverlaySmokeBackgroundBrush"));
        mask.Bind(Border.CornerRadiusProperty, new TemplateBinding(TemplatedControl.CornerRadiusProperty));
        mask.SetValue(Visual.OpacityProperty, 0.0, BindingPriority.Template);
        var fade = new DoubleTransition { Easing = new SineEaseOut(), Property = Visual.OpacityProperty };
        if (button.FindResource("ControlFasterAnimationDuration") is System.TimeSpan duration) fade.Duration = duration;
        mask.SetValue(Animatable.TransitionsProperty, new Transitions { fade }, BindingPriority.Template);

        var icon = new SymbolIcon
        {
            HorizontalAlignment = HorizontalAlignment.Center,
            VerticalAlignment = VerticalAlignment.Center,
            FontSize = 36.0,
            Symbol = MaskSymbol
        };
        icon.Bind(TemplatedControl.ForegroundProperty, button.GetResourceObservable("ControlWhiteForegroundBrush"));
        mask.Child = icon;
        panel.Children.Add(mask);
        return panel;
    }
}
