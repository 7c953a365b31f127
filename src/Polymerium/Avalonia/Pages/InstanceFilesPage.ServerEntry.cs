/*
 * Builds the visual tree for one server entry on the instance files page in code, returning a
 * control whose content comes entirely from bindings against the DataContext it inherits. A header
 * shows the icon, name, address and a status area, and a details panel below it holds players,
 * version, the resource pack preference and the message. Nested switch containers choose which
 * status tag appears. Translated labels go through ApplyTranslation, which applies a
 * TranslateExtension either as a binding or as a fixed value, using the service provider handed
 * down from BuildServerEntry.
 */
using System;
using Avalonia;
using Avalonia.Controls;
using Avalonia.Controls.Documents;
using Avalonia.Data;
using Avalonia.Data.Converters;
using Avalonia.Layout;
using Avalonia.Media;
using Huskui.Avalonia.Controls;
using Irihi.Lingua.Extensions;
using Polymerium.Avalonia.Controls;

namespace Polymerium.Avalonia.Pages;

public partial class InstanceFilesPage : Subpage
{
    /// <summary>
    /// Every binding here uses a relative path such as IsOnline, Ping or Entry.AcceptTextures, so
    /// the returned panel shows data only once its DataContext is an item exposing those members.
    /// </summary>
    private static Control BuildServerEntry(IServiceProvider services)
    {
        var root = new DockPanel();

        // Details below the header: players, version, resource pack preference and message
        var details = new StackPanel { Margin = new Thickness(0, 8, 0, 0), Spacing = 8 };
        // The details panel is added before the header and docked to the bottom. The header is
        // added last, so it takes the remaining space, because a DockPanel fills with its last
        // child by default.
        DockPanel.SetDock(details, Dock.Bottom);
        // When IsOnline is false the whole details panel is hidden, so players, version,
        // preference and message disappear together.
        details.Bind(Visual.IsVisibleProperty, new Binding("IsOnline"));
        root.Children.Add(details);

        var tags = new StackPanel { Orientation = Orientation.Horizontal, Spacing = 6 };
        details.Children.Add(tags);

        var playersText = new TextBlock();
        // Players read as online, spaces around a slash, then max. For example, 3 and 20 show as
        // "3 / 20".
        playersText.Inlines.Add(CreateBoundRun("PlayersOnline"));
        playersText.Inlines.Add(" ");
        playersText.Inlines.Add(new Run { Text = "/" });
        playersText.Inlines.Add(" ");
        playersText.Inlines.Add(CreateBoundRun("PlayersMax"));
        tags.Children.Add(new Tag { Content = playersText });

        var versionTag = new Tag();
        versionTag.Bind(ContentControl.ContentProperty, new Binding("Version"));
        tags.Children.Add(versionTag);

        var resourcePackSwitch = new SwitchContainer { TargetType = typeof(bool) };
        resourcePackSwitch.Bind(SwitchContainer.ValueProperty, new Binding("Entry.AcceptTextures"));
        // AcceptTextures gets three cases, true, false and null, so an unset value still shows a
        // tag, the prompt one. Each case pairs the shared preference label with its own translated
        // value.
        resourcePackSwitch.Cases.Add(
            new SwitchCase
            {
                Value = true,
                Content = CreatePreferenceTag(
                    new TranslateExtension(LanguageManager.Keys.InstanceFilesPage_ServerResourcePackAcceptText),
                    services
                ),
            }
        );
        resourcePackSwitch.Cases.Add(
            new SwitchCase
            {
                Value = false,
                Content = CreatePreferenceTag(
                    new TranslateExtension(LanguageManager.Keys.InstanceFilesPage_ServerResourcePackRejectText),
                    services
                ),
            }
        );
        resourcePackSwitch.Cases.Add(
            new SwitchCase
            {
                Value = null,
                Content = CreatePreferenceTag(
                    new TranslateExtension(LanguageManager.Keys.InstanceFilesPage_ServerResourcePackPromptText),
                    services
                ),
            }
        );
        tags.Children.Add(resourcePackSwitch);

        var messageBorder = new Border { Padding = new Thickness(12, 8, 12, 8) };
        BindResource(messageBorder, Border.BackgroundProperty, "ControlTranslucentFullBackgroundBrush");
        BindResource(messageBorder, Border.CornerRadiusProperty, "SmallCornerRadius");
        var message = new MinecraftTextBlock { TextWrapping = TextWrapping.Wrap };
        message.Bind(MinecraftTextBlock.TextProperty, new Binding("Motd"));
        messageBorder.Child = message;
        details.Children.Add(messageBorder);

        // Header: icon, name, address and status
        var header = new Grid
        {
            ColumnDefinitions = new ColumnDefinitions("Auto,*,Auto"),
            ColumnSpacing = 12,
            RowDefinitions = new RowDefinitions("Auto,Auto"),
            RowSpacing = 2,
        };
        root.Children.Add(header);

        // The icon spans both header rows in column 0. The name and address stack in column 1, and
        // the status spans both rows in column 2.
        var iconBorder = new Border { Width = 32, Height = 32 };
        Grid.SetRowSpan(iconBorder, 2);
        Grid.SetColumn(iconBorder, 0);
        BindResource(iconBorder, Border.CornerRadiusProperty, "SmallCornerRadius");
        var iconBrush = new ImageBrush { Stretch = Stretch.Uniform };
        // A brush is not a control and has no DataContext: the binding reads the one of the border it paints.
        iconBrush.Bind(ImageBrush.SourceProperty, new Binding("DataContext.Icon") { Source = iconBorder });
        iconBorder.Background = iconBrush;
        header.Children.Add(iconBorder);

        var nameText = new TextBlock { TextTrimming = TextTrimming.CharacterEllipsis };
        Grid.SetRow(nameText, 0);
        Grid.SetColumn(nameText, 1);
        BindResource(nameText, TextBlock.FontWeightProperty, "ControlStrongFontWeight");
        nameText.Bind(TextBlock.TextProperty, new Binding("Name"));
        header.Children.Add(nameText);

        var addressText = new TextBlock { TextTrimming = TextTrimming.CharacterEllipsis };
        Grid.SetRow(addressText, 1);
        Grid.SetColumn(addressText, 1);
        BindResource(addressText, TextBlock.FontSizeProperty, "SmallFontSize");
        BindResource(addressText, TextBlock.ForegroundProperty, "ControlSecondaryForegroundBrush");
        addressText.Bind(TextBlock.TextProperty, new Binding("Address"));
        header.Children.Add(addressText);

        // While IsChecking is true the checking tag is shown. When it is false, the nested ping
        // switch decides between the latency and unavailable tags.
        var statusSwitch = new SwitchContainer { TargetType = typeof(bool) };
        Grid.SetRow(statusSwitch, 0);
        Grid.SetRowSpan(statusSwitch, 2);
        Grid.SetColumn(statusSwitch, 2);
        statusSwitch.Bind(SwitchContainer.ValueProperty, new Binding("IsChecking"));

        var checkingTag = new Tag();
        ApplyTranslation(
            checkingTag,
            ContentControl.ContentProperty,
            new TranslateExtension(LanguageManager.Keys.InstanceFilesPage_ServerCheckingText),
            services
        );
        statusSwitch.Cases.Add(new SwitchCase { Value = true, Content = checkingTag });

        var pingSwitch = new SwitchContainer { TargetType = typeof(bool) };
        // IsNotNull turns the nullable Ping into a bool the switch can match. A value of 42
        // selects the Success tag showing "42ms", and null selects the Danger tag.
        pingSwitch.Bind(
            SwitchContainer.ValueProperty,
            new Binding("Ping") { Converter = ObjectConverters.IsNotNull }
        );

        var pingTag = new Tag();
        pingTag.Classes.Add("Success");
        pingTag.Bind(ContentControl.ContentProperty, new Binding("Ping") { StringFormat = "{0}ms" });
        pingSwitch.Cases.Add(new SwitchCase { Value = true, Content = pingTag });

        var unavailableTag = new Tag();
        unavailableTag.Classes.Add("Danger");
        ApplyTranslation(
            unavailableTag,
            ContentControl.ContentProperty,
            new TranslateExtension(LanguageManager.Keys.InstanceFilesPage_ServerUnavailableText),
            services
        );
        pingSwitch.Cases.Add(new SwitchCase { Value = false, Content = unavailableTag });

        statusSwitch.Cases.Add(new SwitchCase { Value = false, Content = pingSwitch });
        header.Children.Add(statusSwitch);

        return root;
    }

