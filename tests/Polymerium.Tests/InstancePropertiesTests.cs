/*
 * Opens the properties subpage through the instance page and drives its model. Dialogs are
 * answered by taking the newest one from the window overlay, filling it, executing its primary
 * command, and then awaiting the command that showed it. Persisted effects are checked through
 * separately constructed InstanceStore objects and through files under the instance folders.
 * Overrides are also checked in the process start info that InstanceLauncher.StartInfoOf builds,
 * and runtime discovery is checked on RuntimePickerDialogModel.Find alone.
 */
using System;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using Avalonia;
using Avalonia.Controls;
using Avalonia.Headless.XUnit;
using Avalonia.Media.Imaging;
using Huskui.Avalonia.Controls;
using Microsoft.Extensions.DependencyInjection;
using Polymerium.Avalonia;
using Polymerium.Avalonia.Dialogs;
using Polymerium.Avalonia.Models;
using Polymerium.Avalonia.PageModels;
using Polymerium.Avalonia.Pages;
using Polymerium.Avalonia.Services;
using Xunit;
using TextBox = Avalonia.Controls.TextBox;

namespace Polymerium.Tests;

/// <summary>InstancePropertiesPage's model as the instance page opens it, each test in a data folder of its own.</summary>
public sealed class InstancePropertiesTests : FreshDataFolderTests
{
    private sealed record Opened(MainWindow Window, InstanceStore Store, string Key, InstancePropertiesPageModel Model)
    {
        /// <summary>
        /// pending must be the still-running command that opened the dialog. The primary command
        /// closes the dialog, which lets that task finish. The dialog is the last T in the last
        /// overlay panel, so it must already be shown when this is called.
        /// </summary>
        public async Task Confirm<T>(Task pending, Action<T> fill) where T : Dialog
        {
            var dialog = Window.Overlay.Children.OfType<Panel>().Last().Children.OfType<T>().Last();
            fill(dialog);
            dialog.PrimaryCommand.Execute(null);
            await pending;
        }
    }

    /// <summary>
    /// "Other" is created first so that renaming has a name that is already taken. The instance
    /// under test uses fabric and the optional source.
    /// </summary>
    private static Opened Open(InstanceSource? source = null)
    {
        var services = App.BuildServices();
        var window = services.GetRequiredService<MainWindow>();
        var store = services.GetRequiredService<InstanceStore>();
        store.Create("Other", "1.20.1", null);
        var key = store.Create("Survival", "1.20.1", "fabric", source);
        services.GetRequiredService<NavigationService>().Navigate("InstancePage", new InstancePageTarget(key, "InstancePropertiesPage"));
        var page = Assert.IsType<InstancePropertiesPage>(Assert.IsType<InstancePage>(window.Frame.Content).Subframe.Content);
        return new Opened(window, store, key, Assert.IsType<InstancePropertiesPageModel>(page.DataContext));
    }

    [AvaloniaFact]
    public async Task Renaming_refuses_a_taken_name_and_thumbnails_are_set_and_removed()
    {
        var page = Open();
        // The lower-case "other" is refused against the existing "Other", so the name check
        // ignores case.
        await page.Confirm<Dialog>(page.Model.RenameCommand.ExecuteAsync(null), d => ((TextBox)d.Content!).Text = "other");
        Assert.Equal("Survival", page.Store[page.Key].Name);
        // Surrounding spaces are trimmed before the name is kept, as the following checks show.
        await page.Confirm<Dialog>(page.Model.RenameCommand.ExecuteAsync(null), d => ((TextBox)d.Content!).Text = " Hardcore ");
        Assert.Equal("Hardcore", page.Model.DisplayName);
        Assert.Equal("Hardcore", new InstanceStore()[page.Key].Name);

        var image = Path.Combine(Directory.CreateTempSubdirectory().FullName, "cover.png");
        // A 4×4 bitmap saved to a temporary folder is the picked image.
        new WriteableBitmap(new PixelSize(4, 4), new Vector(96, 96)).Save(image);
        await page.Confirm<FilePickerDialog>(page.Model.SelectThumbnailCommand.ExecuteAsync(null), d => d.Path = image);
        // The picked image is copied into the instance folder as thumbnail.png, and BasicOf
        // reports that copy.
        var kept = Path.Combine(InstanceStore.FolderOf(page.Key), "thumbnail.png");
        Assert.True(File.Exists(kept));
        Assert.Equal(kept, new InstanceStore().BasicOf(page.Key).Thumbnail);
        Assert.NotNull(page.Model.Thumbnail);

        // Removing the thumbnail deletes the copied file, clears the profile field and clears the
        // model's image.
        page.Model.RemoveThumbnailCommand.Execute(null);
        Assert.False(File.Exists(kept));
        Assert.Null(new InstanceStore()[page.Key].Thumbnail);
        Assert.Null(page.Model.Thumbnail);
    }

