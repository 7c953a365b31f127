/*
 * Tests the instance page's files and storage subpages against real files laid out in a fresh data
 * folder for each test. Open builds a sample instance on disk: a mod archive with metadata and an
 * icon, a disabled mod, a screenshot and servers.dat. It then navigates to the requested subpage
 * and returns that subpage. Answer completes commands that wait on a confirmation or picker dialog
 * by acting on the newest overlay dialog. WriteLevel writes a small gzip NBT level.dat for the
 * world details test. Byte sizes of the sample files are reused by the storage test's totals.
 */
using System;
using System.Buffers.Binary;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Text;
using System.Threading.Tasks;
using Avalonia;
using Avalonia.Controls;
using Avalonia.Controls.Documents;
using Avalonia.Headless.XUnit;
using Avalonia.Media;
using Avalonia.Media.Imaging;
using Avalonia.VisualTree;
using Huskui.Avalonia.Controls;
using Microsoft.Extensions.DependencyInjection;
using Polymerium.Avalonia;
using Polymerium.Avalonia.Controls;
using Polymerium.Avalonia.Controls.ViewModelCentric;
using Polymerium.Avalonia.Dialogs;
using Polymerium.Avalonia.PageModels;
using Polymerium.Avalonia.Pages;
using Polymerium.Avalonia.Services;
using Xunit;

namespace Polymerium.Tests;

/// <summary>InstanceFilesPage's and InstanceStoragePage's models as the instance page opens them, each test in a data folder of its own.</summary>
public sealed class InstanceFilesTests : FreshDataFolderTests
{
    /// <summary>
    /// Paths inside the instance's build folder, where the pages find game files.
    /// </summary>
    private static string Build(string key, string path) => Path.Combine(InstanceStore.BuildFolderOf(key), path);

    private static void Write(string path, byte[] content)
    {
        // Creates missing parent folders first, since the sample paths are nested.
        Directory.CreateDirectory(Path.GetDirectoryName(path)!);
        File.WriteAllBytes(path, content);
    }

    /// <summary>An instance with a mod that names its dependencies, a disabled mod, a screenshot and servers.dat.</summary>
    private static (MainWindow Window, string Key, T Page) Open<T>(string subpage) where T : Subpage
    {
        var services = App.BuildServices();
        var window = services.GetRequiredService<MainWindow>();
        var key = services.GetRequiredService<InstanceStore>().Create("Survival", "1.20.1", "fabric");
        Directory.CreateDirectory(Build(key, "mods"));
        // The sample mod is a zip holding a metadata entry that names two dependencies and a 4×4
        // icon, which the page reads as the preview.
        using (var zip = ZipFile.Open(Build(key, "mods/sodium.jar"), ZipArchiveMode.Create))
        {
            using (var writer = new StreamWriter(zip.CreateEntry("fabric.mod.json").Open()))
                writer.Write("""{ "id": "sodium", "description": "§aFast rendering", "icon": "icon.png", "depends": { "minecraft": "*", "fabric-api": "*" } }""");
            using var icon = zip.CreateEntry("icon.png").Open();
            new WriteableBitmap(new PixelSize(4, 4), new Vector(96, 96)).Save(icon);
        }
        // Three bytes; the .disabled suffix marks this mod as off.
        Write(Build(key, "mods/old.jar.disabled"), [1, 2, 3]);
        Directory.CreateDirectory(Build(key, "screenshots"));
        new WriteableBitmap(new PixelSize(4, 4), new Vector(96, 96)).Save(Build(key, "screenshots/shot.png"));
        // Ten bytes, which the storage test counts under the server kind.
        Write(Build(key, "servers.dat"), new byte[10]);
        services.GetRequiredService<NavigationService>().Navigate("InstancePage", new InstancePageTarget(key, subpage));
        // Showing the window lets the subpage's templates and bindings apply.
        window.Show();
        // The chosen subpage is read from the instance page's subframe.
        return (window, key, Assert.IsType<T>(Assert.IsType<InstancePage>(window.Frame.Content).Subframe.Content));
    }

    private static async Task Answer(MainWindow window, Task pending, bool confirm, Action<Dialog>? fill = null)
    {
        // The last dialog on the top overlay panel is the one the pending command just opened.
        var dialog = window.Overlay.Children.OfType<Panel>().Last().Children.OfType<Dialog>().Last();
        // Fields are filled before answering so the command sees them; awaiting afterwards lets
        // the command finish its work.
        fill?.Invoke(dialog);
        (confirm ? dialog.PrimaryCommand : dialog.SecondaryCommand).Execute(null);
        await pending;
    }

