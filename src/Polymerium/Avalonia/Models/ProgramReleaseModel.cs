using System;

namespace Polymerium.Avalonia.Models;

/// <summary>A published release of the program, as the release feed describes it, with its package's address.</summary>
public record ProgramReleaseModel(string Version, DateOnly Date, string Notes, Uri Package);
