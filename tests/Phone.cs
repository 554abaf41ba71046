using System;
using System.IO;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// A fresh phone for each test: the host set up with a data folder of its own.
/// </summary>
static class Phone
{
    public static string New()
    {
        string folder = Path.Combine(Path.GetTempPath(), "dice-tests", Guid.NewGuid().ToString());
        Host.Setup(folder);
        return folder;
    }
}