    [AvaloniaFact]
    public void Files_are_listed_by_kind_with_what_their_archives_tell()
    {
        var (window, key, page) = Open<InstanceFilesPage>("InstanceFilesPage");
        var model = Assert.IsType<InstanceFilesPageModel>(page.DataContext);
        Assert.Equal(Build(key, "mods"), model.CurrentFolder.Fullname);
        // Both mods are listed in name order, the disabled one included.
        Assert.Equal(["old.jar.disabled", "sodium.jar"], model.TreeNodes.Select(x => x.Filename));
        var sodium = model.TreeNodes[1];
        Assert.True(sodium.IsEnabled);
        Assert.False(model.TreeNodes[0].IsEnabled);
        Assert.Equal("§aFast rendering", sodium.Description);
        // Dependencies are sorted by name and joined with commas.
        Assert.Equal("fabric-api, minecraft", sodium.SortedDependencies);
        Assert.NotNull(sodium.PreviewImage);
        window.UpdateLayout();
        // The row template draws each file, its description without the game's formatting codes.
        Assert.Contains(page.GetVisualDescendants().OfType<MinecraftTextBlock>(), x => x.GetValue(TextBlock.TextProperty) == "Fast rendering");
        // Each row's context menu offers what can be done with that file: a disabled mod can be enabled, not disabled.
        var row = page.GetVisualDescendants().OfType<ContentControl>().First(x => x.ContextMenu is DynamicContextMenu);
        row.ContextMenu!.Open(row);
        Assert.Equal(["Open location", "Open", "Enabled", "Delete"], row.ContextMenu.Items.OfType<MenuItem>().Select(x => x.Header));
        // Closing the menu keeps it from lingering into the later checks.
        row.ContextMenu.Close();

        // Each category change reloads TreeNodes from that category's path, which can be a folder
        // or a single file.
        model.SelectedCategory = InstanceFilesPageModel.Categories.Single(x => x.Path == "screenshots");
        Assert.NotNull(Assert.Single(model.TreeNodes).PreviewImage);
        model.SelectedCategory = InstanceFilesPageModel.Categories.Single(x => x.Path == "servers.dat");
        Assert.Equal("servers.dat", Assert.Single(model.TreeNodes).Filename);
        model.SelectedCategory = InstanceFilesPageModel.Categories.Single(x => x.Path == "logs");
        // No logs folder exists, so the list is empty rather than failing.
        Assert.Empty(model.TreeNodes);
    }

    /// <summary>A gzip-compressed level.dat: the root compound holding Data, with a list the page skips.</summary>
    private static void WriteLevel(string path, long lastPlayed)
    {
        // Tags are written straight into a gzip stream, and disposing it writes the gzip trailer.
        using var gzip = new GZipStream(File.Create(path), CompressionLevel.Fastest);
        // A named tag is one type byte followed by its name.
        void Tag(byte type, string name) { gzip.WriteByte(type); Text(name); }
        // A string is a 16-bit byte count followed by UTF-8 bytes, so the length counts bytes, not
        // characters.
        void Text(string value) { Short((short)Encoding.UTF8.GetByteCount(value)); gzip.Write(Encoding.UTF8.GetBytes(value)); }
        // Reversing the value before BitConverter gives big-endian bytes on a little-endian host,
        // which is the order NBT uses.
        void Short(short value) => gzip.Write(BitConverter.GetBytes(BinaryPrimitives.ReverseEndianness(value)));
        void Int(int value) => gzip.Write(BitConverter.GetBytes(BinaryPrimitives.ReverseEndianness(value)));
        void Long(long value) => gzip.Write(BitConverter.GetBytes(BinaryPrimitives.ReverseEndianness(value)));
        // Type 10 opens a compound; the root's name is empty.
        Tag(10, "");
        Tag(10, "Data");
        // A list whose elements are type 8 strings, holding one element.
        Tag(9, "ServerBrands"); gzip.WriteByte(8); Int(1); Text("fabric");
        Tag(8, "LevelName"); Text("Island");
        Tag(1, "hardcore"); gzip.WriteByte(1);
        Tag(4, "LastPlayed"); Long(lastPlayed);
        Tag(4, "Time"); Long(30000);
        Tag(4, "DayTime"); Long(50000);
        Tag(3, "GameType"); Int(1);
        // The Version compound holds one string and closes with an end tag, 0.
        Tag(10, "Version"); Tag(8, "Name"); Text("1.20.1"); gzip.WriteByte(0);
        // These two end tags close Data and then the root.
        gzip.WriteByte(0);
        gzip.WriteByte(0);
    }

