/*
 * Builds a parse tree for condition expressions by recursive descent, with one private method per
 * grammar rule, each asking the shared scanner to look ahead or to consume a token. Precedence
 * comes from the call chain: Start calls LogicOrExpr, which calls LogicAndExpr, then CompExpr,
 * AddExpr and MultExpr, down to Atom. So multiplication binds tightest and logical OR loosest, and
 * every binary rule recurses on its right side, so chains nest to the right. Problems never throw;
 * they are appended to the current tree's Errors, and the failing rule returns early. Each rule
 * widens its node's token range as it consumes tokens and then passes that range up to its parent.
 */
using System;

namespace ALDATO.Design.Condition
{
	/// <summary>
	/// Holds the scanner and the tree being filled in fields, so one instance parses one input at a
	/// time, and each Parse call resets both.
	/// </summary>
	public class Parser
	{
		#region Data

		/// <summary>
		/// Supplied once by the caller and reused across calls; Init in Parse points it at the new
		/// input before any rule reads from it.
		/// </summary>
		private Scanner scanner;
		/// <summary>
		/// Set at the start of every Parse call; all rule methods add their errors to this tree
		/// rather than to the node they are building.
		/// </summary>
		private ParseTree tree;
		
		#endregion

		#region Constructor

		public Parser(Scanner scanner)
		{
			this.scanner = scanner;
		}

		#endregion

		#region Public Methods

		/// <summary>
		/// Starts from a fresh ParseTree, so nodes and errors from earlier calls do not carry over.
		/// </summary>
		public ParseTree Parse(string input)
		{
			this.tree = new ParseTree();
			return Parse(input, this.tree);
		}

		/// <summary>
		/// Adds a new Start node under the given tree and appends to its existing Errors, so
		/// passing the same tree again accumulates nodes and errors from each call.
		/// </summary>
		public ParseTree Parse(string input, ParseTree tree)
		{
			this.scanner.Init(input);
			this.tree = tree;

			// Parse Top-Down
			ParseStart(this.tree);

			// Read after ParseStart so it reflects the tokens the scanner passed over during this
			// parse.
			tree.Skipped = scanner.Skipped;

			return tree;
		}

		#endregion

		#region Private Methods

		/// <summary>
		/// Handles Start: an optional LogicOrExpr followed by a required EOF.
		/// </summary>
		private void ParseStart(ParseNode parent)
		{
			Token t = null;
			ParseNode node;


			// Add parent node for this result
			ParseNode result = parent.CreateNode(scanner.GetToken(TokenType.Start), "Start");
			parent.Nodes.Add(result);


			/* Derive LogicOrExpr */
			t = scanner.LookAhead(TokenType.NUMBER, TokenType.NAME, TokenType.FUNCTION, TokenType.PAREN_O, TokenType.NOT_OP);
			// There is no default branch. When the next token cannot begin an expression,
			// LogicOrExpr is skipped without an error, so empty input yields a Start node holding
			// only the EOF token. Any other stray token is then reported by the EOF scan below.
			switch (t.Type)
			{
				case TokenType.NUMBER:
				case TokenType.NAME:
				case TokenType.FUNCTION:
				case TokenType.PAREN_O:
				case TokenType.NOT_OP:
					ParseLogicOrExpr(result);
					break;
			}


			/* Scan EOF */
			t = scanner.Scan(TokenType.EOF);
			node = result.CreateNode(t, t.ToString());
			result.Token.UpdateRange(t);
			result.Nodes.Add(node);

			// Error 4097 marks a consumed token whose type differs from the one expected. Like
			// every error built here, it passes 0 as the line and the token's StartPos as both
			// column and position. The tree's own range is widened only when EOF matched.
			if (t.Type != TokenType.EOF)
				tree.Errors.Add(new ParseError(
					"Expected: " + t.Text.Replace("\0", "") + " at symbol: " + TokenType.EOF.ToString(),
					4097,
					0,
					t.StartPos, t.StartPos, t.Length
				));
			else
				parent.Token.UpdateRange(result.Token); // update token range when finished
		}

