// Stands in for the engine's resource kind: what sort of thing a repository project is.
namespace TridentCore.Abstractions.Repositories.Resources;

public enum ResourceKind
{
    Unknown,
    Modpack,
    Mod,
    ResourcePack,
    ShaderPack,
    DataPack,
    World
}
