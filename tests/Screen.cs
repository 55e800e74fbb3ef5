using System;
using System.IO;
using System.Reflection;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test opens a fresh scene on a cleared DataBase; the saved game is set before Load.
public abstract class Screen
{
    protected readonly Scene scene;

    protected Screen()
    {
        Environment.SetEnvironmentVariable("LANG", "en_US.UTF-8");
        foreach (FieldInfo field in typeof(DataBase).GetFields())
        {
            if (field.GetValue(null) is Array array) Array.Clear(array);
            else field.SetValue(null, Activator.CreateInstance(field.FieldType));
        }
        scene = new Scene();
    }

    // What the stand-ins print while the action runs
    protected static string Printed(Action action)
    {
        TextWriter console = Console.Out;
        StringWriter printed = new StringWriter();
        Console.SetOut(printed);
        try { action(); }
        finally { Console.SetOut(console); }
        return printed.ToString();
    }
}
