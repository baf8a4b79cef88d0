using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;

namespace ALDATO.ExpressionParser
{
    /// <summary>
    /// The scanning shared by the program's parsers (unit expressions, conditions, contour
    /// profiles). Each parser's Scanner adds its token patterns and skip tokens in its constructor.
    /// </summary>
    public abstract class ScannerBase<TTokenType, TToken>
        where TToken : TokenBase<TTokenType>, new()
    {
        public string Input;
        public int StartPos = 0;
        public int EndPos = 0;

        /// <summary>
        /// Tokens of the skip list that Scan passed over since Init.
        /// </summary>
        public List<TToken> Skipped;

        private Dictionary<TTokenType, Regex> patterns = new Dictionary<TTokenType, Regex>();
        private List<TTokenType> tokens = new List<TTokenType>();
        protected List<TTokenType> skipList = new List<TTokenType>();
        private readonly TTokenType eof;

        protected ScannerBase(TTokenType eof)
        {
            this.eof = eof;
        }

        /// <summary>
        /// Patterns are added in the order of the token kinds, which decides between matches of
        /// equal length.
        /// </summary>
        protected void AddPattern(TTokenType type, string pattern)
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
            Skipped = new List<TToken>();
        }

        private static TToken NewToken(int start, int end)
        {
            return new TToken { StartPos = start, EndPos = end };
        }

        /// <summary>
        /// A token of a rule, starting as an empty range at the current position. The parser widens
        /// it to the tokens of the rule.
        /// </summary>
        public TToken GetToken(TTokenType type)
        {
            TToken t = NewToken(this.StartPos, this.EndPos);
            t.Type = type;
            return t;
        }

        /// <summary>
        /// Reads the next token and moves past it, also when it is none of the expected ones.
        /// </summary>
        public TToken Scan(params TTokenType[] expectedtokens)
        {
            List<TToken> skipped;
            TToken tok = Next(expectedtokens, out skipped);
            Skipped.AddRange(skipped);
            StartPos = tok.EndPos;
            EndPos = tok.EndPos;
            return tok;
        }

        /// <summary>
        /// Returns the next token without moving past it.
        /// </summary>
        public TToken LookAhead(params TTokenType[] expectedtokens)
        {
            List<TToken> skipped;
            return Next(expectedtokens, out skipped);
        }

        /// <summary>
        /// Skips the skip tokens, then takes the longest match of the expected tokens (of all tokens
        /// when none are given). When none of them matches, the longest match of any token is
        /// returned, or a single undetermined character, so the parser can report what it found.
        /// </summary>
        private TToken Next(TTokenType[] expectedtokens, out List<TToken> skipped)
        {
            skipped = new List<TToken>();
            int pos = EndPos;
            TToken tok;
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
                tok = NewToken(Input.Length, Input.Length);
                tok.Type = eof;
                return tok;
            }

            tok = Match(pos, expectedtokens.Length == 0 ? tokens : new List<TTokenType>(expectedtokens));
            if (tok == null)
            {
                tok = Match(pos, tokens);
            }
            if (tok == null)
            {
                tok = NewToken(pos, pos + 1);
                tok.Text = Input.Substring(pos, 1);
            }
            return tok;
        }

        private TToken Match(int pos, List<TTokenType> scantokens)
        {
            TToken tok = null;
            foreach (TTokenType type in tokens)
            {
                if (!scantokens.Contains(type) || (scantokens != skipList && skipList.Contains(type)))
                {
                    continue;
                }
                Match m = patterns[type].Match(Input, pos);
                // Only a longer match replaces an earlier one, so ties go to the first token kind.
                if (m.Success && m.Length > 0 && (tok == null || m.Length > tok.Length))
                {
                    tok = NewToken(pos, pos + m.Length);
                    tok.Type = type;
                    tok.Text = m.Value;
                }
            }
            return tok;
        }
    }

    /// <summary>
    /// A token with its kind, its text and its range in the input. The tokens of rules have the
    /// range of all their tokens.
    /// </summary>
    [Serializable]
    public abstract class TokenBase<TTokenType>
    {
        private int startpos;
        private int endpos;
        private string text;

        public TTokenType Type;

        protected TokenBase(TTokenType type, int start, int end)
        {
            Type = type;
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
        public void UpdateRange(TokenBase<TTokenType> token)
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
}
