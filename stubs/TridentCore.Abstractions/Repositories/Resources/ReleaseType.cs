// Stands in for the engine's release type: the channel a project version was published on.
namespace TridentCore.Abstractions.Repositories.Resources;

public enum ReleaseType
{
    Release,
    Beta,
    Alpha
}
