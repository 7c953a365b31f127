using System;
using Avalonia.Layout;
using Avalonia.Styling;

namespace CompiledAvaloniaXaml;

public partial class CompiledTemplates
{
    private partial class CardTemplateClosure
    {
        /// <summary>
        /// The control theme of InstanceEntryCard (its DataContext an instance's card model): the
        /// card theme (<see cref="BuildLayerCardTheme" />) 260 wide with the template of BuildCardContent.
        /// </summary>
        public static unsafe object Build_1(IServiceProvider serviceProvider) =>
            BuildLayerCardTheme(serviceProvider, typeof(global::Polymerium.Avalonia.Controls.InstanceEntryCard), &BuildCardContent,
                new Setter(Layoutable.WidthProperty, 260d));
    }
}
