using Avalonia;
using Avalonia.Controls;
using Avalonia.Controls.Presenters;
using Avalonia.Controls.Primitives;
using Avalonia.Controls.Templates;
using Avalonia.Layout;

namespace Polymerium.Avalonia.Controls;

/// <summary>
/// A card face with a footer strip: <see cref="ContentControl.Content" /> on top, and
/// <see cref="HeaderedContentControl.Header" /> beneath it on a translucent band.
/// </summary>
public class Plaque : HeaderedContentControl
{
    public Plaque() =>
        Template = new FuncControlTemplate<Plaque>((owner, scope) =>
        {
            var content = new ContentPresenter
            {
                Name = "PART_ContentPresenter", Padding = new Thickness(8),
                [!ContentPresenter.ContentProperty] = owner[!ContentProperty]
            };
            var header = new ContentPresenter
            {
                Name = "PART_HeaderPresenter", Padding = new Thickness(4), VerticalContentAlignment = VerticalAlignment.Center,
                [!ContentPresenter.ContentProperty] = owner[!HeaderProperty]
            };
            header.Bind(ContentPresenter.BackgroundProperty, header.GetResourceObservable("ControlTranslucentHalfBackgroundBrush"));
            Grid.SetRow(header, 1);
            content.RegisterInNameScope(scope);
            header.RegisterInNameScope(scope);
            return new Grid { RowDefinitions = new RowDefinitions("*,Auto"), Children = { content, header } };
        });
}
