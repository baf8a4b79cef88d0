namespace Infragistics.Win.UltraWinDataSource {
    /// <summary>
    /// Collection of child rows (the top level collection of rows).
    /// </summary>
    [System.Serializable]
    [System.ComponentModel.ListBindable(false)]
    [System.ComponentModel.TypeConverter(typeof(System.ComponentModel.ExpandableObjectConverter))]
    internal class UltraDataRootRowsCollection : UltraDataRowsCollection
    {
        #region Constructor

        /// <summary>
        /// Passes null as the parent row to the base constructor, which makes this collection the
        /// top level of rows for the given band rather than the children of some row.
        /// </summary>
        internal UltraDataRootRowsCollection(UltraDataBand band)
            : base(band, null)
        {
        }

		#endregion Constructor

		// Disable warning for empty protected serialization constructor.
		#pragma warning disable 1591
		protected UltraDataRootRowsCollection(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
			: base(info, context)
		{
		}
		#pragma warning restore 1591
	}
}
