namespace ALDATO.Document_Panels
{
    /// <summary>
    /// Members are ordered from least to most disruptive response, with Ignore as the default of 0.
    /// </summary>
    public enum CollisionHandling
    {
        Ignore,
        Highlight,
        Stop,
        // The axis nodes test against None and record collisions under Record.
        None = Ignore,
        Record = Highlight
    }
}
