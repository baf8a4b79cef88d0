/*
 * Rule and token kinds for a condition grammar with logic, comparison, arithmetic, properties and
 * functions.
 */
namespace ALDATO.Design.Condition
{
    public enum TokenType
    {
        _NONE_, _UNDETERMINED_,
        Start, LogicOrExpr, LogicAndExpr, CompExpr, AddExpr, MultExpr, Atom, EOF,
LOGIC_AND, LOGIC_OR, NOT_OP, COMP_OP, ADD_OP, MULT_OP,
DOT, PROPERTY, FUNCTION, PAREN_O, PAREN_C, NUMBER, NAME,
WS
    }
}
