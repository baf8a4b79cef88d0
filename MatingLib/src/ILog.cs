namespace MatingLib
{
    /// <summary>
    /// Log sink of the library. Callers name it to tell it apart from other ILog types; the
    /// library writes no log of its own, so it declares no members.
    /// </summary>
    public interface ILog
    {
    }
}
