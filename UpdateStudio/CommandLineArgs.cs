/*
 * Parses the process command line once into a case-insensitive name/value lookup. It also keeps
 * the raw argument array and a space-joined copy for ToString. Program reads its switches through
 * the shared Default instance.
 */
using System;
using System.Collections.Specialized;

namespace UpdateStudio
{
    internal sealed class CommandLineArgs
    {
        private static CommandLineArgs defaultArgs = new CommandLineArgs();
        private StringCollection allArgs;
        private NameValueCollection baseCollection = new NameValueCollection(new IgnoreCaseStringEqualityComparer());
        private string argsText = string.Empty;

        internal CommandLineArgs()
        {
            string[] args = Environment.GetCommandLineArgs();
            allArgs = new StringCollection();
            allArgs.AddRange(args);
            char separator = '=';
            // Starts at 1 because element 0 is the program path; allArgs still keeps that element,
            // so this[0] returns the path.
            for (int i = 1; i < args.Length; i++)
            {
                if (args[i].Contains(separator.ToString()))
                {
                    string[] parts = args[i].Split(new[] { separator }, StringSplitOptions.None);
                    // The key is the trimmed text before the first '=' and the value is everything
                    // after it, so "Proxy=a=b" gives key "Proxy" and value "a=b".
                    baseCollection.Add(parts[0].Trim(), args[i].Remove(0, args[i].IndexOf(separator) + 1));
                }
                else
                {
                    // A bare switch gets an empty value rather than null, so Contains still
                    // reports it as present.
                    baseCollection.Add(args[i], string.Empty);
                }
                argsText = argsText + args[i] + " ";
            }
        }

        internal static CommandLineArgs Default
        {
            get { return defaultArgs; }
        }

        public string this[string name]
        {
            get { return baseCollection[name]; }
        }

        public string this[int index]
        {
            get { return allArgs[index]; }
        }

        public bool Contains(string name)
        {
            return baseCollection[name] != null;
        }

        public override string ToString()
        {
            return argsText;
        }

        internal enum Commands
        {
            None = 0,
            Tip = 1,
            Auto = 2,
            Proc = 3,
            Hold = 4,
            Param = 5,
            Proxy = 6,
            CopyTemp = 7
        }
    }
}
