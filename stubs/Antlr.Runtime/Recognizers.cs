// Stand-in for the recognizers of the 3.0-era C# runtime of ANTLR 3 (BaseRecognizer, Parser,
// Lexer and the rule return scope): only what the ltx lexers, the generated parsers and their
// callers use.
using System;
using System.Collections;
using System.Collections.Generic;

namespace Antlr.Runtime
{
    public abstract class BaseRecognizer
    {
        /// <summary>
        /// Set instead of throwing while backtracking &gt; 0, that is while a predicate tries input.
        /// </summary>
        protected internal bool failed;
        protected internal int backtracking;
        /// <summary>
        /// True from a reported error until a token is matched again; errors meanwhile stay muted.
        /// </summary>
        protected bool errorRecovery;
        protected IDictionary[] ruleMemo;
        protected int followingStackPointer_ = -1;
        private readonly List<BitSet> following = new List<BitSet>();
        private int lastErrorIndex = -1;

        public virtual string[] TokenNames
        {
            get { return null; }
        }

        public virtual string GrammarFileName
        {
            get { return null; }
        }

        public void Match(IIntStream input, int ttype, BitSet follow)
        {
            if (input.LA(1) == ttype)
            {
                input.Consume();
                errorRecovery = false;
                failed = false;
                return;
            }
            if (backtracking > 0)
            {
                failed = true;
                return;
            }
            throw new MismatchedTokenException(ttype, input);
        }

        /// <summary>
        /// Pushes what may follow the rule about to be called; the caller pops it by decrementing
        /// followingStackPointer_.
        /// </summary>
        protected void PushFollow(BitSet fset)
        {
            followingStackPointer_++;
            if (followingStackPointer_ < following.Count)
            {
                following[followingStackPointer_] = fset;
            }
            else
            {
                following.Add(fset);
            }
        }

        public virtual void ReportError(RecognitionException e)
        {
            if (errorRecovery)
            {
                return;
            }
            errorRecovery = true;
            DisplayRecognitionError(TokenNames, e);
        }

        public virtual void DisplayRecognitionError(string[] tokenNames, RecognitionException e)
        {
            EmitErrorMessage(GetErrorHeader(e) + " " + GetErrorMessage(e, tokenNames));
        }

        public virtual string GetErrorHeader(RecognitionException e)
        {
            return "line " + e.Line + ":" + e.CharPositionInLine;
        }

        public virtual string GetErrorMessage(RecognitionException e, string[] tokenNames)
        {
            string at = (e.Token != null) ? "input " + GetTokenErrorDisplay(e.Token) : "character " + GetCharErrorDisplay(e.Char);
            if (e is MismatchedTokenException mte)
            {
                string expecting = (mte.Expecting == Token.EOF) ? "EOF"
                    : (e.Token == null) ? GetCharErrorDisplay(mte.Expecting)
                    : (tokenNames != null && mte.Expecting < tokenNames.Length) ? tokenNames[mte.Expecting]
                    : mte.Expecting.ToString();
                return "mismatched " + at + " expecting " + expecting;
            }
            if (e is MismatchedSetException)
            {
                return "mismatched " + at + ", not one of the tokens allowed here";
            }
            if (e is NoViableAltException)
            {
                return "no viable alternative at " + at;
            }
            if (e is EarlyExitException)
            {
                return "required (...)+ loop did not match anything at " + at;
            }
            return "syntax error at " + at;
        }

        public virtual void EmitErrorMessage(string msg)
        {
            Console.Error.WriteLine(msg);
        }

        /// <summary>
        /// Consumes tokens up to one that may follow any rule on the follow stack. When an error
        /// repeats at the same index, one token is consumed first, so recovery always moves on.
        /// </summary>
        public virtual void Recover(IIntStream input, RecognitionException re)
        {
            if (lastErrorIndex == input.Index)
            {
                input.Consume();
            }
            lastErrorIndex = input.Index;
            BitSet followSet = new BitSet(new ulong[0]);
            for (int i = 0; i <= followingStackPointer_; i++)
            {
                followSet = followSet.Or(following[i]);
            }
            while (input.LA(1) != Token.EOF && !followSet.Member(input.LA(1)))
            {
                input.Consume();
            }
        }

        /// <summary>
        /// The generated code throws the exception right after this call, and the rule's catch
        /// reports it and recovers, so nothing is left to do here.
        /// </summary>
        public virtual void RecoverFromMismatchedSet(IIntStream input, RecognitionException e, BitSet follow)
        {
        }

        private static string GetTokenErrorDisplay(IToken t)
        {
            return (t.Type == Token.EOF) ? "<EOF>" : "'" + Escape(t.Text) + "'";
        }

        private static string GetCharErrorDisplay(int c)
        {
            return (c == Token.EOF) ? "<EOF>" : "'" + Escape(((char)c).ToString()) + "'";
        }

        private static string Escape(string s)
        {
            return s.Replace("\n", "\\n").Replace("\r", "\\r").Replace("\t", "\\t");
        }
    }

    public class Parser : BaseRecognizer
    {
        protected ITokenStream input;

        public Parser(ITokenStream input)
        {
            this.input = input;
        }
    }

    /// <summary>
    /// mTokens matches one token from the input and sets type, and channel for a hidden token.
    /// NextToken makes the token from what it consumed; a character that starts no token is
    /// reported and dropped. The last token is EOF.
    /// </summary>
    public abstract class Lexer : BaseRecognizer, ITokenSource
    {
        protected ICharStream input;
        protected int type;
        protected int channel;

        protected Lexer(ICharStream input)
        {
            this.input = input;
        }

        public abstract void mTokens();

        public virtual IToken NextToken()
        {
            while (true)
            {
                int start = input.Index;
                int line = input.Line;
                int charPositionInLine = input.CharPositionInLine;
                if (input.LA(1) == Token.EOF)
                {
                    return new CommonToken(Token.EOF, Token.DEFAULT_CHANNEL, "<EOF>", line, charPositionInLine);
                }
                type = 0;
                channel = Token.DEFAULT_CHANNEL;
                try
                {
                    mTokens();
                    return new CommonToken(type, channel, input.Substring(start, input.Index - 1), line, charPositionInLine);
                }
                catch (RecognitionException re)
                {
                    DisplayRecognitionError(TokenNames, re);
                    input.Consume();
                }
            }
        }
    }

    public class ParserRuleReturnScope
    {
        public IToken start;
        public IToken stop;

        public virtual object Tree
        {
            get { return null; }
        }
    }
}
