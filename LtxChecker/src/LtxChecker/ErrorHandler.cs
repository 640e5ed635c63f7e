/*
 * Formats an Error as "file (line): message" and passes that one string to the ErrorDisplayHandler
 * delegate given at construction, so the same checks can report to a window or to a log file.
 */
using System.Text;

namespace LtxChecker
{
  class ErrorHandler
  {
    private ErrorDisplayHandler errorDisplayHandler;

    public ErrorHandler(ErrorDisplayHandler errorDisplayHandler)
    {
      this.errorDisplayHandler = errorDisplayHandler;
    }

    /// <summary>
    /// The column and ErrorType are carried by the Error but do not appear in the text passed to
    /// the delegate.
    /// </summary>
    public void EmitErrorMessage(Error error)
    {
      StringBuilder sb = new StringBuilder();
      sb.Append(error.File);
      sb.Append(" (");
      sb.Append(error.Line);
      sb.Append("): ");
      sb.Append(error.Message);
      errorDisplayHandler(sb.ToString());
    }
  }
}
