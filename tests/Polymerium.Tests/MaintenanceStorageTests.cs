/*
 * Tests the maintenance storage page model, which measures the cache and instance folders under
 * the data folder and purges them after a confirmation dialog. Files of exact byte sizes are
 * written before the page opens. Open then polls until the model has finished measuring, and
 * Answer presses a button on the last dialog before awaiting the command that opened it.
 */
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using Avalonia.Controls;
using Avalonia.Headless.XUnit;
using Huskui.Avalonia.Controls;
using Microsoft.Extensions.DependencyInjection;
using Polymerium.Avalonia;
using Polymerium.Avalonia.Converters;
using Polymerium.Avalonia.PageModels;
using Polymerium.Avalonia.Pages;
using Polymerium.Avalonia.Services;
using Xunit;

namespace Polymerium.Tests;

/// <summary>MaintenanceStoragePage's model as the window joins it, each test in a data folder of its own.</summary>
public sealed class MaintenanceStorageTests : FreshDataFolderTests
{
    private static void Write(string relative, int bytes)
    {
        var path = Path.Combine(Program.DataFolder, relative);
        Directory.CreateDirectory(Path.GetDirectoryName(path)!);
        // A zero-filled array of the requested length gives a file of exactly that many bytes.
        File.WriteAllBytes(path, new byte[bytes]);
    }

    private static async Task<(IServiceProvider Services, MainWindow Window, MaintenanceStoragePageModel Model)> Open(int instances)
    {
        var services = App.BuildServices();
        var window = services.GetRequiredService<MainWindow>();
        services.GetRequiredService<NavigationService>().Navigate("MaintenanceStoragePage");
        var model = Assert.IsType<MaintenanceStoragePageModel>(Assert.IsType<MaintenanceStoragePage>(window.Frame.Content).DataContext);
        // Polls up to 200 times at 20 ms, about 4 seconds, until a total is known and the instance
        // list has the expected count. After that it returns anyway and the assertions decide.
        for (var i = 0; i < 200 && (model.TotalSize == 0 || model.Instances.Count != instances); i++)
            await Task.Delay(20, TestContext.Current.CancellationToken);
        return (services, window, model);
    }

    private static async Task Answer(MainWindow window, Task pending, bool confirm)
    {
        var dialog = window.Overlay.Children.OfType<Panel>().Last().Children.OfType<Dialog>().Single();
        (confirm ? dialog.PrimaryCommand : dialog.SecondaryCommand).Execute(null);
        await pending;
    }

    [AvaloniaFact]
    public async Task The_cache_and_each_instance_are_measured_from_the_files_on_disk()
    {
        var store = new InstanceStore();
        var big = store.Create("Big", "1.20.1", null);
        store.Create("Small", "1.20.1", null);
        Write($"instances/{big}/build/mods/a.jar", 4000);
        Write("cache/packages/quarry/a/1/a.jar", 1000);
        Write("cache/packages/quarry/b/1/b.jar", 500);
        Write("cache/libraries/l.jar", 300);
        Write("cache/assets/objects/ab", 200);
        Write("cache/runtimes/java/bin/java", 100);
        Write("cache/other", 50);
        Write("records.json", 7);

        var (_, _, model) = await Open(2);

        // Packages: 1000 + 500 = 1500 bytes across 2 package folders. Libraries 300, assets 200
        // and runtimes 100. The cache total of 2150 also counts cache/other at 50. records.json
        // lies outside the cache, so only TotalSize includes it.
        Assert.Equal((1500UL, 2, 300UL, 200UL, 100UL, 2150UL),
            (model.PackagesSize, model.PackagesCount, model.LibrariesSize, model.AssetsSize, model.RuntimesSize, model.CacheSize));
        Assert.Equal(["Big", "Small"], model.Instances.Select(x => x.Name));
        // Big is larger than its 4000-byte jar because its folder also holds the files written
        // when it was created.
        Assert.True(model.Instances[0].Size > 4000);
        Assert.Equal(model.InstancesSize, (ulong)model.Instances.Sum(x => (long)x.Size));
        // TotalSize equals the length of every file under the data folder.
        Assert.Equal((ulong)Directory.EnumerateFiles(Program.DataFolder, "*", SearchOption.AllDirectories).Sum(x => new FileInfo(x).Length),
            model.TotalSize);
        // 5 << 29 bytes is 5 × 2^29 = 2.5 × 2^30, so the converter gives 2.5 GiB.
        Assert.Equal(2.5, InternalConverters.UnsignedLongToGiBDoubleConverter.Convert(5UL << 29, typeof(double), null, CultureInfo.InvariantCulture));
    }

    [AvaloniaFact]
    public async Task Purging_the_cache_asks_first_then_deletes_it_and_measures_again()
    {
        Write("cache/packages/quarry/a/1/a.jar", 1000);
        Write("cache/libraries/l.jar", 300);
        var (_, window, model) = await Open(0);

        // Declining leaves the cache untouched at 1000 + 300 = 1300 bytes.
        await Answer(window, model.PurgeCacheCommand.ExecuteAsync(null), false);
        Assert.Equal(1300UL, model.CacheSize);

        var before = model.TotalSize;
        await Answer(window, model.PurgeCacheCommand.ExecuteAsync(null), true);
        Assert.False(Directory.Exists(MaintenanceStoragePageModel.CacheFolder));
        // Confirming removes the cache folder, and TotalSize drops by exactly the 1300 cache
        // bytes.
        Assert.Equal((0UL, 0, 0UL, before - 1300), (model.CacheSize, model.PackagesCount, model.LibrariesSize, model.TotalSize));
    }

    [AvaloniaFact]
    public async Task Purging_an_instance_asks_first_is_refused_while_it_runs_and_deletes_it()
    {
        var key = new InstanceStore().Create("Alpha", "1.20.1", null);
        var (services, window, model) = await Open(1);
        var store = services.GetRequiredService<InstanceStore>();
        var instance = model.Instances.Single();

        await Answer(window, model.PurgeInstanceCommand.ExecuteAsync(instance), false);
        Assert.True(store.Contains(key));

        services.GetRequiredService<AccountStore>().Add("Steve");
        // Play starts through InstanceActions, and the test polls the launcher until the instance
        // is Running or play ends.
        var playing = services.GetRequiredService<InstanceActions>().PlayAsync(key);
        var launcher = services.GetRequiredService<InstanceLauncher>();
        while (launcher.StateOf(key) != TridentCore.Abstractions.InstanceState.Running && !playing.IsCompleted)
            await Task.Delay(50, TestContext.Current.CancellationToken);
        // While the game runs, the purge is refused with the inoperable notice and no dialog, so
        // the command is awaited directly instead of through Answer.
        await model.PurgeInstanceCommand.ExecuteAsync(instance);
        Assert.Contains(services.GetRequiredService<NotificationService>().Notifications,
            x => x.Description == LanguageManager.Instance.InstancePropertiesPage_InoperableLabelText.Current());
        await playing;

        // Once play has ended, a confirmed purge removes the store entry and the instance folder,
        // and clears the list and its size.
        await Answer(window, model.PurgeInstanceCommand.ExecuteAsync(instance), true);
        Assert.False(store.Contains(key));
        Assert.False(Directory.Exists(InstanceStore.FolderOf(key)));
        Assert.Empty(model.Instances);
        Assert.Equal(0UL, model.InstancesSize);
    }
}