		/// <summary>
		/// Handles LogicOrExpr: a LogicAndExpr, optionally followed by LOGIC_OR and another
		/// LogicOrExpr. For a || b || c, the second || lands inside the right-hand child, giving
		/// the tree shape a || (b || c).
		/// </summary>
		private void ParseLogicOrExpr(ParseNode parent)
		{
			Token t = null;
			ParseNode node;


			// Add parent node for this result
			ParseNode result = parent.CreateNode(scanner.GetToken(TokenType.LogicOrExpr), "LogicOrExpr");
			parent.Nodes.Add(result);


			/* Derive LogicAndExpr */
			ParseLogicAndExpr(result);


			/* Scan LOGIC_OR */
			t = scanner.LookAhead(TokenType.LOGIC_OR);
			if (t.Type == TokenType.LOGIC_OR)
			{
				t = scanner.Scan(TokenType.LOGIC_OR);
				node = result.CreateNode(t, t.ToString());
				result.Token.UpdateRange(t);
				result.Nodes.Add(node);

				// The message holds the scanned token's text with NUL characters removed, followed
				// by the name of the expected token type.
				if (t.Type != TokenType.LOGIC_OR)
				{
					tree.Errors.Add(new ParseError(
						"Expected: " + t.Text.Replace("\0", "") + " at symbol: " + TokenType.LOGIC_OR.ToString(),
						4097,
						0,
						t.StartPos, t.StartPos, t.Length
					));
					return;
				}
				else
				{
					/* Derive LogicOrExpr */
					ParseLogicOrExpr(result);
				}
			}
			// Skipped on the early error return, so the parent's range does not cover a failed
			// operator even though the node is already attached.
			parent.Token.UpdateRange(result.Token); // update token range when finished
		}

		/// <summary>
		/// Same shape as ParseLogicOrExpr one level down: CompExpr operands joined by LOGIC_AND and
		/// nested to the right.
		/// </summary>
		private void ParseLogicAndExpr(ParseNode parent)
		{
			Token t = null;
			ParseNode node;


			// Add parent node for this result
			ParseNode result = parent.CreateNode(scanner.GetToken(TokenType.LogicAndExpr), "LogicAndExpr");
			parent.Nodes.Add(result);


			/* Derive CompExpr */
			ParseCompExpr(result);


			/* Scan LOGIC_AND */
			t = scanner.LookAhead(TokenType.LOGIC_AND);
			if (t.Type == TokenType.LOGIC_AND)
			{
				t = scanner.Scan(TokenType.LOGIC_AND);
				node = result.CreateNode(t, t.ToString());
				result.Token.UpdateRange(t);
				result.Nodes.Add(node);

				if (t.Type != TokenType.LOGIC_AND)
				{
					tree.Errors.Add(new ParseError(
						"Expected: " + t.Text.Replace("\0", "") + " at symbol: " + TokenType.LOGIC_AND.ToString(),
						4097,
						0,
						t.StartPos, t.StartPos, t.Length
					));
					return;
				}
				else
				{
					/* Derive LogicAndExpr */
					ParseLogicAndExpr(result);
				}
			}
			parent.Token.UpdateRange(result.Token); // update token range when finished
		}

