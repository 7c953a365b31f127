/*
 * Builds, in code, the visual tree for one pack entry in a list: an icon on the left, then a
 * stacked column with a header (name plus a coloured status dot), a one-line description, and a
 * footer (information text plus a pack-format tag). Every binding without an explicit Source
 * resolves against the DataContext that the elements inherit from the returned root Grid.
 */
using System;
using Avalonia;
using Avalonia.Controls;
using Avalonia.Controls.Primitives;
using Avalonia.Data;
using Avalonia.Layout;
using Avalonia.Media;
using Huskui.Avalonia.Controls;
using Polymerium.Avalonia.Controls;

namespace Polymerium.Avalonia.Pages;

public partial class InstanceFilesPage : Subpage
{
    #region Nested type: XamlClosure_97

    private partial class XamlClosure_97
    {
        #region Static members

        public static object Build_13(IServiceProvider serviceProvider)
        {
            // Each call creates a new Border, because a control can have only one parent and each
            // switch case needs its own dot. Binding the background to a resource observable lets
            // the colour follow theme changes. A radius of 4 inside an 8×8 container draws a
            // circle.
            static Border CreateDot(string brushKey)
            {
                var dot = new Border();
                dot.Bind(Border.BackgroundProperty, dot.GetResourceObservable(brushKey));
                dot.CornerRadius = new CornerRadius(4.0, 4.0, 4.0, 4.0);
                return dot;
            }

            // The icon sits in the first Auto column and the details fill the star column. No
            // child is placed in the third column here.
            var root = new Grid
            {
                ColumnDefinitions = new ColumnDefinitions("Auto,*,Auto"),
                ColumnSpacing = 12.0
            };

            var icon = new Border { Width = 48.0, Height = 48.0 };
            root.Children.Add(icon);
            Grid.SetColumn(icon, 0);
            icon.Bind(Border.CornerRadiusProperty, icon.GetResourceObservable("SmallCornerRadius"));
            var iconBrush = new ImageBrush();
            // A brush is not in the visual tree, so the icon border is the binding's source, whose
            // DataContext supplies the Icon.
            iconBrush.Bind(ImageBrush.SourceProperty, new Binding("DataContext.Icon") { Source = icon });
            iconBrush.Stretch = Stretch.Uniform;
            icon.Background = iconBrush;

            var details = new StackPanel();
            root.Children.Add(details);
            Grid.SetColumn(details, 1);
            details.VerticalAlignment = VerticalAlignment.Center;

            var header = new DockPanel();
            details.Children.Add(header);

            // The dot is added and docked right before the name, so the name, added last, fills
            // whatever width remains in the header.
            var status = new SwitchContainer();
            header.Children.Add(status);
            DockPanel.SetDock(status, Dock.Right);
            status.Width = 8.0;
            status.Height = 8.0;
            status.VerticalAlignment = VerticalAlignment.Top;
            status.TargetType = typeof(bool);
            status.Bind(SwitchContainer.ValueProperty, new Binding("IsFavourite"));

            // This container is built fully before it becomes the content of the outer false case.
            // It binds IsFavourite again and picks the success or danger dot from its own result.
            var innerStatus = new SwitchContainer
            {
                Width = 8.0,
                Height = 8.0,
                TargetType = typeof(bool)
            };
            innerStatus.Bind(SwitchContainer.ValueProperty, new Binding("IsFavourite"));
            innerStatus.Cases.Add(new SwitchCase { Value = true, Content = CreateDot("ControlSuccessBackgroundBrush") });
            innerStatus.Cases.Add(new SwitchCase { Value = false, Content = CreateDot("ControlDangerBackgroundBrush") });

            // With IsFavourite true, the outer container shows the warning dot directly. With
            // false, it shows the inner container.
            status.Cases.Add(new SwitchCase { Value = false, Content = innerStatus });
            status.Cases.Add(new SwitchCase { Value = true, Content = CreateDot("ControlWarningBackgroundBrush") });

            var name = new TextBlock();
            header.Children.Add(name);
            name.Bind(TextBlock.FontWeightProperty, name.GetResourceObservable("ControlStrongFontWeight"));
            name.Bind(TextBlock.TextProperty, new Binding("Name"));
            // The ellipsis shortens long names instead of pushing the dot out of the header.
            name.TextTrimming = TextTrimming.CharacterEllipsis;

            var description = new MinecraftTextBlock();
            details.Children.Add(description);
            description.Bind(TemplatedControl.FontSizeProperty, description.GetResourceObservable("SmallFontSize"));
            description.Bind(TemplatedControl.ForegroundProperty,
                             description.GetResourceObservable("ControlSecondaryForegroundBrush"));
            // One line with character ellipsis keeps every entry the same height whatever the
            // length of the localized text.
            description.MaxLines = 1;
            description.Bind(MinecraftTextBlock.TextProperty, new Binding("Localized"));
            description.TextTrimming = TextTrimming.CharacterEllipsis;

            var footer = new DockPanel();
            details.Children.Add(footer);

            var packFormat = new Tag();
            footer.Children.Add(packFormat);
            DockPanel.SetDock(packFormat, Dock.Right);
            packFormat.Classes.Add("Small");
            // For example, a FormattedVersion of 15 is shown as "Pack Format: 15".
            packFormat.Bind(ContentControl.ContentProperty,
                            new Binding("FormattedVersion") { StringFormat = "Pack Format: {0}" });

            // As the last child of the footer, this text fills the space left of the right-docked
            // tag.
            var information = new TextBlock();
            footer.Children.Add(information);
            information.Bind(TextBlock.FontSizeProperty, information.GetResourceObservable("SmallFontSize"));
            information.Bind(TextBlock.ForegroundProperty,
                             information.GetResourceObservable("ControlSecondaryForegroundBrush"));
            information.Bind(TextBlock.TextProperty, new Binding("ModInformation"));

            return root;
        }

        #endregion
    }

    #endregion
}
