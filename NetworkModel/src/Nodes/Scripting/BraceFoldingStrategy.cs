/*
 * Computes folding regions for brace-delimited blocks in an AvalonEdit document. UpdateFoldings
 * gets the regions from CreateNewFoldings and hands them to the folding manager. The scan walks
 * the text once, pairs braces with a stack, and tracks where the current line starts so that pairs
 * on a single line are skipped.
 */
using ICSharpCode.AvalonEdit.Document;
using ICSharpCode.AvalonEdit.Folding;
using System;
using System.Collections.Generic;

namespace NetworkModel.Nodes.Scripting
{
    public class BraceFoldingStrategy
    {
        public BraceFoldingStrategy()
        {
            this.OpeningBrace = '{';
            this.ClosingBrace = '}';
        }

        public char OpeningBrace { get; set; }

        public char ClosingBrace { get; set; }

        public void UpdateFoldings(FoldingManager manager, TextDocument document)
        {
            int firstErrorOffset;
            var newfoldings = CreateNewFoldings(document, out firstErrorOffset);
            manager.UpdateFoldings(newfoldings, firstErrorOffset);
        }

        public IEnumerable<NewFolding> CreateNewFoldings(TextDocument document, out int firstErrorOffset)
        {
            // -1 tells the folding manager that no error offset is reported.
            firstErrorOffset = -1;
            return CreateNewFoldings(document);
        }

        public IEnumerable<NewFolding> CreateNewFoldings(ITextSource document)
        {
            List<NewFolding> newFoldings = new List<NewFolding>();

            // Holds the offsets of opening braces not yet closed; a closing brace with an empty
            // stack is ignored, and openings still unclosed at the end produce no folding.
            Stack<int> startOffsets = new Stack<int>();
            int lastNewLineOffset = 0;
            char openingBrace = this.OpeningBrace;
            char closingBrace = this.ClosingBrace;
            for (int i = 0; i < document.TextLength; i++)
            {
                char c = document.GetCharAt(i);
                if (c == openingBrace)
                {
                    startOffsets.Push(i);
                }
                else if (c == closingBrace && startOffsets.Count > 0)
                {
                    int startOffset = startOffsets.Pop();
                    // don't fold if opening and closing brace are on the same line
                    if (startOffset < lastNewLineOffset)
                    {
                        newFoldings.Add(new NewFolding(startOffset, i + 1));
                    }
                }
                else if (c == '\n' || c == '\r')
                {
                    lastNewLineOffset = i + 1;
                }
            }
            // Inner pairs close first and so are added first; sorting restores start-offset order
            // for the manager.
            newFoldings.Sort((a, b) => a.StartOffset.CompareTo(b.StartOffset));
            return newFoldings;
        }
    }
}
