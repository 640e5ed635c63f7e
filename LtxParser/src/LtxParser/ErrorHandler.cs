using System.Collections.Generic;
using Antlr.Runtime;
using LtxChecker;

namespace LtxParser
{
    /// <summary>
    /// Points each error at the file and line that the inlined line came from, and hands the
    /// message to the display handler.
    /// </summary>
    internal class ErrorHandler
    {
        public ErrorHandler(List<LineData> map, ErrorDisplayHandler errorDisplayHandler)
        {
            this.lineMap = new LineMap(map);
            this.errorDisplayHandler = errorDisplayHandler;
        }

        /// <summary>
        /// Gives "relative\path.ltx" (line):, the format of the include-depth message.
        /// </summary>
        public string GetErrorHeader(RecognitionException e)
        {
            return "\"" + lineMap.GetSrcPath(e.Line) + "\" (" + lineMap.GetSrcLine(e.Line) + "):";
        }

        public void EmitErrorMessage(string msg)
        {
            errorDisplayHandler(msg);
        }

        private readonly LineMap lineMap;
        private readonly ErrorDisplayHandler errorDisplayHandler;
    }
}
