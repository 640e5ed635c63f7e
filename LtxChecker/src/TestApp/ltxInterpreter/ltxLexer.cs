using System;
using Antlr.Runtime;

namespace TestApp.ltxInterpreter
{
	/// <summary>
	/// The lexer of the grammar that ltxParser was generated from, written by hand. It emits the
	/// parser's token numbers, takes the longest match (on a tie Time, then Num, then Var), and
	/// keeps WS and Comment on the hidden channel so that hook texts keep their inner spacing.
	/// NumSign, Digit and Alpha are fragments and never emitted.
	/// </summary>
	public class ltxLexer : Lexer
	{
		/// <summary>
		/// The literal tokens, numbered 14 to 28 in this order.
		/// </summary>
		private const string literals = ":[],=|%{}+-!()~";

		public ltxLexer(ICharStream input)
			: base(input)
		{
		}

		public override void mTokens()
		{
			int c = input.LA(1);
			int length;
			if (c == '\r' || c == '\n')
			{
				type = ltxParser.NL;
				length = (c == '\r' && input.LA(2) == '\n') ? 2 : 1;
			}
			else if (IsBlank(c))
			{
				type = ltxParser.WS;
				channel = Token.HIDDEN_CHANNEL;
				length = Count(1, IsBlank);
			}
			else if (c == ';')
			{
				type = ltxParser.Comment;
				channel = Token.HIDDEN_CHANNEL;
				length = 1 + Count(2, ch => ch != '\r' && ch != '\n' && ch != Token.EOF);
			}
			else if (c == '"')
			{
				length = 2 + Count(2, ch => ch != '"' && ch != '\r' && ch != '\n' && ch != Token.EOF);
				if (input.LA(length) != '"')
				{
					throw new NoViableAltException("", 0, 0, input);
				}
				type = ltxParser.String;
			}
			else
			{
				int time = MatchTime();
				int num = MatchNum();
				int var = MatchVar();
				length = Math.Max(time, Math.Max(num, var));
				if (length == 0)
				{
					if (literals.IndexOf((char)c) < 0)
					{
						throw new NoViableAltException("", 0, 0, input);
					}
					type = 14 + literals.IndexOf((char)c);
					length = 1;
				}
				else
				{
					type = (length == time) ? ltxParser.Time : (length == num) ? ltxParser.Num : ltxParser.Var;
				}
			}
			for (int i = 0; i != length; ++i)
			{
				input.Consume();
			}
		}

		/// <summary>
		/// How many characters from lookahead position i on satisfy the predicate.
		/// </summary>
		private int Count(int i, Predicate<int> predicate)
		{
			int n = 0;
			while (predicate(input.LA(i + n)))
			{
				++n;
			}
			return n;
		}

		private static bool IsBlank(int c)
		{
			return c == ' ' || c == '\t' || c == '\f';
		}

		private static bool IsDigit(int c)
		{
			return c >= '0' && c <= '9';
		}

		/// <summary>
		/// Letters (Cyrillic included), digits and the path and name characters of real files.
		/// </summary>
		private static bool IsVarChar(int c)
		{
			return (c >= 'a' && c <= 'z') || (c >= 'A' && c <= 'Z') || (c >= 0x80 && c <= 0xFFFE) || IsDigit(c)
				|| "_.\\/$@#?*&".IndexOf((char)c) >= 0;
		}

		/// <summary>
		/// Time: Digit+ (':' Digit+)+, such as 00:00:00.
		/// </summary>
		private int MatchTime()
		{
			int length = Count(1, IsDigit);
			int parts = 0;
			while (length > 0 && input.LA(length + 1) == ':' && IsDigit(input.LA(length + 2)))
			{
				length += 1 + Count(length + 2, IsDigit);
				++parts;
			}
			return (parts > 0) ? length : 0;
		}

		/// <summary>
		/// Num: NumSign? (Digit+ ('.' Digit*)? | '.' Digit+) (('e'|'E') NumSign? Digit+)?
		/// </summary>
		private int MatchNum()
		{
			int length = (input.LA(1) == '+' || input.LA(1) == '-') ? 1 : 0;
			int digits = Count(length + 1, IsDigit);
			if (digits > 0)
			{
				length += digits;
				if (input.LA(length + 1) == '.')
				{
					length += 1 + Count(length + 2, IsDigit);
				}
			}
			else if (input.LA(length + 1) == '.' && IsDigit(input.LA(length + 2)))
			{
				length += 1 + Count(length + 2, IsDigit);
			}
			else
			{
				return 0;
			}
			if (input.LA(length + 1) == 'e' || input.LA(length + 1) == 'E')
			{
				int sign = (input.LA(length + 2) == '+' || input.LA(length + 2) == '-') ? 1 : 0;
				int exponent = Count(length + 2 + sign, IsDigit);
				if (exponent > 0)
				{
					length += 1 + sign + exponent;
				}
			}
			return length;
		}

		/// <summary>
		/// Var: a name character, then name characters or '-'; it may start with a digit.
		/// </summary>
		private int MatchVar()
		{
			return IsVarChar(input.LA(1)) ? 1 + Count(2, ch => IsVarChar(ch) || ch == '-') : 0;
		}
	}
}
