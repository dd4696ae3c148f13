/*
 * Parses each command-line argument with the converter TypeDescriptor finds for Shortcut and keeps
 * it in a ShortcutCollection. A text is skipped with a message if the converter rejects it with an
 * ArgumentException, if its shortcut is Empty, or if an equal shortcut is already listed. Finally
 * it prints the count and each kept shortcut, both as converter text and as its raw Keys value.
 */
using System;
using System.ComponentModel;

namespace JalveVex.Windows.Shortcuts.Example
{
    /// <summary>
    /// Turns the shortcut texts given on the command line into a <see cref="ShortcutCollection"/>
    /// and lists it.
    /// </summary>
    public static class Program
    {
        /// <summary>
        /// Entry point.
        /// </summary>
        /// <param name="args">Shortcut texts, such as "Control+S" or "alt+f4".</param>
        public static void Main(string[] args)
        {
            // The converter is fetched once and used both to parse the arguments and to print the
            // results.
            var converter = TypeDescriptor.GetConverter(typeof(Shortcut));
            var shortcuts = new ShortcutCollection();
            foreach (var text in args)
            {
                Shortcut s;
                try
                {
                    // Only ArgumentException is caught, as thrown for "Control+Bogus" in the
                    // tests; any other exception from the converter ends the program.
                    s = (Shortcut) converter.ConvertFromString(text);
                }
                catch (ArgumentException e)
                {
                    Console.WriteLine("{0}: not a shortcut ({1})", text, e.Message);
                    // Skipping ahead is required because s was never assigned on this path.
                    continue;
                }
                // A text naming only modifiers, such as "control", gives an Empty shortcut and is
                // reported here.
                if (s.Empty)
                {
                    Console.WriteLine("{0}: has no key", text);
                }
                else if (shortcuts.Contains(s))
                {
                    Console.WriteLine("{0}: already listed", text);
                }
                else
                {
                    shortcuts.Add(s);
                }
            }

            Console.WriteLine("{0} shortcut(s):", shortcuts.Count);
            foreach (Shortcut s in shortcuts)
            {
                Console.WriteLine("  {0} (Keys: {1})", converter.ConvertToString(s), s.Keys);
            }
        }
    }
}
