using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;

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
   public class Scanner
   {
      public string Input;
      public int StartPos = 0;
      public int EndPos = 0;

      /// <summary>
      /// Tokens of the skip list that Scan passed over since Init.
      /// </summary>
      public List<Token> Skipped;

      private Dictionary<TokenType, Regex> patterns;
      private List<TokenType> tokens;
      private List<TokenType> skipList;

      // The start of an outline: the start of the text or a blank line, then only blank, comment
      // and message lines.
      private const string OutlineStart =
         @"(?:\A|\n[ \t]*\r?\n)(?:[ \t]*(?:[\[;(][^\r\n]*)?\r?\n)*[ \t]*";

      public Scanner()
      {
         patterns = new Dictionary<TokenType, Regex>();
         tokens = new List<TokenType>();
         skipList = new List<TokenType>();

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

      private void AddPattern(TokenType type, string pattern)
      {
         // \G anchors each match at the position the scanner has reached.
         patterns.Add(type, new Regex(@"\G(?:" + pattern + ")", RegexOptions.Compiled));
         tokens.Add(type);
      }

      public void Init(string input)
      {
         this.Input = input;
         StartPos = 0;
         EndPos = 0;
         Skipped = new List<Token>();
      }

      /// <summary>
      /// A token of a rule, starting as an empty range at the current position. The parser widens
      /// it to the tokens of the rule.
      /// </summary>
      public Token GetToken(TokenType type)
      {
         Token t = new Token(this.StartPos, this.EndPos);
         t.Type = type;
         return t;
      }

      /// <summary>
      /// Reads the next token and moves past it, also when it is none of the expected ones.
      /// </summary>
      public Token Scan(params TokenType[] expectedtokens)
      {
         List<Token> skipped;
         Token tok = Next(expectedtokens, out skipped);
         Skipped.AddRange(skipped);
         StartPos = tok.EndPos;
         EndPos = tok.EndPos;
         return tok;
      }

      /// <summary>
      /// Returns the next token without moving past it.
      /// </summary>
      public Token LookAhead(params TokenType[] expectedtokens)
      {
         List<Token> skipped;
         return Next(expectedtokens, out skipped);
      }

      /// <summary>
      /// Skips the skip tokens, then takes the longest match of the expected tokens (of all tokens
      /// when none are given). When none of them matches, the longest match of any token is
      /// returned, or a single undetermined character, so the parser can report what it found.
      /// </summary>
      private Token Next(TokenType[] expectedtokens, out List<Token> skipped)
      {
         skipped = new List<Token>();
         int pos = EndPos;
         Token tok;
         do
         {
            tok = Match(pos, skipList);
            if (tok != null)
            {
               skipped.Add(tok);
               pos = tok.EndPos;
            }
         }
         while (tok != null);

         if (pos >= Input.Length)
         {
            tok = new Token(Input.Length, Input.Length);
            tok.Type = TokenType.EOF;
            return tok;
         }

         tok = Match(pos, expectedtokens.Length == 0 ? tokens : new List<TokenType>(expectedtokens));
         if (tok == null)
         {
            tok = Match(pos, tokens);
         }
         if (tok == null)
         {
            tok = new Token(pos, pos + 1);
            tok.Text = Input.Substring(pos, 1);
         }
         return tok;
      }

      private Token Match(int pos, List<TokenType> scantokens)
      {
         Token tok = null;
         foreach (TokenType type in tokens)
         {
            if (!scantokens.Contains(type) || (scantokens != skipList && skipList.Contains(type)))
            {
               continue;
            }
            Match m = patterns[type].Match(Input, pos);
            // Only a longer match replaces an earlier one, so ties go to the first token kind.
            if (m.Success && m.Length > 0 && (tok == null || m.Length > tok.Length))
            {
               tok = new Token(pos, pos + m.Length);
               tok.Type = type;
               tok.Text = m.Value;
            }
         }
         return tok;
      }

   // End of Class
   }

   /// <summary>
   /// A token with its kind, its text and its range in the input. The tokens of rules have the
   /// range of all their tokens.
   /// </summary>
   [Serializable]
   public class Token
   {
      private int startpos;
      private int endpos;
      private string text;

      public TokenType Type;

      public Token()
         : this(0, 0)
      {
      }

      public Token(int start, int end)
      {
         Type = TokenType._UNDETERMINED_;
         startpos = start;
         endpos = end;
         text = "";
      }

      public int StartPos
      {
         get { return startpos; }
         set { startpos = value; }
      }

      public int EndPos
      {
         get { return endpos; }
         set { endpos = value; }
      }

      public int Length
      {
         get { return endpos - startpos; }
      }

      public string Text
      {
         get { return text; }
         set { text = value; }
      }

      /// <summary>
      /// Widens the range to cover the given token.
      /// </summary>
      public void UpdateRange(Token token)
      {
         if (token.StartPos < startpos) startpos = token.StartPos;
         if (token.EndPos > endpos) endpos = token.EndPos;
      }

      public override string ToString()
      {
         if (text != null)
            return Type.ToString() + " '" + text + "'";
         else
            return Type.ToString();
      }
   }

   // End of Namespace
}
