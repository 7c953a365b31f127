// Stands in for the remote repositories, the news feed and the release feed: starts the server on the port given.
using System;
using System.Runtime.InteropServices;
using System.Threading;
using System.Threading.Tasks;

namespace RepositoryServer;

internal static class Program
{
    /// <summary>Arguments: the port, then optionally the data folder (by default the one copied beside the program).</summary>
    public static async Task<int> Main(string[] args)
    {
        if (args.Length is < 1 or > 2 || !int.TryParse(args[0], out var port) || port is < 1 or > 65535)
        {
            Console.Error.WriteLine("usage: RepositoryServer PORT [DATA_FOLDER]");
            return 2;
        }

        using var stop = new CancellationTokenSource();
        using var interrupt = PosixSignalRegistration.Create(PosixSignal.SIGINT, Stop);
        using var terminate = PosixSignalRegistration.Create(PosixSignal.SIGTERM, Stop);

        await using var server = Server.Start(port, args.Length > 1 ? args[1] : Server.DefaultDataFolder);
        Console.WriteLine($"Serving {server.DataFolder} at {server.BaseAddress}");
        try
        {
            await Task.Delay(Timeout.Infinite, stop.Token);
        }
        catch (OperationCanceledException)
        {
        }

        return 0;

        void Stop(PosixSignalContext context)
        {
            context.Cancel = true;
            stop.Cancel();
        }
    }
}
