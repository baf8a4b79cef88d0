/*
 * Holds the reference-position table as two typed DataTables joined by a relation from a
 * position's _id to the axis values' _idReferencePosition. Each row type gets typed properties
 * over its columns. The constructor builds both tables and links them. Rows are added through each
 * table's Add…Row method, which passes the column values after _id in the order they are declared.
 */
using System;
using System.Data;
using ALDATO.Dialogs.Helpers;

namespace ALDATO.Dialogs
{
    /// <summary>
    /// The reference-position table's data set: the reference positions (_id, Name) and their axis
    /// values (_id, _idReferencePosition, ComponentName, Value). A position's _id is the tag its
    /// node gets back; it counts from 1, as 0 stands for no position. Removing a position removes
    /// its axis values.
    /// </summary>
    public class RPTableData : DataSet
    {
        public RPTableData()
        {
            DataSetName = "RPTableData";
            ReferencePositions = new ReferencePositionsDataTable();
            AxisValues = new AxisValuesDataTable();
            Tables.Add(ReferencePositions);
            Tables.Add(AxisValues);
            // The relation adds a foreign-key constraint that cascades on delete, which is how a
            // removed position takes its axis values with it. While constraints are enforced, an
            // axis value whose _idReferencePosition names no position is rejected.
            Relations.Add("ReferencePositions_AxisValues", ReferencePositions.Columns["_id"], AxisValues.Columns["_idReferencePosition"]);
        }

        public ReferencePositionsDataTable ReferencePositions { get; }
        public AxisValuesDataTable AxisValues { get; }

        public class ReferencePositionsDataTable : MachineData.TypedTable<ReferencePositionsRow>
        {
            public ReferencePositionsDataTable() : base("ReferencePositions")
            {
                // The seed makes the first added position get _id 1 and the next one 2.
                Add("_id", typeof(int), true).AutoIncrementSeed = 1;
                Add("Name", typeof(string));
            }

            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) => new ReferencePositionsRow(builder);

            /// <summary>
            /// Only Name is passed, so the table fills in _id.
            /// </summary>
            public ReferencePositionsRow AddReferencePositionsRow(string name) => AddRow(name);
        }

        public class ReferencePositionsRow : DataRow
        {
            internal ReferencePositionsRow(DataRowBuilder builder) : base(builder) { }

            public int _id => (int)this["_id"];
            public string Name { get => this["Name"] as string; set => this["Name"] = value; }
        }

        public class AxisValuesDataTable : MachineData.TypedTable<AxisValuesRow>
        {
            public AxisValuesDataTable() : base("AxisValues")
            {
                Add("_id", typeof(int), true);
                Add("_idReferencePosition", typeof(int));
                Add("ComponentName", typeof(string));
                Add("Value", typeof(double));
            }

            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) => new AxisValuesRow(builder);

            /// <summary>
            /// The idReferencePosition value must be the _id of a position already in
            /// ReferencePositions.
            /// </summary>
            public AxisValuesRow AddAxisValuesRow(int idReferencePosition, string componentName, double value)
                => AddRow(idReferencePosition, componentName, value);
        }

        public class AxisValuesRow : DataRow
        {
            internal AxisValuesRow(DataRowBuilder builder) : base(builder) { }

            public int _id => (int)this["_id"];
            public int _idReferencePosition => (int)this["_idReferencePosition"];
            public string ComponentName { get => this["ComponentName"] as string; set => this["ComponentName"] = value; }
            /// <summary>
            /// An unset Value cell holds DBNull, and the cast to double throws on it.
            /// </summary>
            public double Value { get => (double)this["Value"]; set => this["Value"] = value; }
        }
    }
}
