// The host's part of the game loop: each line sets a value of the saved game or a script's field
// ("DataBase.currency[1] 30", "TurnBehaviour.obtainedSpecialEvents 3"), prints one when the value
// is left out ("DataBase.currency[1]"), or clicks a script's public method
// ("InvocationManager.ButtonInvocation 0"). The scene loads at the first click, or at the end of the
// input if none came.
using System;
using System.Globalization;
using System.Reflection;
using System.Text.RegularExpressions;

public static class Program
{
    public static void Main()
    {
        Scene scene = new Scene();
        string line;
        while ((line = Console.ReadLine()?.Trim()) != null)
        {
            if (line.Length == 0) continue;
            try
            {
                Run(scene, line);
            }
            catch (Exception e)
            {
                Console.WriteLine($"cannot run '{line}': {e.GetBaseException().Message}");
            }
        }
        scene.Load();
    }

    static void Run(Scene scene, string line)
    {
        Match m = Regex.Match(line, @"^(\w+)\.(\w+)(?:\[(\d+)\])?(?:\s+(\S+))?$");
        Type type = m.Success ? typeof(DataBase).Assembly.GetType(m.Groups[1].Value) : null;
        MethodInfo method = type?.GetMethod(m.Groups[2].Value, BindingFlags.Public | BindingFlags.Instance);
        FieldInfo field = type?.GetField(m.Groups[2].Value, BindingFlags.Public | BindingFlags.Instance | BindingFlags.Static);
        string value = m.Groups[4].Value;
        if (method != null && !m.Groups[3].Success)
        {
            scene.Load();
            ParameterInfo[] parameters = method.GetParameters();
            object[] args = parameters.Length == 1 ? new[] { Convert.ChangeType(value, parameters[0].ParameterType, CultureInfo.InvariantCulture) } : null;
            method.Invoke(scene.Get(type), args);
        }
        else if (field != null)
        {
            object target = field.IsStatic ? null : scene.Get(type);
            Array array = m.Groups[3].Success ? (Array)field.GetValue(target) : null;
            int index = array != null ? int.Parse(m.Groups[3].Value) : 0;
            if (value.Length == 0)
            {
                // A name alone prints its value
                Console.WriteLine($"{m.Groups[0].Value} = {(array != null ? array.GetValue(index) : field.GetValue(target))}");
            }
            else if (array != null)
            {
                array.SetValue(Convert.ChangeType(value, field.FieldType.GetElementType(), CultureInfo.InvariantCulture), index);
            }
            else
            {
                field.SetValue(target, Convert.ChangeType(value, field.FieldType, CultureInfo.InvariantCulture));
            }
        }
        else
        {
            Console.WriteLine($"cannot read '{line}'");
        }
    }
}
