using Antlr.Runtime;

namespace LtxParser
{
    /// <summary>
    /// Like LtxParser, it routes the error header and messages through the ErrorHandler, so
    /// lexer errors name the source file and line.
    /// </summary>
    internal class LtxLexer : ltxLexer
    {
        public LtxLexer(ICharStream input, ErrorHandler errorHandler) : base(input)
        {
            this.errorHandler = errorHandler;
        }

        public override string GetErrorHeader(RecognitionException e)
        {
            return errorHandler.GetErrorHeader(e);
        }

        public override void EmitErrorMessage(string msg)
        {
            errorHandler.EmitErrorMessage(msg);
        }

        private readonly ErrorHandler errorHandler;
    }
}