    [AvaloniaFact]
    public void Overrides_are_kept_in_the_profile_and_the_launcher_applies_them()
    {
        var page = Open();
        // Each setter writes the profile immediately; no save call follows.
        page.Model.JavaMaxMemoryOverride = 4096;
        page.Model.JavaAdditionalArgumentsOverride = "-XX:+UseG1GC";
        page.Model.CommandWrapperOverride = "nice -n 5";
        page.Model.JavaHomeOverride = "/opt/jdk-21";
        page.Model.WindowWidthOverride = "1280";
        // "wide" is not a number, so WindowHeight is stored as null.
        page.Model.WindowHeightOverride = "wide";
        // A whitespace-only value is stored as null.
        page.Model.QuickConnectOverride = "  ";

        var profile = new InstanceStore()[page.Key];
        var o = profile.Overrides;
        Assert.Equal((4096, "-XX:+UseG1GC", "nice -n 5", "/opt/jdk-21", 1280), (o.JavaMaxMemory, o.JavaAdditionalArguments, o.CommandWrapper, o.JavaHome, o.WindowWidth));
        Assert.Null(o.WindowHeight);
        Assert.Null(o.QuickConnect);

        // Built from the saved profile, the build folder, a minimal account and a default
        // configuration.
        var info = InstanceLauncher.StartInfoOf(profile, InstanceStore.BuildFolderOf(page.Key), new AccountModel { UserName = "Steve", Uuid = "0" }, new ConfigurationService.Configuration());
        // The wrapper is split on spaces. Its first word becomes the executable, and its remaining
        // words lead the argument list.
        Assert.Equal("nice", info.FileName);
        Assert.Equal(["-n", "5"], info.ArgumentList.Take(2));
        // The memory override becomes -Xmx with the value in megabytes: 4096 gives -Xmx4096M.
        Assert.Contains("-Xmx4096M", info.ArgumentList);
        Assert.Equal("/opt/jdk-21", info.Environment["JAVA_HOME"]);
        // With the height override rejected, --height takes a value that does not come from the
        // override.
        Assert.Equal("480", info.ArgumentList[info.ArgumentList.IndexOf("--height") + 1]);

        // Clearing the wrapper makes the launcher start the game directly again.
        page.Model.CommandWrapperOverride = "";
        var plain = InstanceLauncher.StartInfoOf(new InstanceStore()[page.Key], InstanceStore.BuildFolderOf(page.Key), new AccountModel { UserName = "Steve", Uuid = "0" }, new ConfigurationService.Configuration());
        Assert.NotEqual("nice", plain.FileName);
    }