		/// <summary>
		/// Handles CompExpr: either an AddExpr with an optional COMP_OP and a further CompExpr, or
		/// a NOT_OP applied to a whole CompExpr.
		/// </summary>
		private void ParseCompExpr(ParseNode parent)
		{
			Token t = null;
			ParseNode node;


			// Add parent node for this result
			ParseNode result = parent.CreateNode(scanner.GetToken(TokenType.CompExpr), "CompExpr");
			parent.Nodes.Add(result);


			/* Scan NOT_OP, or Derive AddExpr */
			t = scanner.LookAhead(TokenType.NUMBER, TokenType.NAME, TokenType.FUNCTION, TokenType.PAREN_O, TokenType.NOT_OP);
			switch (t.Type)
			{
				case TokenType.NUMBER:
				case TokenType.NAME:
				case TokenType.FUNCTION:
				case TokenType.PAREN_O:
					ParseAddExpr(result);

					/* Scan COMP_OP, or Derive CompExpr */
					t = scanner.LookAhead(TokenType.COMP_OP);
					// The right side of a comparison is another CompExpr, so a < b < c parses as a
					// < (b < c), and a NOT_OP may follow the operator.
					if (t.Type == TokenType.COMP_OP)
					{
						t = scanner.Scan(TokenType.COMP_OP);
						node = result.CreateNode(t, t.ToString());
						result.Token.UpdateRange(t);
						result.Nodes.Add(node);

						if (t.Type != TokenType.COMP_OP)
						{
							tree.Errors.Add(new ParseError(
								"Expected: " + t.Text.Replace("\0", "") + " at symbol: " + TokenType.COMP_OP.ToString(),
								4097,
								0,
								t.StartPos, t.StartPos, t.Length
							));
							return;
						}
						else
						{
							/* Derive CompExpr */
							ParseCompExpr(result);
						}
					}
					break;
				// The negation covers the whole following CompExpr. For !a > b, the tree places a
				// > b under the NOT node rather than negating a alone.
				case TokenType.NOT_OP:
					t = scanner.Scan(TokenType.NOT_OP);
					node = result.CreateNode(t, t.ToString());
					result.Token.UpdateRange(t);
					result.Nodes.Add(node);

					if (t.Type != TokenType.NOT_OP)
					{
						tree.Errors.Add(new ParseError(
							"Expected: " + t.Text.Replace("\0", "") + " at symbol: " + TokenType.NOT_OP.ToString(),
							4097,
							0,
							t.StartPos, t.StartPos, t.Length
						));
						return;
					}
					else
					{
						/* Derive CompExpr */
						ParseCompExpr(result);
					}
					break;
				// Error code 2 means no alternative of this rule starts with the look-ahead token.
				// Nothing is consumed, and the range is still propagated below.
				default:
					tree.Errors.Add(new ParseError(
						"Expected: " + t.Text.Replace("\0", "") + " at symbol",
						2,
						0,
						t.StartPos, t.StartPos, t.Length
					));
					break;
			}

			parent.Token.UpdateRange(result.Token); // update token range when finished
		}

		/// <summary>
		/// Handles AddExpr: MultExpr operands joined by ADD_OP and nested to the right. For a + b *
		/// c, b * c is built as one MultExpr inside the right-hand AddExpr, which is how
		/// multiplication binds tighter.
		/// </summary>
		private void ParseAddExpr(ParseNode parent)
		{
			Token t = null;
			ParseNode node;


			// Add parent node for this result
			ParseNode result = parent.CreateNode(scanner.GetToken(TokenType.AddExpr), "AddExpr");
			parent.Nodes.Add(result);


			/* Derive MultExpr */
			ParseMultExpr(result);


			/* Scan ADD_OP */
			t = scanner.LookAhead(TokenType.ADD_OP);
			if (t.Type == TokenType.ADD_OP)
			{
				t = scanner.Scan(TokenType.ADD_OP);
				node = result.CreateNode(t, t.ToString());
				result.Token.UpdateRange(t);
				result.Nodes.Add(node);

				if (t.Type != TokenType.ADD_OP)
				{
					tree.Errors.Add(new ParseError(
						"Expected: " + t.Text.Replace("\0", "") + " at symbol: " + TokenType.ADD_OP.ToString(),
						4097,
						0,
						t.StartPos, t.StartPos, t.Length
					));
					return;
				}
				else
				{
					/* Derive AddExpr */
					ParseAddExpr(result);
				}
			}
			parent.Token.UpdateRange(result.Token); // update token range when finished
		}

