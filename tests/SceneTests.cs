using System;
using System.IO;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test gets a new scene, built as the example builds it, and no prefs file of another's.
public abstract class SceneTests : IDisposable
{
    protected readonly Scene scene;

    protected SceneTests()
    {
        File.Delete("prefs.txt");
        scene = new Scene();
    }

    public void Dispose() => File.Delete("prefs.txt");

    // Runs the commands as the example reads them; each must be well formed.
    protected void Run(params string[] commands)
    {
        foreach (var command in commands)
            Assert.Null(scene.Run(command));
    }
}
