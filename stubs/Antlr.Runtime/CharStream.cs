// Stand-in for the character stream of the 3.0-era C# runtime of ANTLR 3: only what the ltx
// lexers and the generated parsers call.
using System.Collections.Generic;

namespace Antlr.Runtime
{
    /// <summary>
    /// A stream of symbols (characters or token types) that recognizers look ahead in, consume,
    /// mark and rewind.
    /// </summary>
    public interface IIntStream
    {
        void Consume();
        int LA(int i);
        int Mark();
        void Rewind(int marker);
        int Index { get; }
    }

    public interface ICharStream : IIntStream
    {
        int Line { get; }
        int CharPositionInLine { get; }
        string Substring(int start, int stop);
    }

    public class ANTLRStringStream : ICharStream
    {
        private readonly string data;
        private int p;
        private int line = 1;
        private int charPositionInLine;
        private readonly List<int[]> markers = new List<int[]>();

        public ANTLRStringStream(string input)
        {
            data = input;
        }

        public void Consume()
        {
            if (p < data.Length)
            {
                if (data[p] == '\n')
                {
                    line++;
                    charPositionInLine = 0;
                }
                else
                {
                    charPositionInLine++;
                }
                p++;
            }
        }

        /// <summary>
        /// LA(1) is the next character; past the end it is EOF.
        /// </summary>
        public int LA(int i)
        {
            int index = p + i - 1;
            return (index >= 0 && index < data.Length) ? data[index] : Token.EOF;
        }

        public int Mark()
        {
            markers.Add(new int[] { p, line, charPositionInLine });
            return markers.Count - 1;
        }

        public void Rewind(int marker)
        {
            p = markers[marker][0];
            line = markers[marker][1];
            charPositionInLine = markers[marker][2];
        }

        public int Index
        {
            get { return p; }
        }

        public int Line
        {
            get { return line; }
        }

        public int CharPositionInLine
        {
            get { return charPositionInLine; }
        }

        public string Substring(int start, int stop)
        {
            return data.Substring(start, stop - start + 1);
        }
    }
}
