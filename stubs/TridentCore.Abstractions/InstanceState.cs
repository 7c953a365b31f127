// Stands in for the engine's instance state: what an instance is doing right now.
namespace TridentCore.Abstractions;

public enum InstanceState
{
    Idle,
    Deploying,
    Running
}