    [AvaloniaFact]
    public void A_picked_world_shows_what_its_files_tell()
    {
        // The account exists before the page opens, and its id names the player files below, so
        // the player is shown under that account's name.
        var uuid = new AccountStore().Add("Steve").Uuid;
        var (window, key, page) = Open<InstanceFilesPage>("InstanceFilesPage");
        var model = (InstanceFilesPageModel)page.DataContext!;
        var world = Build(key, "saves/island");
        Directory.CreateDirectory(world);
        // The world was last played two days ago, to match the relative text expected below.
        WriteLevel(Path.Combine(world, "level.dat"), DateTimeOffset.Now.AddDays(-2).ToUnixTimeMilliseconds());
        new WriteableBitmap(new PixelSize(4, 4), new Vector(96, 96)).Save(Path.Combine(world, "icon.png"));
        Write(Path.Combine(world, "datapacks/tweaks/pack.mcmeta"), Encoding.UTF8.GetBytes("""{ "pack": { "description": "More tweaks" } }"""));
        // Player files are named by the account's id, and this one may be empty.
        Write(Path.Combine(world, $"playerdata/{uuid}.dat"), []);
        Write(Path.Combine(world, $"stats/{uuid}.json"),
            Encoding.UTF8.GetBytes("""{ "stats": { "minecraft:custom": { "minecraft:jump": 12, "minecraft:deaths": 3 } } }"""));
        model.SelectedCategory = InstanceFilesPageModel.Categories.Single(x => x.Path == "saves");
        window.UpdateLayout();

        // Selecting the world in the honeycomb loads its details.
        page.GetVisualDescendants().OfType<CentricHoneycomb>().Single().SelectedItem = model.TreeNodes.Single();
        window.UpdateLayout();
        // Blocks built from inline runs have those runs joined, so text split across several runs
        // still matches.
        var texts = page.GetVisualDescendants().OfType<TextBlock>().Where(x => x.IsEffectivelyVisible)
                        .Select(x => x.Inlines is { Count: > 0 } inlines ? string.Concat(inlines.OfType<Run>().Select(r => r.Text)) : x.Text)
                        .ToList();
        // Except leaves only the expected strings that are missing from the visible texts.
        // Hardcore comes from the hardcore byte 1 and Creative from GameType 1.
        Assert.Empty(new[] { "Island", "1.20.1", "Creative", "Hardcore", "Last Played: 2 days ago", "30000 ticks", "2", "2000", "island", "tweaks",
                             "More tweaks", "Steve", "minecraft:jump minecraft:custom", "12", "minecraft:deaths minecraft:custom", "3" }.Except(texts));
        // The thumbnail's brush takes icon.png through the border's DataContext.
        Assert.Contains(page.GetVisualDescendants().OfType<Border>(), x => x is { Width: 82, Background: ImageBrush { Source: not null } });

        // A statistics file with a count that is no number leaves that player out, like any unreadable file.
        Write(Path.Combine(world, $"stats/{uuid}.json"), Encoding.UTF8.GetBytes("""{ "stats": { "minecraft:custom": { "minecraft:play_time": "lots" } } }"""));
        model.RefreshCommand.Execute(null);
        window.UpdateLayout();
        // The refresh rebuilds the list, so the world is selected again before its players are
        // read.
        page.GetVisualDescendants().OfType<CentricHoneycomb>().Single().SelectedItem = model.TreeNodes.Single();
        Assert.Empty(model.Players);
    }

