using System;
using System.Linq;
using System.Reflection;

namespace Brarovo.Examples
{
    /// <summary>
    /// One short example per library: <c>Brarovo.Examples.exe NAME [args]</c> runs the static
    /// <c>Run(string[] args)</c> of the class <c>NAMEExample</c> in this program.
    /// </summary>
    public static class Program
    {
        public static int Main(string[] args)
        {
            var examples = typeof(Program).Assembly.GetTypes()
                .Where(t => t.Name.EndsWith("Example") && t.GetMethod("Run", BindingFlags.Public | BindingFlags.Static) != null)
                .ToDictionary(t => t.Name.Substring(0, t.Name.Length - "Example".Length), StringComparer.OrdinalIgnoreCase);
            Type example;
            if (args.Length == 0 || !examples.TryGetValue(args[0], out example))
            {
                Console.Error.WriteLine("usage: Brarovo.Examples.exe NAME [args]; NAME is one of: " + string.Join(", ", examples.Keys.OrderBy(k => k)));
                return 2;
            }
            var result = example.GetMethod("Run").Invoke(null, new object[] { args.Skip(1).ToArray() });
            return result is int ? (int)result : 0;
        }
    }
}
