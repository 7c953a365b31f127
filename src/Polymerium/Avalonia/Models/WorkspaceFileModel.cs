using System;
using System.IO;

namespace Polymerium.Avalonia.Models;

/// <summary>
/// One file of an instance's workspace: its path relative to build/ and import/, where each copy lies,
/// and how the two compare. The facts shown (type, date, size) are those of the game folder's copy,
/// else of the imported one.
/// </summary>
public class WorkspaceFileModel(string path, string livePath, string importPath, WorkspaceChangeKind kind)
{
    /// <summary>The path relative to build/ and import/, with '/' separators.</summary>
    public string Path { get; } = path;

    public string Name => System.IO.Path.GetFileName(Path);

    /// <summary>The copy in the game folder (build/); may not exist.</summary>
    public string LivePath { get; } = livePath;

    /// <summary>The copy in the modpack's import/ folder; may not exist.</summary>
    public string ImportPath { get; } = importPath;

    public WorkspaceChangeKind Kind { get; } = kind;

    /// <summary>The copy that exists, the game folder's first.</summary>
    public string FullPath => File.Exists(LivePath) ? LivePath : ImportPath;

    public string Type => System.IO.Path.GetExtension(Path) is { Length: > 1 } ext ? ext[1..] : "file";

    public DateTime LastModified => File.GetLastWriteTime(FullPath);

    public long Size => File.Exists(FullPath) ? new FileInfo(FullPath).Length : 0;

    /// <summary>Files only are listed, so the size always shows.</summary>
    public bool IsDirectory => false;

    // The change row's texts.
    public string Subtitle => Name;
    public WorkspaceChangeKind Tag => Kind;
    public string Description => Path;
}
