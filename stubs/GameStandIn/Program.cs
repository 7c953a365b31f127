// Stands in for the game's Java process: prints the arguments the launcher built, stays up a few seconds and exits.
using System;
using System.Threading;

Console.WriteLine($"Game started with {args.Length} arguments:");
foreach (var argument in args) Console.WriteLine(argument);
Thread.Sleep(TimeSpan.FromSeconds(5));
Console.WriteLine("Game stopped");
