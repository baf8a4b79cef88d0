namespace ALDATO.ProjectPanels.Helpers
{
    /// <summary>
    /// Update codes a project document sends to its views (MDIDocument.UpdateAllViews).
    /// </summary>
    static class UpdateAction
    {
        /// <summary>The external components changed; the data is an ECCUpdate (see MprjView.OnUpdate).</summary>
        public const int UIDrefreshECC = 42;
    }
}