		/// <summary>
		/// Handles MultExpr: Atom operands joined by MULT_OP and nested to the right.
		/// </summary>
		private void ParseMultExpr(ParseNode parent)
		{
			Token t = null;
			ParseNode node;


			// Add parent node for this result
			ParseNode result = parent.CreateNode(scanner.GetToken(TokenType.MultExpr), "MultExpr");
			parent.Nodes.Add(result);


			/* Derive Atom */
			ParseAtom(result);


			/* Scan MULT_OP */
			t = scanner.LookAhead(TokenType.MULT_OP);
			// Only MULT_OP is checked here, so an additive, comparison or logical operator after
			// an atom is left for the outer rules to consume.
			if (t.Type == TokenType.MULT_OP)
			{
				t = scanner.Scan(TokenType.MULT_OP);
				node = result.CreateNode(t, t.ToString());
				result.Token.UpdateRange(t);
				result.Nodes.Add(node);

				if (t.Type != TokenType.MULT_OP)
				{
					tree.Errors.Add(new ParseError(
						"Expected: " + t.Text.Replace("\0", "") + " at symbol: " + TokenType.MULT_OP.ToString(),
						4097,
						0,
						t.StartPos, t.StartPos, t.Length
					));
					return;
				}
				else
				{
					/* Derive MultExpr */
					ParseMultExpr(result);
				}
			}
			parent.Token.UpdateRange(result.Token); // update token range when finished
		}

