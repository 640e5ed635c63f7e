/*
 * Extends the generated lexer so that recognition errors become Error records whose file and line
 * are mapped back to the source through the LineMap. Consecutive no-viable-alternative characters
 * are gathered into one message. FlushErrors must run after lexing, or the last gathered run is
 * never emitted.
 */
using System;
using System.Text;
using Antlr.Runtime;
using TestApp.ltxInterpreter;

namespace LtxChecker
{
	class Lexer : ltxLexer
	{
		private readonly ErrorHandler errorHandler;
		private readonly LineMap lineMap;
		private readonly Settings settings;

		private int lastLine = -1;
		private int lastColumn = -1;
		private StringBuilder noViableAltString = new StringBuilder();

		public Lexer(ICharStream input, ErrorHandler errorHandler, LineMap lineMap, Settings settings)
			: base(input)
		{
			this.errorHandler = errorHandler;
			this.lineMap = lineMap;
			this.settings = settings;
		}

		public override void DisplayRecognitionError(string[] tokenNames, RecognitionException e)
		{
			// When lexer errors are disabled, nothing is buffered or emitted.
			if (!settings.EnableLexerErrors) { return; }
			if (e is NoViableAltException)
			{
				// A new run starts when the error is on another line or not in the column right
				// after the previous one: columns 4, 5 and 6 merge, while column 8 next emits them
				// and starts over.
				if ((e.Line != lastLine) || (e.CharPositionInLine != (lastColumn + 1)))
				{
					if (noViableAltString.Length > 0)
					{
						errorHandler.EmitErrorMessage(CreateLastNoViableAltStringError());
					}
					noViableAltString.Length = 0;
				}
				noViableAltString.Append((char)e.Char);
				lastLine = e.Line;
				lastColumn = e.CharPositionInLine;
			}
			else
			{
				errorHandler.EmitErrorMessage(new Error(lineMap.GetSrcPath(e.Line), lineMap.GetSrcLine(e.Line), e.CharPositionInLine, GetErrorMessage(e, tokenNames), ErrorType.Syntactic));
			}
		}

		public void FlushErrors()
		{
			if (noViableAltString.Length > 0)
			{
				errorHandler.EmitErrorMessage(CreateLastNoViableAltStringError());
			}
		}

		private Error CreateLastNoViableAltStringError()
		{
			// The start column is worked back from the last character: last column 6 with 3
			// buffered characters gives 6 - 3 + 1 = 4.
			return new Error(lineMap.GetSrcPath(lastLine), lineMap.GetSrcLine(lastLine), (lastColumn - noViableAltString.Length + 1), "no viable alternative at \"" + noViableAltString + "\"", ErrorType.Syntactic);
		}
	}
}
