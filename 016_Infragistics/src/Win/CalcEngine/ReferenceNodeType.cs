namespace Infragistics.Win.CalcEngine
{
    /// <summary>
    /// NodeTypes for dependency tree.
    /// </summary>
    public enum ReferenceNodeType
    {
        /// <summary>
        /// A control like a RangeManager.
        /// </summary>
        Control,
        
        /// <summary>
        /// A data reference.
        /// </summary>
        DataReference,
        
        /// <summary>
        /// A formula.
        /// </summary>
        Formula,
        
        /// <summary>
        /// A group of cells.
        /// </summary>
        CellGroup,
            
        /// <summary>
        /// A cell.
        /// </summary>
        Cell,
            
        /// <summary>
        /// A constant value
        /// </summary>
        Constant,

        /// <summary>
        /// Like tables predefined functions in XL
        /// Functions like Total, sum and Average in a table in Excel
        /// </summary>
        PredefinedCells,
        
        /// <summary>
        /// An undefined node type.
        /// </summary>
        Undefined
    } 
}
