namespace ALDATO.ExpressionParser
{
    /// <summary>
    /// Recursive-descent parser for values with units, one method per grammar rule:
    ///
    /// Start: AddExpr EOF
    /// AddExpr: MultExpr (PLUSMINUS MultExpr)*
    /// MultExpr: PrefixExpr (MULTDIV PrefixExpr)*
    /// PrefixExpr: PLUSMINUS? Atom
    /// Atom: (NUMBER | CONSTANT | BROPEN AddExpr BRCLOSE) UNIT?
    ///
    /// </summary>
    public class Parser
    {
        #region Data

        private Scanner scanner;
        private SyntaxTree tree;

        #endregion

        #region Constructor

        public Parser(Scanner scanner)
        {
            this.scanner = scanner;
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// The tree carries the units the input may name, so the caller hands it in.
        /// </summary>
        public SyntaxTree Parse(string input, SyntaxTree tree)
        {
            this.scanner.Init(input);
            this.tree = tree;

            // Parse Top-Down
            ParseStart(this.tree);

            tree.Skipped = scanner.Skipped;

            return tree;
        }

        #endregion

        #region Private Methods

        private void ParseStart(ParseNode parent)
        {
            Token t = null;
            ParseNode node;

            // Add parent node for this result
            ParseNode result = parent.CreateNode(scanner.GetToken(TokenType.Start), "Start");
            parent.Nodes.Add(result);

            /* Derive AddExpr */
            ParseAddExpr(result);

            /* Scan EOF */
            t = scanner.Scan(TokenType.EOF);
            node = result.CreateNode(t, t.ToString());
            result.Token.UpdateRange(t);
            result.Nodes.Add(node);

            if (t.Type != TokenType.EOF)
                tree.Errors.Add(new ParseError(
                    "Expected: " + t.Text + " at symbol: " + TokenType.EOF.ToString(),
                    4097,
                    0,
                    t.StartPos, t.StartPos, t.Length
                ));
            else
                parent.Token.UpdateRange(result.Token); // update token range when finished
        }

        private void ParseAddExpr(ParseNode parent)
        {
            Token t = null;
            ParseNode node;

            // Add parent node for this result
            ParseNode result = parent.CreateNode(scanner.GetToken(TokenType.AddExpr), "AddExpr");
            parent.Nodes.Add(result);

            /* Derive MultExpr */
            ParseMultExpr(result);

            /* Scan PLUSMINUS, Derive MultExpr, while a sign follows */
            t = scanner.LookAhead(TokenType.PLUSMINUS);
            while (t.Type == TokenType.PLUSMINUS)
            {
                t = scanner.Scan(TokenType.PLUSMINUS);
                node = result.CreateNode(t, t.ToString());
                result.Token.UpdateRange(t);
                result.Nodes.Add(node);

                ParseMultExpr(result);

                t = scanner.LookAhead(TokenType.PLUSMINUS);
            }
            parent.Token.UpdateRange(result.Token); // update token range when finished
        }

        private void ParseMultExpr(ParseNode parent)
        {
            Token t = null;
            ParseNode node;

            // Add parent node for this result
            ParseNode result = parent.CreateNode(scanner.GetToken(TokenType.MultExpr), "MultExpr");
            parent.Nodes.Add(result);

            /* Derive PrefixExpr */
            ParsePrefixExpr(result);

            /* Scan MULTDIV, Derive PrefixExpr, while an operator follows */
            t = scanner.LookAhead(TokenType.MULTDIV);
            while (t.Type == TokenType.MULTDIV)
            {
                t = scanner.Scan(TokenType.MULTDIV);
                node = result.CreateNode(t, t.ToString());
                result.Token.UpdateRange(t);
                result.Nodes.Add(node);

                ParsePrefixExpr(result);

                t = scanner.LookAhead(TokenType.MULTDIV);
            }
            parent.Token.UpdateRange(result.Token); // update token range when finished
        }

        private void ParsePrefixExpr(ParseNode parent)
        {
            Token t = null;
            ParseNode node;

            // Add parent node for this result
            ParseNode result = parent.CreateNode(scanner.GetToken(TokenType.PrefixExpr), "PrefixExpr");
            parent.Nodes.Add(result);

            /* Scan PLUSMINUS, optional sign */
            t = scanner.LookAhead(TokenType.PLUSMINUS);
            if (t.Type == TokenType.PLUSMINUS)
            {
                t = scanner.Scan(TokenType.PLUSMINUS);
                node = result.CreateNode(t, t.ToString());
                result.Token.UpdateRange(t);
                result.Nodes.Add(node);
            }

            /* Derive Atom */
            ParseAtom(result);

            parent.Token.UpdateRange(result.Token); // update token range when finished
        }

        private void ParseAtom(ParseNode parent)
        {
            Token t = null;
            ParseNode node;

            // Add parent node for this result
            ParseNode result = parent.CreateNode(scanner.GetToken(TokenType.Atom), "Atom");
            parent.Nodes.Add(result);

            t = scanner.LookAhead(TokenType.NUMBER, TokenType.CONSTANT, TokenType.BROPEN);
            switch (t.Type)
            {
                case TokenType.NUMBER:
                case TokenType.CONSTANT:
                    t = scanner.Scan(t.Type);
                    node = result.CreateNode(t, t.ToString());
                    result.Token.UpdateRange(t);
                    result.Nodes.Add(node);
                    break;
                case TokenType.BROPEN:
                    t = scanner.Scan(TokenType.BROPEN);
                    node = result.CreateNode(t, t.ToString());
                    result.Token.UpdateRange(t);
                    result.Nodes.Add(node);

                    /* Derive AddExpr */
                    ParseAddExpr(result);

                    /* Scan BRCLOSE */
                    t = scanner.Scan(TokenType.BRCLOSE);
                    node = result.CreateNode(t, t.ToString());
                    result.Token.UpdateRange(t);
                    result.Nodes.Add(node);

                    if (t.Type != TokenType.BRCLOSE)
                    {
                        tree.Errors.Add(new ParseError(
                            "Expected: " + t.Text + " at symbol: " + TokenType.BRCLOSE.ToString(),
                            4097,
                            0,
                            t.StartPos, t.StartPos, t.Length
                        ));
                        return;
                    }
                    break;
                // None of NUMBER, CONSTANT or BROPEN: nothing is consumed.
                default:
                    tree.Errors.Add(new ParseError(
                        "Expected: " + t.Text + " at symbol",
                        2,
                        0,
                        t.StartPos, t.StartPos, t.Length
                    ));
                    return;
            }

            /* Scan UNIT, optional */
            t = scanner.LookAhead(TokenType.UNIT);
            if (t.Type == TokenType.UNIT)
            {
                t = scanner.Scan(TokenType.UNIT);
                node = result.CreateNode(t, t.ToString());
                result.Token.UpdateRange(t);
                result.Nodes.Add(node);
            }
            parent.Token.UpdateRange(result.Token); // update token range when finished
        }

        #endregion
    }
}