    /// <summary>
    /// Builds "label: value", with the label and value translated separately so each follows its
    /// own TranslateExtension. Only the value differs between the three resource pack cases.
    /// </summary>
    private static Tag CreatePreferenceTag(TranslateExtension value, IServiceProvider services)
    {
        var text = new TextBlock();
        text.Inlines.Add(
            CreateTranslatedRun(
                new TranslateExtension(LanguageManager.Keys.InstanceFilesPage_ServerResourcePackPreferenceLabelText),
                services
            )
        );
        text.Inlines.Add(new Run { Text = ": " });
        text.Inlines.Add(CreateTranslatedRun(value, services));
        return new Tag { Content = text };
    }

    /// <summary>
    /// The run binds to a path relative to the inherited DataContext, so the same helper serves
    /// PlayersOnline and PlayersMax.
    /// </summary>
    private static Run CreateBoundRun(string path)
    {
        var run = new Run();
        run.Bind(Run.TextProperty, new Binding(path));
        return run;
    }

    private static Run CreateTranslatedRun(TranslateExtension translation, IServiceProvider services)
    {
        var run = new Run();
        ApplyTranslation(run, Run.TextProperty, translation, services);
        return run;
    }

    /// <summary>
    /// Shared by tags and runs so that any AvaloniaObject and property can receive a translation.
    /// The services argument is passed straight to ProvideValue.
    /// </summary>
    private static void ApplyTranslation(
        AvaloniaObject target,
        AvaloniaProperty property,
        TranslateExtension translation,
        IServiceProvider services
    )
    {
        var value = translation.ProvideValue(services);
        // If the extension yields a binding, it is attached so the target tracks it. Any other
        // result is set once as a plain value and will not change afterwards.
        if (value is BindingBase binding)
            target.Bind(property, binding);
        else
            target.SetValue(property, value);
    }
}
