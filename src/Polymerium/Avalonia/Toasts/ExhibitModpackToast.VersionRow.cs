/*
 * Builds the visual row for one modpack version in code: a three-column grid holding a
 * release-type tag, the version name and the publish date, each bound to properties of the row's
 * data context. Build_8 assembles the grid and calls BuildReleaseCase once per release type, so
 * the switch has a tag ready for each value the bound ReleaseType can take.
 */
using Avalonia;
using Avalonia.Controls;
using Avalonia.Controls.Primitives;
using Avalonia.Data;
using Avalonia.Media;
using Huskui.Avalonia.Controls;
using Irihi.Lingua.Extensions;
using System;
using TridentCore.Abstractions.Repositories.Resources;

namespace Polymerium.Avalonia.Toasts
{
    public partial class ExhibitModpackToast : Toast
    {
        private partial class XamlClosure_135
        {
            public static object Build_8(IServiceProvider serviceProvider)
            {
                // Auto,*,Auto gives the middle name column whatever width is left, so a long name
                // is trimmed with an ellipsis instead of pushing the date out of view.
                var grid = new Grid
                {
                    ColumnDefinitions = new ColumnDefinitions("Auto,*,Auto"),
                    ColumnSpacing = 4.0
                };

                var releaseSwitch = new SwitchContainer { TargetType = typeof(ReleaseType) };
                Grid.SetColumn(releaseSwitch, 0);
                // The fallback makes a context without a usable ReleaseType still select the
                // Release case rather than showing no tag.
                releaseSwitch.Bind(SwitchContainer.ValueProperty,
                    new Binding("ReleaseType") { FallbackValue = "Release" });
                // Each case's label is translated through the given serviceProvider, and the class
                // name picks the tag's colour style.
                releaseSwitch.Cases.Add(BuildReleaseCase("Release", "Success",
                    new TranslateExtension(LanguageManager.Keys.ReleaseType_Release).ProvideValue(serviceProvider)));
                releaseSwitch.Cases.Add(BuildReleaseCase("Beta", "Warning",
                    new TranslateExtension(LanguageManager.Keys.ReleaseType_Beta).ProvideValue(serviceProvider)));
                releaseSwitch.Cases.Add(BuildReleaseCase("Alpha", "Danger",
                    new TranslateExtension(LanguageManager.Keys.ReleaseType_Alpha).ProvideValue(serviceProvider)));
                grid.Children.Add(releaseSwitch);

                var nameText = new TextBlock { TextTrimming = TextTrimming.CharacterEllipsis };
                Grid.SetColumn(nameText, 1);
                nameText.Bind(TextBlock.TextProperty,
                    new Binding("VersionName") { FallbackValue = "Display" });
                grid.Children.Add(nameText);

                var dateText = new TextBlock();
                Grid.SetColumn(dateText, 2);
                // Binding to the resource observable lets the date colour follow later changes to
                // that resource.
                dateText.Bind(TextBlock.ForegroundProperty,
                    dateText.GetResourceObservable("ControlSecondaryForegroundBrush"));
                dateText.Bind(TextBlock.TextProperty, new Binding("PublishedAt"));
                // The row shows the formatted date, and hovering shows the raw value.
                dateText.Bind(ToolTip.TipProperty, new Binding("PublishedAtRaw"));
                grid.Children.Add(dateText);

                return grid;
            }

            private static SwitchCase BuildReleaseCase(string value, string tagClass, object? text)
            {
                var tag = new Tag();
                tag.Classes.Add(tagClass);
                tag.Classes.Add("Small");
                tag.Bind(TemplatedControl.CornerRadiusProperty, tag.GetResourceObservable("SmallCornerRadius"));

                var textBlock = new TextBlock();
                // ProvideValue may return a binding, an observable or a plain value, and all three
                // are handled; any other non-string result leaves Text null.
                if (text is BindingBase binding)
                    textBlock.Bind(TextBlock.TextProperty, binding);
                else if (text is IObservable<object?> observable)
                    textBlock.Bind(TextBlock.TextProperty, observable);
                else
                    textBlock.Text = text as string;
                tag.Content = textBlock;

                return new SwitchCase { Value = value, Content = tag };
            }
        }
    }
}
