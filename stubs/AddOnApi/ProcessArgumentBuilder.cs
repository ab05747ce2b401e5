// Stands in for the host application's add-on API, which is not available here: builds a
// command line from switches and values.
using System.Collections.Generic;

namespace RemoteDesktopManager.AddOn
{
    public class ProcessArgumentBuilder
    {
        private readonly List<string> arguments = new List<string>();
        private readonly string prefix;

        public ProcessArgumentBuilder(string prefix)
        {
            this.prefix = prefix;
        }

        public static string QuoteString(string value)
        {
            return (value.StartsWith("\"") ? string.Empty : "\"") + value + (value.EndsWith("\"") ? string.Empty : "\"");
        }

        public void AddPathValue(string value)
        {
            arguments.Add(QuoteString(value));
        }

        public void AddSwitch(string name)
        {
            arguments.Add(prefix + name);
        }

        public void AddSwitchAndPathValue(string name, string value)
        {
            AddSwitch(name);
            AddPathValue(value);
        }

        public void AddSwitchAndValue(string name, string value)
        {
            AddSwitch(name);
            AddValue(value);
        }

        public void AddValue(string value)
        {
            arguments.Add(value);
        }

        public void Clear()
        {
            arguments.Clear();
        }

        public override string ToString()
        {
            return string.Join(" ", arguments);
        }
    }
}
