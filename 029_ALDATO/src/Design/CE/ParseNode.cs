using System.Collections.Generic;
using System.Collections;
using System.Xml.Serialization;
using System.Text;

namespace ALDATO.Design.CE
{
   /// <summary>
   /// Provides a hierarchy of nodes.
   /// </summary>
   [System.Serializable]
   [XmlInclude(typeof(ParseTree))]
   public class ParseNode
   {
      #region Protected Member Variables

      protected string text;
      protected List<ParseNode> nodes;
      /// <summary>
      /// Parent points back up the tree. Ignoring it for XML keeps the serializer from following a
      /// child-to-parent cycle.
      /// </summary>
      [XmlIgnore]
      public ParseNode Parent;
      public Token Token;
      #endregion

      /// <summary>
      /// Constructor
      /// </summary>
      /// <param name="token">Associated Token</param>
      /// <param name="text">Text of node</param>
      protected ParseNode(Token token, string text)
      {
         this.Token = token;
         this.text = text;
         nodes = new List<ParseNode>();
      }
      #region Public Properties

      /// <summary>
      /// Children of node
      /// </summary>
      public List<ParseNode> Nodes
      {
         get { return nodes; }
      }

      /// <summary>
      /// Text of node
      /// </summary>
      [XmlIgnore]
      public string Text
      {
         get { return text; }
         set { text = value; }
      }
      #endregion

      /// <summary>
      /// Create a Node
      /// </summary>
      /// <param name="token">Token</param>
      /// <param name="text">Node text</param>
      public virtual ParseNode CreateNode(Token token, string text)
      {
         // The new node knows its parent but is not added to Nodes, so callers must add it
         // themselves. The method is virtual so a derived tree can supply its own node type.
         return new ParseNode(token, text) { Parent = this };
      }

      /// <summary>
      /// Get value of node type by index.
      /// Index is parameter are an index to custom nodes type.
      /// If node type isn't custom (Start,Profile etc.) it return the token text.
      /// This is a convenient way to look down the tree and return a value from a certain node.
      /// </summary>
      protected object GetValue(ParseTree tree, TokenType type, int index)
      {
         return GetValue(tree, type, ref index);
      }

      /// <summary>
      /// Get value of node type by index.
      /// Index is parameter are an index to custom nodes type.
      /// If node type isn't custom (Start,Profile etc.) it return the token text.
      /// This is a convenient way to look down the tree and return a value from a certain node.
      /// </summary>
      protected object GetValue(ParseTree tree, TokenType type, ref int index)
      {
         // The index is zero-based and counts only direct children of the given type. A negative
         // index, or too few matches, yields null. For example, with children NCValue, Line, Line,
         // asking for type Line at index 1 evaluates the second Line.
         object value = null;
         if (index < 0)
         {
            return value;
         }
         foreach (ParseNode node in nodes)
         {
            if (node.Token.Type == type)
            {
               // Through ref, the caller sees how far the count got: -1 after a match, otherwise
               // the start index minus the number of matches.
               index--;
               if (index < 0)
               {
                  value = node.Eval(tree);
                  break;
               }
            }
         }
         return value;
      }

      internal object Eval(ParseTree tree, params object[] paramlist)
      {
         object value = null;

         switch (Token.Type)
         {
            case TokenType.Start:
               value = EvalStart(tree, paramlist);
               break;
            case TokenType.Profile:
               value = EvalProfile(tree, paramlist);
               break;
            case TokenType.ContourType:
               value = EvalContourType(tree, paramlist);
               break;
            case TokenType.NCValue:
               value = EvalNCValue(tree, paramlist);
               break;
            case TokenType.GCode:
               value = EvalGCode(tree, paramlist);
               break;
            case TokenType.Line:
               value = EvalLine(tree, paramlist);
               break;
            default:
               // Terminal tokens such as LETTER, NUMBER or G1 evaluate to their raw text.
               value = Token.Text;
               break;
         }
         return value;
      }

      /// <summary> Start will return an array of Profiles </summary>
      protected virtual object EvalStart(ParseTree tree, params object[] paramlist)
      {
         ArrayList values = new ArrayList();
         int index = 0;

         // Each Profile is evaluated twice, once for the null test and once for the value. The
         // first missing index ends the list.
         while (GetValue(tree, TokenType.Profile, index) != null)
         {
            int val = values.Add(GetValue(tree, TokenType.Profile, index));
            index++;
         }

         return values.ToArray();
      }


      /// <summary> Profile will return an object containing profile position, direction, X- and Yvalue and a Line Array </summary>
      protected virtual object EvalProfile(ParseTree tree, params object[] paramlist)
      {
         List<Line> Lines = new List<Line>();

         for (int i = 0;  GetValue(tree, TokenType.Line, i) != null; i++)
         {
            Lines.Add((Line)GetValue(tree, TokenType.Line, i));
         }

          // Position and Direction both come from the contour type. Position is the enum's integer
          // value, so CONTOUR gives 1 (CCW) and HOLE gives 0 (CW). XVal and YVal are the first and
          // second NC values by order, whatever their letters.
          return new Profile
          {
             Position = (int)(ArcDirection)GetValue(tree, TokenType.ContourType, 0),
             Direction = (ArcDirection)GetValue(tree, TokenType.ContourType, 0),
             XVal = (NCValue)GetValue(tree, TokenType.NCValue, 0),
             YVal = (NCValue)GetValue(tree, TokenType.NCValue, 1),
             Lines = Lines.ToArray() 
          };
      }

