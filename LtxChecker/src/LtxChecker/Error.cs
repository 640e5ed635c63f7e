/*
 * Holds one diagnostic as a read-only record of file, line, column, message and ErrorType
 * category. ErrorHandler formats it for display and prints only the file, line and message.
 */
namespace LtxChecker
{
  class Error
  {
    private string file;
    private int line;
    private int column;
    private string message;
    private ErrorType type;

    public Error(string file, int line, int column, string message, ErrorType type)
    {
      this.file = file;
      this.line = line;
      this.column = column;
      this.message = message;
      this.type = type;
    }

    public string File
    {
      get { return file; }
    }

    public int Line
    {
      get { return line; }
    }

    public int Column
    {
      get { return column; }
    }

    public string Message
    {
      get { return message; }
    }

    public ErrorType ErrorType
    {
      get { return type; }
    }
  }
}
