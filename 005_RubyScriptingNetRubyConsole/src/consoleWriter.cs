using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Windows.Documents;

namespace RubyScripting.NetRubyConsole
{
    /// <summary>
    /// The script's output: each line written becomes one Paragraph on the console's queue, which
    /// the console's listener thread moves into the output pane.
    /// </summary>
    public class consoleWriter : TextWriter
    {
        private Queue<Paragraph> queue;
        private StringBuilder line = new StringBuilder();

        public consoleWriter(Queue<Paragraph> consoleQueue)
        {
            queue = consoleQueue;
        }

        public override Encoding Encoding
        {
            get { return Encoding.UTF8; }
        }

        public override void Write(char value)
        {
            if (value == '\n')
            {
                queue.Enqueue(new Paragraph(new Run(line.ToString().TrimEnd('\r'))));
                line.Clear();
            }
            else
            {
                line.Append(value);
            }
        }
    }
}