    [AvaloniaFact]
    public async Task The_java_home_is_picked_from_the_runtimes_found_here()
    {
        var root = Directory.CreateTempSubdirectory().FullName;
        var jdk = Path.Combine(root, "jdk-21");
        Directory.CreateDirectory(Path.Combine(jdk, "bin"));
        // A runtime is recognised here by bin/java (java.exe on Windows) together with a release
        // file that supplies the implementor and version.
        File.WriteAllText(Path.Combine(jdk, "bin", OperatingSystem.IsWindows() ? "java.exe" : "java"), "");
        File.WriteAllText(Path.Combine(jdk, "release"), "IMPLEMENTOR=\"Eclipse Adoptium\"\nJAVA_VERSION=\"21.0.2\"\n");
        // A folder with a bin directory but no executable or release file must not be reported.
        Directory.CreateDirectory(Path.Combine(root, "not-a-runtime", "bin"));

        // A search root that does not exist is skipped without an error.
        var found = RuntimePickerDialogModel.Find([root, Path.Combine(root, "missing")]);
        var only = Assert.Single(found);
        Assert.Equal((jdk, "Eclipse Adoptium", "21.0.2", 1), (only.Home, only.Name, only.Version, only.SelectedIndex));
        // HomeOf maps the executable path back to the runtime's home folder.
        Assert.Equal(jdk, RuntimePickerDialogModel.HomeOf(only.Executable));

        // JAVA_HOME is pointed at the fake runtime so that detection finds it, and the finally
        // block restores the old value.
        var previous = Environment.GetEnvironmentVariable("JAVA_HOME");
        Environment.SetEnvironmentVariable("JAVA_HOME", jdk);
        try
        {
            var page = Open();
            var detecting = page.Model.DetectJavaHomeCommand.ExecuteAsync(null);
            var dialog = page.Window.Overlay.Children.OfType<Panel>().Last().Children.OfType<RuntimePickerDialog>().Single();
            var model = Assert.IsType<RuntimePickerDialogModel>(dialog.DataContext);
            while (model.Candidates is null) await Task.Delay(10);
            // Pressing the primary button before a result is chosen does not complete detection.
            dialog.PrimaryCommand.Execute(null);
            Assert.False(detecting.IsCompleted);
            // The same dialog is then given the matching candidate and confirmed, which saves its
            // home as the override.
            await page.Confirm<RuntimePickerDialog>(detecting, d => d.Result = model.Candidates.First(c => c.Home == jdk));
            Assert.Equal(jdk, new InstanceStore()[page.Key].Overrides.JavaHome);
        }
        finally
        {
            Environment.SetEnvironmentVariable("JAVA_HOME", previous);
        }
    }

    [AvaloniaFact]
    public async Task Unlock_frees_the_packages_and_reset_integrity_check_and_delete_act_on_the_instance()
    {
        // The instance is created with a source so that Unlock has something to clear.
        var page = Open(new InstanceSource("local", "pack", "v1"));
        page.Store[page.Key].Packages.Add(new InstancePackage { Label = "local", ProjectId = "mod", Source = "Pack" });
        Assert.NotNull(page.Model.Basic.Source);
        // Unlock clears the instance's source and every package's Source, and saves both.
        page.Model.UnlockCommand.Execute(null);
        Assert.Null(page.Model.Basic.Source);
        Assert.Null(new InstanceStore()[page.Key].Source);
        Assert.Null(Assert.Single(new InstanceStore()[page.Key].Packages).Source);
        page.Store[page.Key].Packages.Clear();

        var save = Path.Combine(InstanceStore.BuildFolderOf(page.Key), "saves", "world", "level.dat");
        Directory.CreateDirectory(Path.GetDirectoryName(save)!);
        File.WriteAllText(save, "x");
        // Confirming reset removes the build contents but keeps the build folder itself.
        await page.Confirm<Dialog>(page.Model.ResetCommand.ExecuteAsync(null), _ => { });
        Assert.False(File.Exists(save));
        Assert.True(Directory.Exists(InstanceStore.BuildFolderOf(page.Key)));

        // A file placed in the import folder is copied into the build folder by the integrity
        // check.
        Directory.CreateDirectory(InstanceStore.ImportFolderOf(page.Key));
        File.WriteAllText(Path.Combine(InstanceStore.ImportFolderOf(page.Key), "options.txt"), "fov:90");
        await page.Model.CheckIntegrityCommand.ExecuteAsync(null);
        Assert.Equal("fov:90", File.ReadAllText(Path.Combine(InstanceStore.BuildFolderOf(page.Key), "options.txt")));

        var deleting = page.Model.DeleteCommand.ExecuteAsync(null);
        // The secondary command cancels the deletion, so the instance remains.
        page.Window.Overlay.Children.OfType<Panel>().Last().Children.OfType<Dialog>().Single().SecondaryCommand.Execute(null);
        await deleting;
        Assert.True(page.Store.Contains(page.Key));
        // A confirmed delete removes the instance from the store, deletes its folder and navigates
        // back to the instances list.
        await page.Confirm<Dialog>(page.Model.DeleteCommand.ExecuteAsync(null), _ => { });
        Assert.False(page.Store.Contains(page.Key));
        Assert.False(Directory.Exists(InstanceStore.FolderOf(page.Key)));
        Assert.IsType<InstancesPage>(page.Window.Frame.Content);
    }
}
