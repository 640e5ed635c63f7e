// Stand-in for the recognition exceptions of the 3.0-era C# runtime of ANTLR 3: only what the
// ltx lexers, the generated parsers and their callers use.
using System;

namespace Antlr.Runtime
{
    /// <summary>
    /// Takes the offending token (or character), its line and column from the stream at
    /// the moment it is made.
    /// </summary>
    public class RecognitionException : Exception
    {
        public RecognitionException(IIntStream input)
        {
            if (input is ITokenStream tokens)
            {
                Token = tokens.LT(1);
                Line = Token.Line;
                CharPositionInLine = Token.CharPositionInLine;
            }
            else if (input is ICharStream chars)
            {
                Char = chars.LA(1);
                Line = chars.Line;
                CharPositionInLine = chars.CharPositionInLine;
            }
        }

        public IToken Token { get; private set; }
        public int Char { get; private set; }
        public int Line { get; private set; }
        public int CharPositionInLine { get; private set; }
    }

    public class MismatchedTokenException : RecognitionException
    {
        public MismatchedTokenException(int expecting, IIntStream input)
            : base(input)
        {
            Expecting = expecting;
        }

        public int Expecting { get; private set; }
    }

    public class MismatchedSetException : RecognitionException
    {
        public MismatchedSetException(BitSet expecting, IIntStream input)
            : base(input)
        {
        }
    }

    public class NoViableAltException : RecognitionException
    {
        public NoViableAltException(string grammarDecisionDescription, int decisionNumber, int stateNumber, IIntStream input)
            : base(input)
        {
        }
    }

    public class EarlyExitException : RecognitionException
    {
        public EarlyExitException(int decisionNumber, IIntStream input)
            : base(input)
        {
        }
    }
}
