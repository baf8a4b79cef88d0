using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace ALDATO.Design.Condition
{
	[Serializable]
	public class ParseErrors : List<ParseError>
	{
	}

	/// <summary>
	/// One syntax error with the position of the token that caused it. Parser errors store the
	/// token start as both Column and Position, and Line is always 0.
	/// </summary>
	[Serializable]
	public class ParseError
	{
		#region Construction

		public ParseError() { }

        /// <summary>
        /// Initialize a ParseError from a specific tree node
        /// </summary>
        /// <param name="message"></param>
        /// <param name="code"></param>
        /// <param name="node"></param>
		public ParseError(string message, int code, ParseNode node) : 
			this(message, code, 0, node.Token.StartPos, node.Token.StartPos, node.Token.Length) { }

		/// <summary>
		/// This gives an error with code 0 and no position, for messages not tied to a token.
		/// </summary>
		public ParseError(string message) : this(message, 0, 0, 0, 0, 0) { }

        /// <summary>
        /// Initialize a ParseError
        /// </summary>
        /// <param name="message"></param>
        /// <param name="code"></param>
        /// <param name="line"></param>
        /// <param name="col"></param>
        /// <param name="pos"></param>
        /// <param name="length"></param>
		public ParseError(string message, int code, int line, int col, int pos, int length)
		{
			Message = message;
			Code = code;

			Line = line;
			Column = col;
			Position = pos;
			Length = length;
		}

		#endregion

		#region Properties

		public int Code { get; set; }

		public int Line { get; set; }
		public int Column { get; set; }
		public int Position { get; set; }
		public int Length { get; set; }

		public string Message { get; set; }

		#endregion
	}

	/// <summary>
	/// Parse tree
	/// </summary>
	[Serializable]
	public class ParseTree : ParseNode
	{
		/// <summary>
		/// List of errors
		/// </summary>
		public ParseErrors Errors;

        /// <summary>
        /// All tokens that the scanner skipped
        /// </summary>
        public List<Token> Skipped;

		/// <summary>
		/// The root's own token is a Start marker with text "TREE". Real parse output begins at
		/// Nodes[0].
		/// </summary>
		public ParseTree() :
			base(new Token(), "Tree")
		{
			Token.Type = TokenType.Start;
			Token.Text = "TREE";

			Errors = new ParseErrors();
		}


		public string PrintTree()
		{
			StringBuilder sb = new StringBuilder();
			int indent = 0;

			// Each nesting level adds two spaces of indent, so the root is flush left and its
			// children are indented by 2.
			PrintNode(sb, this, indent);
			
			return sb.ToString();
		}

		private void PrintNode(StringBuilder sb, ParseNode node, int indent)
		{
			// pad with spaces
			string spaces = "".PadLeft(indent, ' ');
			sb.Append(spaces);
			sb.AppendLine(node.Text);

			foreach (ParseNode child in node.Nodes)
				PrintNode(sb, child, indent + 2);
		}

		public object Eval(params object[] paramlist)
		{
			// This requires a completed parse. On a new tree Nodes is empty and Nodes[0] throws.
			return Nodes[0].Eval(this, paramlist);
		}
	}
}