		/// <summary>
		/// Handles Atom: a number, a name with an optional .property, a function call with one
		/// parenthesized AddExpr argument, or a parenthesized LogicOrExpr.
		/// </summary>
		private void ParseAtom(ParseNode parent)
		{
			Token t = null;
			ParseNode node;


			// Add parent node for this result
			ParseNode result = parent.CreateNode(scanner.GetToken(TokenType.Atom), "Atom");
			parent.Nodes.Add(result);


			// NOT_OP is not among the accepted starts here; negation is handled only in
			// ParseCompExpr.
			t = scanner.LookAhead(TokenType.NUMBER, TokenType.NAME, TokenType.FUNCTION, TokenType.PAREN_O);
			switch (t.Type)
			{
				case TokenType.NUMBER:
					t = scanner.Scan(TokenType.NUMBER);
					node = result.CreateNode(t, t.ToString());
					result.Token.UpdateRange(t);
					result.Nodes.Add(node);

					if (t.Type != TokenType.NUMBER)
					{
						tree.Errors.Add(new ParseError(
							"Expected: " + t.Text.Replace("\0", "") + " at symbol: " + TokenType.NUMBER.ToString(),
							4097,
							0,
							t.StartPos, t.StartPos, t.Length
						));
						return;
					}
					break;
				case TokenType.NAME:
					t = scanner.Scan(TokenType.NAME);
					node = result.CreateNode(t, t.ToString());
					result.Token.UpdateRange(t);
					result.Nodes.Add(node);

					if (t.Type != TokenType.NAME)
					{
						tree.Errors.Add(new ParseError(
							"Expected: " + t.Text.Replace("\0", "") + " at symbol: " + TokenType.NAME.ToString(),
							4097,
							0,
							t.StartPos, t.StartPos, t.Length
						));
						return;
					}
					else
					{
						/* Scan DOT */
						t = scanner.LookAhead(TokenType.DOT);
						// The DOT is optional, but once it is consumed a PROPERTY is scanned with
						// no look-ahead, so a name and dot followed by anything else produces
						// error 4097.
						if (t.Type == TokenType.DOT)
						{
							t = scanner.Scan(TokenType.DOT);
							node = result.CreateNode(t, t.ToString());
							result.Token.UpdateRange(t);
							result.Nodes.Add(node);

							if (t.Type != TokenType.DOT)
							{
								tree.Errors.Add(new ParseError(
									"Expected: " + t.Text.Replace("\0", "") + " at symbol: " + TokenType.DOT.ToString(),
									4097,
									0,
									t.StartPos, t.StartPos, t.Length
								));
								return;
							}
							else
							{
								/* Scan PROPERTY */
								t = scanner.Scan(TokenType.PROPERTY);
								node = result.CreateNode(t, t.ToString());
								result.Token.UpdateRange(t);
								result.Nodes.Add(node);

								if (t.Type != TokenType.PROPERTY)
								{
									tree.Errors.Add(new ParseError(
										"Expected: " + t.Text.Replace("\0", "") + " at symbol: " + TokenType.PROPERTY.ToString(),
										4097,
										0,
										t.StartPos, t.StartPos, t.Length
									));
									return;
								}
							}
						}
					}
					break;
				case TokenType.FUNCTION:
					// A FUNCTION must be followed directly by PAREN_O, and the call takes exactly
					// one argument.
					t = scanner.Scan(TokenType.FUNCTION);
					node = result.CreateNode(t, t.ToString());
					result.Token.UpdateRange(t);
					result.Nodes.Add(node);

					if (t.Type != TokenType.FUNCTION)
					{
						tree.Errors.Add(new ParseError(
							"Expected: " + t.Text.Replace("\0", "") + " at symbol: " + TokenType.FUNCTION.ToString(),
							4097,
							0,
							t.StartPos, t.StartPos, t.Length
						));
						return;
					}
					else
					{
						/* Scan PAREN_O */
						t = scanner.Scan(TokenType.PAREN_O);
						node = result.CreateNode(t, t.ToString());
						result.Token.UpdateRange(t);
						result.Nodes.Add(node);

						if (t.Type != TokenType.PAREN_O)
						{
							tree.Errors.Add(new ParseError(
								"Expected: " + t.Text.Replace("\0", "") + " at symbol: " + TokenType.PAREN_O.ToString(),
								4097,
								0,
								t.StartPos, t.StartPos, t.Length
							));
							return;
						}
						else
						{
							/* Derive AddExpr */
							ParseAddExpr(result);

							/* Scan PAREN_C */
							t = scanner.Scan(TokenType.PAREN_C);
							// The argument is parsed as an AddExpr, so a comparison or logical
							// operator inside the call parentheses is not consumed by it and is
							// met by this PAREN_C scan instead.
							node = result.CreateNode(t, t.ToString());
							result.Token.UpdateRange(t);
							result.Nodes.Add(node);

							if (t.Type != TokenType.PAREN_C)
							{
								tree.Errors.Add(new ParseError(
									"Expected: " + t.Text.Replace("\0", "") + " at symbol: " + TokenType.PAREN_C.ToString(),
									4097,
									0,
									t.StartPos, t.StartPos, t.Length
								));
								return;
							}
						}
					}
					break;
				// Parentheses restart at LogicOrExpr, so any full condition, including comparisons
				// and logical operators, can be grouped.
				case TokenType.PAREN_O:
					t = scanner.Scan(TokenType.PAREN_O);
					node = result.CreateNode(t, t.ToString());
					result.Token.UpdateRange(t);
					result.Nodes.Add(node);

					if (t.Type != TokenType.PAREN_O)
					{
						tree.Errors.Add(new ParseError(
							"Expected: " + t.Text.Replace("\0", "") + " at symbol: " + TokenType.PAREN_O.ToString(),
							4097,
							0,
							t.StartPos, t.StartPos, t.Length
						));
						return;
					}
					else
					{
						/* Derive LogicOrExpr */
						ParseLogicOrExpr(result);

						/* Scan PAREN_C */
						t = scanner.Scan(TokenType.PAREN_C);
						node = result.CreateNode(t, t.ToString());
						result.Token.UpdateRange(t);
						result.Nodes.Add(node);

						if (t.Type != TokenType.PAREN_C)
						{
							tree.Errors.Add(new ParseError(
								"Expected: " + t.Text.Replace("\0", "") + " at symbol: " + TokenType.PAREN_C.ToString(),
								4097,
								0,
								t.StartPos, t.StartPos, t.Length
							));
							return;
						}
					}
					break;
				// Reached when the look-ahead token starts none of the four forms, for example a
				// stray operator.
				default:
					tree.Errors.Add(new ParseError(
						"Expected: " + t.Text.Replace("\0", "") + " at symbol",
						2,
						0,
						t.StartPos, t.StartPos, t.Length
					));
					break;
			}
			// Every early return above skips this line, leaving the parent's range without the
			// failed Atom.
			parent.Token.UpdateRange(result.Token); // update token range when finished
		}

		#endregion
	}
}
