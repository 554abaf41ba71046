using System;
using System.IO;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// A fresh phone for each test: the host set up with a data folder of its own, in English.
/// </summary>
static class Phone
{
    public static void New()
    {
        Host.Setup(Path.Combine(Path.GetTempPath(), "dice-tests", Guid.NewGuid().ToString()));
        UnityEngine.Application.systemLanguage = UnityEngine.SystemLanguage.English;
    }

    /// <summary>A phone whose one saved set, selected, holds these words.</summary>
    public static void With(params string[] words)
    {
        New();
        new FileData().saveNew(new Words(words, "first"));
    }

    public static readonly string[] Twelve = { "uno", "dos", "tres", "cuatro", "cinco", "seis", "siete", "ocho", "nueve", "diez", "once", "doce" };
}
