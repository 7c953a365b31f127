// Stands in for the program's installer: prints the files the release package given would install, installing nothing.
using System;
using System.IO.Compression;

if (args.Length != 1)
{
    Console.Error.WriteLine("usage: InstallerStandIn PACKAGE");
    return 2;
}

using var package = ZipFile.OpenRead(args[0]);
Console.WriteLine($"Would install {package.Entries.Count} files from {args[0]}:");
foreach (var entry in package.Entries) Console.WriteLine($"{entry.FullName} ({entry.Length} bytes)");
return 0;
