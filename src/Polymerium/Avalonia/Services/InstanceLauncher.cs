/*
 * Runs an instance's deployment and play under a per-key state held in a concurrent dictionary.
 * Enter claims the key as Deploying or throws when it is already taken. Send moves the key to
 * Running once the process has started, and Leave, called in a finally block, removes the key so
 * that it reads as Idle again. PlaceAsync rebuilds the build folder from the profile's enabled
 * packages and the rules that route them, deletes the files it placed last time but not this time,
 * and copies the import folder over the result. PlayAsync then starts the process, logs both of
 * its output streams, waits for it to exit and appends the session to the shared records file
 * under a static lock.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Text.Json;
using System.Threading;
using System.Threading.Tasks;
using CommunityToolkit.Mvvm.Messaging;
using Polymerium.Avalonia.Models;
using TridentCore.Abstractions;
using TridentCore.Abstractions.Repositories.Resources;

namespace Polymerium.Avalonia.Services;

/// <summary>
/// Deploys instances (each enabled package's file fetched into the cache and placed in the build
/// folder, then the modpack's overrides over it) and plays them: starts the game in place of its
/// Java process, follows it to its end and writes the session to records.json. The game is the
/// stand-in program built beside this one, or the program <see cref="GameVariable" /> names.
/// Every change of an instance's state is sent as an <see cref="InstanceStateChangedMessage" />.
/// </summary>
public class InstanceLauncher(InstanceStore store, RepositoryClient client, ConfigurationService configuration)
{
    /// <summary>Names the game's program (an executable, or a .dll the dotnet host runs).</summary>
    public const string GameVariable = "GAME_STANDIN_PATH";

    /// <summary>
    /// Memory is in megabytes, because StartInfoOf appends M to the value it puts in -Xmx.
    /// </summary>
    public const int DefaultMaxMemory = 2048;
    public const int DefaultWindowWidth = 854;
    public const int DefaultWindowHeight = 480;

    /// <summary>
    /// Indented output keeps records.json readable by hand. The deployment manifest is written
    /// without these options.
    /// </summary>
    private static readonly JsonSerializerOptions Options = new() { WriteIndented = true };
    /// <summary>
    /// Static, so every launcher in the process shares one lock around the read-modify-write of
    /// records.json.
    /// </summary>
    private static readonly Lock RecordsLock = new();
    /// <summary>
    /// Holds busy keys only, compared without case, so keys that differ only in case share one
    /// state. A missing key means Idle.
    /// </summary>
    private readonly ConcurrentDictionary<string, InstanceState> _states = new(StringComparer.OrdinalIgnoreCase);

    public static string RecordsPath => Path.Combine(Program.DataFolder, "records.json");

    /// <summary>
    /// A non-empty environment variable wins. Otherwise the .dll beside this program is used, which
    /// StartInfoOf(string) runs through the dotnet host.
    /// </summary>
    public static string GamePath =>
        Environment.GetEnvironmentVariable(GameVariable) is { Length: > 0 } path
            ? path
            : Path.Combine(AppContext.BaseDirectory, "GameStandIn.dll");

    public InstanceState StateOf(string key) => _states.GetValueOrDefault(key, InstanceState.Idle);

    public async Task DeployAsync(string key, CancellationToken token = default)
    {
        // Enter throws before the try when the key is busy, so Leave never runs for a call that
        // did not claim the key.
        Enter(key);
        try
        {
            await PlaceAsync(key, token);
        }
        finally
        {
            Leave(key);
        }
    }

    /// <summary>Deploys, starts the game as the account's player and returns the session once the game has exited.</summary>
    public async Task<PlaySession> PlayAsync(string key, AccountModel account, CancellationToken token = default)
    {
        Enter(key);
        try
        {
            // The state stays Deploying through placement and becomes Running only after the
            // process has started.
            await PlaceAsync(key, token);
            var profile = store[key];
            var build = InstanceStore.BuildFolderOf(key);
            // The logs folder must exist before the writer opens latest.log. Opening it replaces
            // the previous session's log.
            Directory.CreateDirectory(Path.Combine(build, "logs"));
            await using var log = new StreamWriter(Path.Combine(build, "logs", "latest.log")) { AutoFlush = true };
            using var process = new Process { StartInfo = StartInfoOf(profile, build, account, configuration.Value) };
            // Both streams raise these handlers on pool threads, possibly at the same time, so
            // Write locks the shared writer.
            process.OutputDataReceived += (_, e) => Write(log, e.Data);
            process.ErrorDataReceived += (_, e) => Write(log, e.Data);
            process.Start();
            // Asynchronous reading can begin only after Start. Without it the redirected pipes
            // could fill up and stall the game.
            process.BeginOutputReadLine();
            process.BeginErrorReadLine();
            var started = DateTimeOffset.Now;
            profile.LastPlayedAt = started;
            store.Save(key);
            // Running is sent only after the start and the profile save. If the start fails, the
            // state goes from Deploying straight back to Idle through Leave.
            Send(key, InstanceState.Running);

            // CancellationToken.None is passed on purpose: once the game is running, the caller's
            // token no longer ends the wait, so every started session gets recorded.
            await process.WaitForExitAsync(CancellationToken.None);
            var session = new PlaySession(key, account.UserName, started, DateTimeOffset.Now, process.ExitCode);
            // The lock covers the read, the add and the write together, so two sessions that end
            // at the same time are both kept. A file holding JSON null counts as an empty list.
            lock (RecordsLock)
            {
                var sessions = File.Exists(RecordsPath)
                    ? JsonSerializer.Deserialize<List<PlaySession>>(File.ReadAllText(RecordsPath)) ?? []
                    : [];
                sessions.Add(session);
                File.WriteAllText(RecordsPath, JsonSerializer.Serialize(sessions, Options));
            }
            return session;
        }
        finally
        {
            Leave(key);
        }
    }

    /// <summary>
    /// Deploys incrementally against .deployed.json, the list of relative paths placed last time.
    /// Each enabled package is resolved to one version, routed by the first matching rule, fetched
    /// into the cache and copied over any file at the same path. Then the paths no longer placed
    /// are deleted, and the import folder is copied over everything. The manifest is written last,
    /// so a failure partway through leaves the previous manifest in place.
    /// </summary>
    private async Task PlaceAsync(string key, CancellationToken token)
    {
        var profile = store[key];
        var build = InstanceStore.BuildFolderOf(key);
        var manifest = Path.Combine(build, ".deployed.json");
        var previous = File.Exists(manifest) ? JsonSerializer.Deserialize<List<string>>(File.ReadAllText(manifest)) ?? [] : [];
        var placed = new List<string>();
        foreach (var package in profile.Packages.Where(p => p.IsEnabled))
        {
            // A pinned package asks for all versions and takes the one with its id. An unpinned
            // package filters by the instance's game version and loader and takes the first
            // version the repository returns. No match throws RepositoryException.
            var pinned = package.VersionId != null;
            var version = (await client.GetVersionsAsync(package.Label, package.ProjectId, pinned ? null : profile.Version,
                              pinned ? null : profile.Loader, token))
                          .FirstOrDefault(v => !pinned || v.VersionId == package.VersionId)
                          ?? throw new RepositoryException(
                              $"{package.Label}/{package.ProjectId} has no version {package.VersionId ?? $"for {profile.Version} {profile.Loader}"}");
            // The project is fetched only for its kind, which costs one more request per package.
            var kind = (await client.GetProjectAsync(package.Label, package.ProjectId, token)).Kind;
            // Rules are tried in order, and the first one with any matching selector wins. Later
            // rules that also match are ignored.
            var rule = profile.Rules.FirstOrDefault(r => r.Selectors.Any(s => s.Matches(package, kind)));
            // A skipped package is neither downloaded nor added to placed, so its file from an
            // earlier deployment is deleted below.
            if (rule is { Skipping: true }) continue;
            // A rule's destination, trimmed, replaces the folder for the kind. A blank destination
            // counts as none.
            var folder = string.IsNullOrWhiteSpace(rule?.Destination) ? FolderOf(kind) : rule.Destination.Trim();
            var file = await client.DownloadAsync(version, token);
            // Normalizing names the file after the project id with the download's extension. For
            // example, project abc with file abc-1.2.jar becomes abc.jar.
            var relative = Path.Combine(folder,
                rule is { Normalizing: true } ? package.ProjectId + Path.GetExtension(version.FileName) : version.FileName);
            Directory.CreateDirectory(Path.Combine(build, folder));
            // Overwrites the target. When two packages map to the same path, the later one stays
            // and the path appears twice in placed.
            File.Copy(file, Path.Combine(build, relative), true);
            placed.Add(relative);
        }

        // Only files listed last time and not placed this time are removed, so files the user
        // added to the build folder are left alone. Except compares ordinally, so a name whose
        // case changed counts as a different path.
        foreach (var stale in previous.Except(placed).Select(x => Path.Combine(build, x)).Where(File.Exists))
            File.Delete(stale);
        // Import files are copied last, so they override package files at the same path. They
        // never enter the manifest, so removing one from the import folder leaves its copy in the
        // build folder.
        var import = InstanceStore.ImportFolderOf(key);
        if (Directory.Exists(import))
            foreach (var path in Directory.EnumerateFiles(import, "*", SearchOption.AllDirectories))
            {
                var target = Path.Combine(build, Path.GetRelativePath(import, path));
                Directory.CreateDirectory(Path.GetDirectoryName(target)!);
                File.Copy(path, target, true);
            }
        // Ensures the folder exists even when nothing was placed and there is no import folder,
        // because the manifest write needs it.
        Directory.CreateDirectory(build);
        await File.WriteAllTextAsync(manifest, JsonSerializer.Serialize(placed), token);
    }

    /// <summary>
    /// Every kind not listed here goes to mods.
    /// </summary>
    private static string FolderOf(ResourceKind kind) =>
        kind switch
        {
            ResourceKind.ResourcePack => "resourcepacks",
            ResourceKind.ShaderPack => "shaderpacks",
            ResourceKind.DataPack => "datapacks",
            ResourceKind.World => "saves",
            _ => "mods"
        };

    /// <summary>
    /// The game's command line: memory and JVM arguments, then the game's own arguments; behind the
    /// instance's command wrapper when it has one, with its Java home as JAVA_HOME. What the instance
    /// doesn't override comes from the global settings.
    /// </summary>
    internal static ProcessStartInfo StartInfoOf(InstanceProfile profile, string build, AccountModel account,
        ConfigurationService.Configuration settings)
    {
        // Arguments are added in this order: the .dll path when the host runs the program, then
        // -Xmx, the JVM arguments, the game arguments and finally quick connect.
        var info = StartInfoOf(GamePath);
        var overrides = profile.Overrides;
        info.WorkingDirectory = build;
        // PlayAsync logs both streams, and Wrap copies these two flags onto the wrapped command.
        info.RedirectStandardOutput = info.RedirectStandardError = true;
        // The instance's value wins over the global one, here and below. For example, no override
        // and a global 4096 give -Xmx4096M.
        info.ArgumentList.Add($"-Xmx{overrides.JavaMaxMemory ?? settings.JavaMaxMemory}M");
        // Split on spaces with empty entries dropped, so a quoted argument that contains spaces is
        // not kept together.
        foreach (var argument in (overrides.JavaAdditionalArguments ?? settings.JavaAdditionalArguments ?? "").Split(' ', StringSplitOptions.RemoveEmptyEntries))
            info.ArgumentList.Add(argument);
        string[] arguments =
        [
            "--gameDir", Path.GetFullPath(build), "--username", account.UserName, "--uuid", account.Uuid,
            "--version", profile.Version,
            "--width", $"{overrides.WindowWidth ?? settings.WindowWidth}", "--height", $"{overrides.WindowHeight ?? settings.WindowHeight}"
        ];
        foreach (var argument in arguments) info.ArgumentList.Add(argument);
        if (!string.IsNullOrWhiteSpace(overrides.QuickConnect))
        {
            info.ArgumentList.Add("--quickPlayMultiplayer");
            info.ArgumentList.Add(overrides.QuickConnect);
        }
        // The game stand-in is no Java program, so the Java home reaches it as JAVA_HOME.
        var javaHome = overrides.JavaHome ?? settings.JavaHome;
        // A blank Java home sets nothing, which leaves any JAVA_HOME inherited from this process.
        if (!string.IsNullOrWhiteSpace(javaHome)) info.Environment["JAVA_HOME"] = javaHome;
        // The wrapper is applied last, so it receives the whole command, including the host.
        return string.IsNullOrWhiteSpace(overrides.CommandWrapper) ? info : Wrap(info, overrides.CommandWrapper);
    }

    /// <summary>How a program is started: an executable by itself, a .dll through the dotnet host that runs this program.</summary>
    internal static ProcessStartInfo StartInfoOf(string program)
    {
        // The host is looked for three folders above the runtime's own assembly. When it isn't
        // there, the bare name dotnet is left to the PATH search.
        var host = Path.Combine(Path.GetDirectoryName(typeof(object).Assembly.Location)!, "..", "..", "..",
            OperatingSystem.IsWindows() ? "dotnet.exe" : "dotnet");
        // Only the extension decides, compared without case: Game.DLL runs through the host, and
        // anything else is started directly.
        return program.EndsWith(".dll", StringComparison.OrdinalIgnoreCase)
            ? new ProcessStartInfo(File.Exists(host) ? Path.GetFullPath(host) : "dotnet") { ArgumentList = { program } }
            : new ProcessStartInfo(program);
    }

    /// <summary>The same command run through the wrapper: the wrapper's words, then the program and its arguments.</summary>
    private static ProcessStartInfo Wrap(ProcessStartInfo info, string wrapper)
    {
        // The first word is the program that runs. For example, the wrapper "time -v" gives time
        // with the arguments -v, the program and then its arguments.
        var words = wrapper.Split(' ', StringSplitOptions.RemoveEmptyEntries | StringSplitOptions.TrimEntries);
        var wrapped = new ProcessStartInfo(words[0])
        {
            WorkingDirectory = info.WorkingDirectory,
            RedirectStandardOutput = info.RedirectStandardOutput,
            RedirectStandardError = info.RedirectStandardError
        };
        foreach (var word in words.Skip(1).Append(info.FileName).Concat(info.ArgumentList)) wrapped.ArgumentList.Add(word);
        // The environment is copied whole, so JAVA_HOME reaches the wrapper and whatever it
        // starts.
        foreach (var (name, value) in info.Environment) wrapped.Environment[name] = value;
        return wrapped;
    }

    private static void Write(StreamWriter log, string? line)
    {
        // A null line marks the end of a stream and is dropped.
        if (line == null) return;
        lock (log) log.WriteLine(line);
    }

    private void Enter(string key)
    {
        // TryAdd makes claiming atomic: any second call for the same key, in any case, throws
        // until Leave removes the key.
        if (!_states.TryAdd(key, InstanceState.Deploying)) throw new InvalidOperationException($"{key} is busy");
        WeakReferenceMessenger.Default.Send(new InstanceStateChangedMessage(key, InstanceState.Deploying));
    }

    private void Send(string key, InstanceState state)
    {
        _states[key] = state;
        WeakReferenceMessenger.Default.Send(new InstanceStateChangedMessage(key, state));
    }

    private void Leave(string key)
    {
        // Removing the key instead of storing Idle keeps the dictionary limited to busy keys. The
        // message goes out after the removal, so StateOf already answers Idle to anyone receiving
        // it.
        _states.TryRemove(key, out _);
        WeakReferenceMessenger.Default.Send(new InstanceStateChangedMessage(key, InstanceState.Idle));
    }
}

/// <summary>
/// Sent through the default weak-reference messenger on whichever thread changed the state.
/// </summary>
public record InstanceStateChangedMessage(string Key, InstanceState State);
