/*
 * Sets up the shared test environment before any test runs.
 */
using System.IO;
using System.Runtime.CompilerServices;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

static class TestSetup
{
    /// <summary>
    /// Runs once at module load, before any test, so every PlayerPrefs call uses one temporary JSON
    /// file.
    /// </summary>
    [ModuleInitializer]
    internal static void UseTemporaryPlayerPrefs()
    {
        System.Environment.SetEnvironmentVariable("UNITY_PLAYERPREFS", Path.Combine(Path.GetTempPath(), "game-tests-playerprefs.json"));
    }
}
