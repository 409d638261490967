using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace RubyScripting.SyntaxHighlighting
{
    /// <summary>
    /// How far a descriptor colours from where its token is found.
    /// </summary>
    public enum DescriptorType
    {
        /// <summary>The word that holds the token.</summary>
        Word,
        /// <summary>Up to and including the close token, or to the end of the text.</summary>
        ToCloseToken,
        /// <summary>Up to the end of the line.</summary>
        RowToEnd
    }

    /// <summary>
    /// How the token is found in a word: the whole word, or the word's start.
    /// </summary>
    public enum DescriptorRecognition
    {
        WholeWord,
        StartsWith
    }

    public class HighlightDescriptor
    {
        public readonly string Token;
        public readonly string CloseToken;
        public readonly Color Color;
        public readonly Font Font;
        public readonly DescriptorType DescriptorType;
        public readonly DescriptorRecognition DescriptorRecognition;
        public readonly bool UseForAutoComplete;

        public HighlightDescriptor(string token, Color color, Font font, DescriptorType descriptorType, DescriptorRecognition dr, bool useForAutoComplete)
            : this(token, null, color, font, descriptorType, dr, useForAutoComplete)
        {
        }

        public HighlightDescriptor(string token, string closeToken, Color color, Font font, DescriptorType descriptorType, DescriptorRecognition dr, bool useForAutoComplete)
        {
            Token = token;
            CloseToken = closeToken;
            Color = color;
            Font = font;
            DescriptorType = descriptorType;
            DescriptorRecognition = dr;
            UseForAutoComplete = useForAutoComplete;
        }
    }

    /// <summary>
    /// A RichTextBox that colours its text by its HighlightDescriptors each time the text changes.
    /// Words are the runs between Seperators; the first descriptor that matches at a word's start
    /// wins, and the text it colours is skipped.
    /// </summary>
    public class SyntaxHighlightingTextBox : RichTextBox
    {
        private bool painting;

        public List<char> Seperators { get; } = new List<char>();
        public List<HighlightDescriptor> HighlightDescriptors { get; } = new List<HighlightDescriptor>();
        public bool FilterAutoComplete { get; set; }

        protected override void OnTextChanged(EventArgs e)
        {
            if (!painting)
            {
                painting = true;
                try { Highlight(); } finally { painting = false; }
            }
            base.OnTextChanged(e);
        }

        private void Highlight()
        {
            string text = Text;
            int selStart = SelectionStart, selLength = SelectionLength;
            SelectAll();
            SelectionColor = ForeColor;
            SelectionFont = Font;
            int i = 0;
            while (i < text.Length)
            {
                int length = 0;
                if (i == 0 || Seperators.Contains(text[i - 1]))
                {
                    foreach (HighlightDescriptor hd in HighlightDescriptors)
                    {
                        length = Match(text, i, hd);
                        if (length > 0)
                        {
                            Select(i, length);
                            SelectionColor = hd.Color;
                            if (hd.Font != null)
                                SelectionFont = hd.Font;
                            break;
                        }
                    }
                }
                i += Math.Max(length, 1);
            }
            Select(selStart, selLength);
        }

        /// <summary>
        /// The length that hd colours from start, a word's first character; 0 when it does not match.
        /// </summary>
        private int Match(string text, int start, HighlightDescriptor hd)
        {
            if (string.CompareOrdinal(text, start, hd.Token, 0, hd.Token.Length) != 0)
                return 0;
            int tokenEnd = start + hd.Token.Length;
            int wordEnd = tokenEnd;
            while (wordEnd < text.Length && !Seperators.Contains(text[wordEnd]))
                wordEnd++;
            if (hd.DescriptorRecognition == DescriptorRecognition.WholeWord && wordEnd != tokenEnd)
                return 0;
            int end;
            switch (hd.DescriptorType)
            {
                case DescriptorType.ToCloseToken:
                    end = hd.CloseToken == null ? -1 : text.IndexOf(hd.CloseToken, tokenEnd, StringComparison.Ordinal);
                    end = end < 0 ? text.Length : end + hd.CloseToken.Length;
                    break;
                case DescriptorType.RowToEnd:
                    end = text.IndexOf('\n', tokenEnd);
                    end = end < 0 ? text.Length : end;
                    break;
                default:
                    end = wordEnd;
                    break;
            }
            return end - start;
        }
    }
}
