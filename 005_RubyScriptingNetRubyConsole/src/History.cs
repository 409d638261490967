using System.Collections.Generic;

namespace RubyScripting.NetRubyConsole
{
    /// <summary>
    /// The commands run in single-line mode. Previous (the Up key) steps back from the newest one,
    /// Next (the Down key) steps forward again and gives "" past the newest; Store puts the
    /// position back after the newest.
    /// </summary>
    public class History
    {
        private List<string> lines = new List<string>();
        private int position;

        public void Store(string line)
        {
            lines.Add(line);
            position = lines.Count;
        }

        public string Previous
        {
            get
            {
                if (position > 0)
                    position--;
                return position < lines.Count ? lines[position] : "";
            }
        }

        public string Next
        {
            get
            {
                if (position < lines.Count)
                    position++;
                return position < lines.Count ? lines[position] : "";
            }
        }
    }
}
