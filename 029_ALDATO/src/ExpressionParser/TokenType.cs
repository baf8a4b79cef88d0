/*
 * Rule and token kinds for an arithmetic expression grammar with signs, brackets, numbers,
 * constants and units.
 */
namespace ALDATO.ExpressionParser
{
    public enum TokenType
    {
        _NONE_,
        _UNDETERMINED_,
        Start,
        AddExpr,
        MultExpr,
        PrefixExpr,
        Atom,
        EOF,
        PLUSMINUS,
        MULTDIV,
        BROPEN,
        BRCLOSE,
        NUMBER,
        CONSTANT,
        UNIT,
        WHITESPACE,
    }
}