    [AvaloniaFact]
    public async Task Mods_are_toggled_by_their_suffix_and_deleted_only_when_confirmed()
    {
        var (window, key, page) = Open<InstanceFilesPage>("InstanceFilesPage");
        var model = (InstanceFilesPageModel)page.DataContext!;
        model.ToggleCommand.Execute(model.TreeNodes.Single(x => x.Filename == "sodium.jar"));
        Assert.True(File.Exists(Build(key, "mods/sodium.jar.disabled")));
        // After this toggle both mods carry the suffix, so none is enabled.
        Assert.All(model.TreeNodes, x => Assert.False(x.IsEnabled));
        model.ToggleCommand.Execute(model.TreeNodes.Single(x => x.Filename == "old.jar.disabled"));
        Assert.True(File.Exists(Build(key, "mods/old.jar")));

        var old = model.TreeNodes.Single(x => x.Filename == "old.jar");
        // Declining the confirmation leaves the file in place.
        await Answer(window, model.DeleteCommand.ExecuteAsync(old), false);
        Assert.True(File.Exists(old.FullPath));
        // Confirming deletes the file and drops its row.
        await Answer(window, model.DeleteCommand.ExecuteAsync(old), true);
        Assert.False(File.Exists(old.FullPath));
        Assert.Single(model.TreeNodes);

        // A file the modpack brings along differently is marked: the next deploy puts the pack's copy back.
        Write(Path.Combine(InstanceStore.ImportFolderOf(key), "servers.dat"), new byte[3]);
        model.SelectedCategory = InstanceFilesPageModel.Categories.Single(x => x.Path == "servers.dat");
        Assert.True(model.TreeNodes.Single().IsBlackListed);
        // A marked file can be neither deleted nor toggled.
        Assert.False(model.DeleteCommand.CanExecute(model.TreeNodes.Single()));
        Assert.False(model.ToggleCommand.CanExecute(model.TreeNodes.Single()));
    }

    [AvaloniaFact]
    public async Task Imported_files_are_copied_into_the_shown_folder()
    {
        var (window, key, page) = Open<InstanceFilesPage>("InstanceFilesPage");
        var model = (InstanceFilesPageModel)page.DataContext!;
        model.SelectedCategory = InstanceFilesPageModel.Categories.Single(x => x.Path == "shaderpacks");
        // The source sits outside the instance, in a fresh temporary folder.
        var pack = Path.Combine(Directory.CreateTempSubdirectory().FullName, "bsl.zip");
        Write(pack, [1, 2]);
        // The file picker dialog is given the source path before it is confirmed.
        await Answer(window, model.ImportCommand.ExecuteAsync(null), true, d => ((FilePickerDialog)d).Path = pack);
        Assert.True(File.Exists(Build(key, "shaderpacks/bsl.zip")));
        // The shown folder's list refreshes after the import.
        Assert.Equal("bsl.zip", Assert.Single(model.TreeNodes).Filename);
    }

    [AvaloniaFact]
    public async Task Storage_is_measured_by_folder_and_by_kind()
    {
        var (_, key, page) = Open<InstanceStoragePage>("InstanceStoragePage");
        var model = Assert.IsType<InstanceStoragePageModel>(page.DataContext);
        // 100 bytes in the import folder, outside the build folder.
        Write(Path.Combine(InstanceStore.ImportFolderOf(key), "mods/a.jar"), new byte[100]);
        // Refreshing measures again, now that the import file exists.
        await model.RefreshCommand.ExecuteAsync(null);
        // The mods folder holds the sample jar plus the 3-byte disabled mod.
        var mods = new FileInfo(Build(key, "mods/sodium.jar")).Length + 3;
        var shot = new FileInfo(Build(key, "screenshots/shot.png")).Length;
        var profile = new FileInfo(Path.Combine(InstanceStore.FolderOf(key), "profile.json")).Length;
        // The total adds the build folder (mods, the screenshot and the 10-byte servers.dat), the
        // 100-byte import folder and the instance's profile.json.
        Assert.Equal(mods + shot + 10 + 100 + profile, model.Total.Bytes);
        // Folders come in that order: build folder, import folder, then the profile file.
        Assert.Equal([mods + shot + 10, 100, profile], model.Folders.Select(x => x.Bytes));
        Assert.Equal(mods, model.Breakdown[0].Bytes);
        // The 10 bytes of servers.dat fall under the server kind for the build folder.
        Assert.Equal(10, model.Breakdown.Single(x => x.Folder == InstanceStore.BuildFolderOf(key) && x.Title == LanguageManager.Keys.AssetKind_Server).Bytes);
        // The last breakdown entry is a kind with nothing in it.
        Assert.Equal(0, model.Breakdown[^1].Bytes);
    }
}
