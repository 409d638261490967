using System.Drawing;
using System.IO;
using RubyScripting.NetRubyConsole;
using RubyScripting.SyntaxHighlighting;
using Xunit;

// consoleWriter is not tested: its Paragraphs are WPF types, and Mono has no PresentationFramework.
public class RubyConsoleTests
{
    [Fact]
    public void HistoryRecallsNewestFirstOnUpAndBackOnDown()
    {
        var history = new History();
        history.Store("a");
        history.Store("b");
        // Previous stops at the oldest entry and keeps giving it.
        Assert.Equal(new[] { "b", "a", "a" }, new[] { history.Previous, history.Previous, history.Previous });
        // Next past the newest entry gives an empty line.
        Assert.Equal(new[] { "b", "" }, new[] { history.Next, history.Next });
        history.Store("c");
        // Storing moves the position back to the newest entry.
        Assert.Equal("c", history.Previous);
    }

    [Fact]
    public void TextWriterStreamHandsBytesToItsWriterAsText()
    {
        var writer = new StringWriter();
        var stream = new TextWriterStream(writer);
        byte[] bytes = writer.Encoding.GetBytes("héllo\n");
        // StringWriter's encoding is UTF-16, so bytes 0–1 are h and 2–3 are é; three bytes end
        // halfway through é, which the stream must hold until the rest arrives.
        stream.Write(bytes, 0, 3); // splits a character
        stream.Write(bytes, 3, bytes.Length - 3);
        Assert.Equal("héllo\n", writer.ToString());
    }

    [Fact]
    public void SyntaxBoxColoursKeywordsAndCommentsByItsDescriptors()
    {
        using (var box = new SyntaxHighlightingTextBox())
        {
            box.Seperators.AddRange(new[] { ' ', '\n' });
            // WholeWord keeps the def inside "undef" (12–16) uncoloured; "# def" (6–10) is green
            // as a comment to the end of the row.
            box.HighlightDescriptors.Add(new HighlightDescriptor("def", Color.Blue, null, DescriptorType.Word, DescriptorRecognition.WholeWord, true));
            box.HighlightDescriptors.Add(new HighlightDescriptor("#", Color.Green, null, DescriptorType.RowToEnd, DescriptorRecognition.StartsWith, true));
            box.Text = "def x # def\nundef";
            Color At(int start, int length)
            {
                box.Select(start, length);
                return box.SelectionColor;
            }
            Assert.Equal(Color.Blue.ToArgb(), At(0, 3).ToArgb());
            Assert.Equal(box.ForeColor.ToArgb(), At(4, 1).ToArgb());
            Assert.Equal(Color.Green.ToArgb(), At(6, 5).ToArgb());
            Assert.Equal(box.ForeColor.ToArgb(), At(12, 5).ToArgb());
        }
    }
}
