using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test starts a new world; the engine stand-in is one per process.
public abstract class Scene
{
    protected Scene() => Host.Reset();

    protected static GameObject Find(string name) => GameObject.Find(name);

    protected static void Near(Vector3 expected, Vector3 actual) =>
        Assert.True((expected - actual).magnitude < 0.01f, $"expected {expected}, got {actual}");
}
