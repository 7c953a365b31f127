/*
 * Builds the page's whole layout in code. A fixed 360-wide left column holds a Refresh button
 * above the Changes and Files tabs. A scrollable right column holds the selected file's detail.
 * Both file lists bind their selection two-way to SelectedFile, so picking a file in either tab
 * drives the same detail.
 */
using System;
using Avalonia;
using Avalonia.Controls;
using Avalonia.Controls.Primitives;
using Avalonia.Controls.Templates;
using Avalonia.Data;
using Avalonia.Layout;
using Avalonia.Markup.Xaml;
using Irihi.Lingua.Extensions;
using Polymerium.Avalonia.Models;
using Polymerium.Avalonia.PageModels;

namespace Polymerium.Avalonia.Pages;

/// <summary>
/// The page's layout, which no XAML of the page declares: the Changes and Files tabs with their file
/// lists on the left and the selected file's detail (XamlClosure_118.Build_2) on the right. A change
/// row is InstanceWorkspacePage.axaml, a file row XamlClosure_118.Build_7.
/// </summary>
public partial class InstanceWorkspacePage
{
    private static readonly Uri ChangeRow = new("avares://Polymerium/Polymerium/Avalonia/Pages/InstanceWorkspacePage.axaml");

    /// <summary>
    /// Sets Content directly. The prompt and the detail share one Panel, and their opposite null
    /// tests on SelectedFile show exactly one of them. Each change row is loaded again from the
    /// page's own XAML.
    /// </summary>
    private void InitializeComponent()
    {
        var changes = FileList(nameof(InstanceWorkspacePageModel.Changes),
            new FuncDataTemplate<WorkspaceFileModel>((_, _) => (Control)AvaloniaXamlLoader.Load(ChangeRow)));
        var files = FileList(nameof(InstanceWorkspacePageModel.Files),
            new FuncDataTemplate<WorkspaceFileModel>((_, _) => (Control)XamlClosure_118.Build_7(null!)));

        var tabs = new TabControl
        {
            Items =
            {
                Tab(LanguageManager.Keys.InstanceWorkspacePage_ChangesTabText, changes),
                Tab(LanguageManager.Keys.InstanceWorkspacePage_FilesTabText, files)
            }
        };
        var refresh = new Button { HorizontalAlignment = HorizontalAlignment.Right };
        refresh.Bind(Button.CommandProperty, new Binding(nameof(InstanceWorkspacePageModel.RefreshCommand)));
        Translate(refresh, ContentControl.ContentProperty, LanguageManager.Keys.InstanceWorkspacePage_RefreshButtonText);
        DockPanel.SetDock(refresh, Dock.Top);
        var left = new DockPanel { VerticalSpacing = 8d, Children = { refresh, tabs } };

        var detail = new ContentControl
        {
            ContentTemplate = new FuncDataTemplate<WorkspaceFileModel>((_, _) => (Control)XamlClosure_118.Build_2(null!))
        };
        detail.Bind(ContentControl.ContentProperty, new Binding(nameof(InstanceWorkspacePageModel.SelectedFile)));
        // The template would otherwise be built for no file too.
        detail.Bind(IsVisibleProperty, new Binding(nameof(InstanceWorkspacePageModel.SelectedFile)) { Converter = global::Avalonia.Data.Converters.ObjectConverters.IsNotNull });
        var prompt = new StackPanel { Spacing = 4d, HorizontalAlignment = HorizontalAlignment.Center, VerticalAlignment = VerticalAlignment.Center };
        var promptTitle = new TextBlock { FontWeight = global::Avalonia.Media.FontWeight.Bold };
        Translate(promptTitle, TextBlock.TextProperty, LanguageManager.Keys.InstanceWorkspacePage_SelectFileTitle);
        var promptText = new TextBlock();
        Translate(promptText, TextBlock.TextProperty, LanguageManager.Keys.InstanceWorkspacePage_SelectFilePrompt);
        prompt.Children.Add(promptTitle);
        prompt.Children.Add(promptText);
        prompt.Bind(IsVisibleProperty, new Binding(nameof(InstanceWorkspacePageModel.SelectedFile)) { Converter = global::Avalonia.Data.Converters.ObjectConverters.IsNull });
        var right = new ScrollViewer { Content = new Panel { Children = { prompt, detail } } };
        Grid.SetColumn(right, 1);

        Content = new Grid
        {
            ColumnDefinitions = new ColumnDefinitions("360,*"),
            ColumnSpacing = 16d,
            Children = { left, right }
        };
    }

    private static ListBox FileList(string source, IDataTemplate row)
    {
        var list = new ListBox { ItemTemplate = row };
        list.Bind(ItemsControl.ItemsSourceProperty, new Binding(source));
        // Two-way, so a click sets SelectedFile, and a SelectedFile set elsewhere highlights the
        // matching row.
        list.Bind(SelectingItemsControl.SelectedItemProperty,
            new Binding(nameof(InstanceWorkspacePageModel.SelectedFile)) { Mode = BindingMode.TwoWay });
        return list;
    }

    private static TabItem Tab(string key, Control content)
    {
        var tab = new TabItem { Content = content };
        Translate(tab, HeaderedContentControl.HeaderProperty, key);
        return tab;
    }

    /// <summary>The key's text, following culture changes when the translation is a binding.</summary>
    private static void Translate(AvaloniaObject target, AvaloniaProperty property, string key)
    {
        // ProvideValue gets no service provider; a result that is not a binding makes the key
        // string itself the value.
        if (new TranslateExtension(key).ProvideValue(null!) is BindingBase binding) target.Bind(property, binding);
        else target.SetValue(property, key);
    }
}
