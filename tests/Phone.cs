using System;
using System.IO;
using System.Linq;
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

    /// <summary>A phone with one six-word set for each name, the first word being its name.</summary>
    public static void WithSets(int selected, params string[] names)
    {
        New();
        new FileData().update(new DicesWords(names.Select(name => new Words(new[] { name, "b", "c", "d", "e", "f" }, name)).ToList(), selected));
    }

    /// <summary>Opens a scene, acts on it and checks the scene it leads to.</summary>
    public static void Leads(string from, string action, string to)
    {
        Host.Open(from);
        Assert.StartsWith($"scene {to}\n", Host.Act(action));
    }

    public static DicesWords Stored()
    {
        return new FileData().load();
    }

    public static readonly string[] Twelve = { "uno", "dos", "tres", "cuatro", "cinco", "seis", "siete", "ocho", "nueve", "diez", "once", "doce" };
}
