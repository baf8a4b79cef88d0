using System;

namespace ALDATO.Design.CE
{
   /// <summary>
   /// One syntax error. The parser stores the absolute position of the token in Column and
   /// Position, and 0 in Line; the editor turns Column into a line and a column.
   /// </summary>
   [Serializable]
   public class ParseError
   {
      public ParseError()
      {
      }

      public ParseError(string message, int code, int line, int col, int pos, int length)
      {
         Message = message;
         Code = code;
         Line = line;
         Column = col;
         Position = pos;
         Length = length;
      }

      public int Code { get; set; }
      public int Line { get; set; }
      public int Column { get; set; }
      public int Position { get; set; }
      public int Length { get; set; }
      public string Message { get; set; }
   }
}
