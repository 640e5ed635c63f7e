// Stand-in for the bit sets and prediction DFAs of the 3.0-era C# runtime of ANTLR 3: only what
// the generated ltx parsers call.
namespace Antlr.Runtime
{
    /// <summary>
    /// A set of token types; bit n of word n / 64 stands for type n.
    /// </summary>
    public class BitSet
    {
        private readonly ulong[] bits;

        public BitSet(ulong[] bits)
        {
            this.bits = bits;
        }

        public bool Member(int el)
        {
            return el >= 0 && (el >> 6) < bits.Length && (bits[el >> 6] & (1UL << (el & 63))) != 0;
        }

        public BitSet Or(BitSet other)
        {
            ulong[] union = new ulong[System.Math.Max(bits.Length, other.bits.Length)];
            for (int i = 0; i != union.Length; i++)
            {
                union[i] = (i < bits.Length ? bits[i] : 0) | (i < other.bits.Length ? other.bits[i] : 0);
            }
            return new BitSet(union);
        }
    }

    /// <summary>
    /// A prediction automaton in the generated tables. State s accepts alternative accept[s] when
    /// that is positive; otherwise symbol c leads to transition[s][c - min[s]] for c in
    /// min[s]..max[s], a missing or negative entry meaning no edge. eot[s] is the state taken on
    /// any other symbol, eof[s] the state whose alternative EOF predicts.
    /// </summary>
    public abstract class DFA
    {
        protected BaseRecognizer recognizer;
        protected int decisionNumber;
        protected short[] eot;
        protected short[] eof;
        protected int[] min;
        protected int[] max;
        protected short[] accept;
        protected short[] special;
        protected short[][] transition;

        public virtual string Description
        {
            get { return ""; }
        }

        /// <summary>
        /// Walks the tables from state 0 over the lookahead and always rewinds the input. The
        /// generated tables have no special states, so a special state has no edge.
        /// </summary>
        public int Predict(IIntStream input)
        {
            int mark = input.Mark();
            int s = 0;
            try
            {
                while (accept[s] < 1 && special[s] < 0)
                {
                    int c = input.LA(1);
                    short[] row = transition[s];
                    if (c >= min[s] && c <= max[s] && row != null && c - min[s] < row.Length && row[c - min[s]] >= 0)
                    {
                        s = row[c - min[s]];
                    }
                    else if (eot[s] >= 0)
                    {
                        s = eot[s];
                    }
                    else if (c == Token.EOF && eof[s] >= 0)
                    {
                        return accept[eof[s]];
                    }
                    else
                    {
                        break;
                    }
                    input.Consume();
                }
                if (accept[s] >= 1)
                {
                    return accept[s];
                }
                if (recognizer.backtracking > 0)
                {
                    recognizer.failed = true;
                    return 0;
                }
                throw new NoViableAltException(Description, decisionNumber, s, input);
            }
            finally
            {
                input.Rewind(mark);
            }
        }
    }
}
