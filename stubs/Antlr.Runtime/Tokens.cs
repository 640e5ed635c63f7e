// Stand-in for the tokens and the buffered token stream of the 3.0-era C# runtime of ANTLR 3:
// only what the ltx lexers and the generated parsers call.
using System.Collections.Generic;
using System.Text;

namespace Antlr.Runtime
{
    public static class Token
    {
        public const int EOF = -1;
        public const int DEFAULT_CHANNEL = 0;
        public const int HIDDEN_CHANNEL = 99;
    }

    public interface IToken
    {
        int Type { get; }
        int Channel { get; }
        string Text { get; }
        int Line { get; }
        int CharPositionInLine { get; }
        int TokenIndex { get; set; }
    }

    public class CommonToken : IToken
    {
        private readonly int type;
        private readonly int channel;
        private readonly string text;
        private readonly int line;
        private readonly int charPositionInLine;

        public CommonToken(int type, int channel, string text, int line, int charPositionInLine)
        {
            this.type = type;
            this.channel = channel;
            this.text = text;
            this.line = line;
            this.charPositionInLine = charPositionInLine;
            TokenIndex = -1;
        }

        public int Type { get { return type; } }
        public int Channel { get { return channel; } }
        public string Text { get { return text; } }
        public int Line { get { return line; } }
        public int CharPositionInLine { get { return charPositionInLine; } }

        /// <summary>
        /// The place in the token stream's buffer, set by the stream.
        /// </summary>
        public int TokenIndex { get; set; }
    }

    public interface ITokenSource
    {
        IToken NextToken();
    }

    public interface ITokenStream : IIntStream
    {
        IToken LT(int k);
        string ToString(IToken start, IToken stop);
    }

    /// <summary>
    /// Buffers every token of the source on first use and numbers them. Lookahead, lookbehind
    /// and Consume see only the default channel; ToString sees every buffered token.
    /// </summary>
    public class CommonTokenStream : ITokenStream
    {
        private readonly ITokenSource tokenSource;
        private List<IToken> tokens;
        private int p;

        public CommonTokenStream(ITokenSource tokenSource)
        {
            this.tokenSource = tokenSource;
        }

        private void FillBuffer()
        {
            if (tokens != null)
            {
                return;
            }
            tokens = new List<IToken>();
            IToken t;
            do
            {
                t = tokenSource.NextToken();
                t.TokenIndex = tokens.Count;
                tokens.Add(t);
            } while (t.Type != Token.EOF);
            p = SkipOffChannel(0);
        }

        /// <summary>
        /// The index of the first default-channel token at or after i; the last token is EOF.
        /// </summary>
        private int SkipOffChannel(int i)
        {
            while (i < tokens.Count - 1 && tokens[i].Channel != Token.DEFAULT_CHANNEL)
            {
                i++;
            }
            return i;
        }

        public IToken LT(int k)
        {
            FillBuffer();
            int i = p;
            if (k < 0)
            {
                for (int n = 0; n != -k; )
                {
                    if (--i < 0)
                    {
                        return null;
                    }
                    if (tokens[i].Channel == Token.DEFAULT_CHANNEL)
                    {
                        n++;
                    }
                }
                return tokens[i];
            }
            for (int n = 1; n < k && i < tokens.Count - 1; n++)
            {
                i = SkipOffChannel(i + 1);
            }
            return k == 0 ? null : tokens[i];
        }

        public int LA(int i)
        {
            return LT(i).Type;
        }

        public void Consume()
        {
            FillBuffer();
            if (p < tokens.Count - 1)
            {
                p = SkipOffChannel(p + 1);
            }
        }

        public int Mark()
        {
            FillBuffer();
            return p;
        }

        public void Rewind(int marker)
        {
            p = marker;
        }

        public int Index
        {
            get { FillBuffer(); return p; }
        }

        /// <summary>
        /// The text of every buffered token from start to stop, hidden ones included; null when
        /// either end is missing.
        /// </summary>
        public string ToString(IToken start, IToken stop)
        {
            if (start == null || stop == null)
            {
                return null;
            }
            StringBuilder sb = new StringBuilder();
            for (int i = start.TokenIndex; i <= stop.TokenIndex; i++)
            {
                sb.Append(tokens[i].Text);
            }
            return sb.ToString();
        }
    }
}