      /// <summary> Calculates direction of the contour </summary>
      protected virtual object EvalContourType(ParseTree tree, params object[] paramlist)
      {
         // CONTOUR maps to counter-clockwise and HOLE to clockwise, matching the ArcDirection
         // summary.
         if (GetValue(tree, TokenType.CONTOUR, 0) != null)
         {
            return ArcDirection.CCW;
         }
         else if (GetValue(tree, TokenType.HOLE, 0) != null)
         {
            return ArcDirection.CW;
         }

         return ArcDirection.UNDEFINED;           // Should not occur as tokens are tested in scanner
      }

      /// <summary> Parses X and Y values </summary>
      protected virtual object EvalNCValue(ParseTree tree, params object[] paramlist)
      {
         // The number is read the same in every culture, with '.' or ',' as decimal separator.
         // Only the first character of the letter text is kept. If the LETTER or
         // NUMBER child is missing, GetValue returns null and ToString throws.
         return new NCValue
         { 
            Letter = GetValue(tree, TokenType.LETTER, 0).ToString()[0], 
            Number = double.Parse(GetValue(tree, TokenType.NUMBER, 0).ToString().Replace(',', '.'), System.Globalization.CultureInfo.InvariantCulture) 
         };
      }

      /// <summary> Parses GCode. Does NOT verify if code is one of G1, G2 or G3 </summary>
      protected virtual object EvalGCode(ParseTree tree, params object[] paramlist)
      {
         // Returns the raw token text, for example "G2", or null if there is no G code child.
         if (GetValue(tree, TokenType.G1, 0) != null)
         {
            return (GetValue(tree, TokenType.G1, 0));
         }
         else if (GetValue(tree, TokenType.G2, 0) != null)
         {
            return (GetValue(tree, TokenType.G2, 0));
         }
         else
         {
            return (GetValue(tree, TokenType.G3, 0));
         }
      }

      /// <summary> Parses linesegments </summary>
      protected virtual object EvalLine(ParseTree tree, params object[] paramlist)
      {
         List<NCValue> Values = new List<NCValue>();

         for (int i = 0; GetValue(tree, TokenType.NCValue, i) != null; i++)
         {
            Values.Add((NCValue)GetValue(tree, TokenType.NCValue, i));
         }

         // GCode keeps the digit of the code text, so "G2" and "G02" become '2'.
         return new Line
         { 
            GCode = GetValue(tree, TokenType.GCode, 0).ToString().TrimStart('G', 'g', '0')[0], 
            Values = Values.ToArray() 
         };
      }

      #region definition of data structure
      /// <summary> A profile contains a position, ArcDirection, start values and Lines to other points </summary>
      public class Profile
      {
         public int Position;
         public ArcDirection Direction;
         public NCValue XVal;
         public NCValue YVal;
         public Line[] Lines;
      }

      /// <summary> A NCValue consists of an axis letter and a number </summary>
      public class NCValue
      {
         public char Letter;
         public double Number;
      }

      /// <summary> Lines consist of a G code (G1, G2 or G3) and NCValues </summary>
      public class Line
      {
         public char GCode;
         public NCValue[] Values;
      }

      /// <summary> An enum of Arc Directions. CW is a hole and CCW is a contour </summary>
      public enum ArcDirection
      {
         CW,
         CCW,
         UNDEFINED
      }
      #endregion
   }

   /// <summary>
   /// A list of ParseError's objects.
   /// </summary>
   [System.Serializable]
   public class ParseErrors : List<ParseError>
   {
   }

   /// <summary>
   /// A ParseNode which can be used as root node as it provides additional
   /// properties like ParseErrors and the list of skipped Tokens.
   /// </summary>
   [System.Serializable]
   public class ParseTree : ParseNode
   {
      #region Public Member Variables
      public ParseErrors Errors;

      /// <summary>
      /// A list of Token's skipped by the scanner.
      /// </summary>
      public List<Token> Skipped;
      #endregion

      /// <summary>
      /// Constructor
      /// </summary>
      public ParseTree()
         : base(new Token(), "abc")
      {
         // The root token is a Start token with empty text. Skipped stays null until Parser.Parse
         // assigns it.
         Token.Type = TokenType.Start;
         Token.Text = "";
         Errors = new ParseErrors();
      }

      /// <summary>
      /// Dumps the parse tree in a human readable form.
      /// </summary>
      public string PrintTree()
      {
         StringBuilder buf = new StringBuilder();
         int indent = 0;
         PrintNode(buf, this, indent);
         return buf.ToString();
      }

      /// <summary>
      /// Dump one node.
      /// </summary>
      private void PrintNode(StringBuilder sb, ParseNode node, int indent)
      {
         // Each level is indented two spaces more than its parent.
         string blank = "".PadLeft(indent, ' ');
         sb.Append(blank);
         sb.AppendLine(node.Text);
         foreach (ParseNode n in node.Nodes)
         {
            PrintNode(sb, n, indent + 2);
         }
      }

      /// <summary>
      /// Eval the tree 
      /// </summary>
      /// <returns>profiles</returns>
      public object Eval(params object[] paramlist)
      {
         // Nodes[0] is the Start node added by the parser. On a tree that was never parsed the
         // list is empty, and the indexer throws ArgumentOutOfRangeException.
         return this.Nodes[0].Eval(this, paramlist);
      }
   }
}
