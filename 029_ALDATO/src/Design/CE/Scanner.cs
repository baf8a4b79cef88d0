using System;
using ALDATO.ExpressionParser;

namespace ALDATO.Design.CE
{
   /// <summary>
   /// Scanner for contour profiles. Splits the text into the tokens the parser asks for.
   ///
   /// The tokens are:
   ///
   /// CONTOUR: G1 or G01, the start move of a contour
   /// HOLE: G0 or G00, the start move of a hole
   /// G1, G2, G3: a line, a clockwise and a counter-clockwise arc; a G1 that is the first code
   ///    after a blank line (or the start of the text) is not a G1 but the start of the next contour
   /// LETTER: the letter of an NC value, any letter but G
   /// NUMBER: the number of an NC value, with '.' or ',' as decimal separator
   /// [Skip] WS, COMMENTLINE (';' or '(' to the end of the line), ERRORLINE ('[' to the end of
   ///    the line: the messages the editor writes into the text)
   /// UNKNOWN: any other run of non-blank characters
   /// </summary>
   public class Scanner : ScannerBase<TokenType, Token>
   {
      // The start of an outline: the start of the text or a blank line, then only blank, comment
      // and message lines.
      private const string OutlineStart =
         @"(?:\A|\n[ \t]*\r?\n)(?:[ \t]*(?:[\[;(][^\r\n]*)?\r?\n)*[ \t]*";

      public Scanner()
         : base(TokenType.EOF)
      {
         // Patterns are added in the order of TokenType, which decides between matches of equal
         // length.
         AddPattern(TokenType.WS, @"\s+");
         AddPattern(TokenType.CONTOUR, @"[Gg]0*1(?!\d)");
         AddPattern(TokenType.HOLE, @"[Gg]0*0(?!\d)");
         AddPattern(TokenType.G1, @"(?<!" + OutlineStart + @")[Gg]0*1(?!\d)");
         AddPattern(TokenType.G2, @"[Gg]0*2(?!\d)");
         AddPattern(TokenType.G3, @"[Gg]0*3(?!\d)");
         AddPattern(TokenType.LETTER, @"[A-FH-Za-fh-z]");
         AddPattern(TokenType.NUMBER, @"[+-]?(?:\d+(?:[.,]\d*)?|[.,]\d+)(?:[eE][+-]?\d+)?");
         AddPattern(TokenType.COMMENTLINE, @"[;(][^\r\n]*");
         AddPattern(TokenType.ERRORLINE, @"\[[^\r\n]*");
         AddPattern(TokenType.UNKNOWN, @"\S+");

         skipList.Add(TokenType.WS);
         skipList.Add(TokenType.COMMENTLINE);
         skipList.Add(TokenType.ERRORLINE);
      }
   }

   [Serializable]
   public class Token : TokenBase<TokenType>
   {
      public Token()
         : this(0, 0)
      {
      }

      public Token(int start, int end)
         : base(TokenType._UNDETERMINED_, start, end)
      {
      }
   }

   // End of Namespace
}
