using System;
using System.IO;
using System.Linq;
using System.Reflection;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Plays the example's typed commands in a folder of its own and returns what the game printed.
public sealed class Play : IDisposable
{
    readonly string home = Directory.GetCurrentDirectory();
    public readonly string Folder = Path.Combine(Path.GetTempPath(), "game-test-" + Guid.NewGuid().ToString("N"));

    public Play()
    {
        Directory.CreateDirectory(Folder);
        Directory.SetCurrentDirectory(Folder);
    }

    // The scripts' static fields as a new run of the program finds them.
    static readonly (FieldInfo field, object value)[] firstValues = typeof(LevelManager).Assembly.GetTypes()
        .Where(t => !t.ContainsGenericParameters)
        .SelectMany(t => t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic))
        .Where(f => !f.IsLiteral && !f.IsInitOnly)
        .Select(f => (f, f.GetValue(null))).ToArray();

    // Starts the game as a new run of the program would.
    public string Start(params string[] commands)
    {
        foreach (var (field, value) in firstValues) field.SetValue(null, value);
        return Capture(() => Game.Start()) + Run(commands);
    }

    // A new player named at the name entry, then on in the Menu.
    public string NewPlayer(string name, params string[] commands) =>
        Start("frames 200", "type NameField " + name, "frames 1", "click SavedLevelUpdates createAccountConinue", "frames 3") + Run(commands);

    public string Run(params string[] commands) => Capture(() => Array.ForEach(commands, Game.Command));

    static string Capture(Action play)
    {
        var console = Console.Out;
        var output = new StringWriter();
        Console.SetOut(output);
        try { play(); }
        finally { Console.SetOut(console); }
        return output.ToString();
    }

    public void Dispose()
    {
        Directory.SetCurrentDirectory(home);
        Directory.Delete(Folder, true);
    }
}
