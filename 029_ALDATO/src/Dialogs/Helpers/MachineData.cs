/*
 * Builds a typed DataSet in code: five tables with their own row classes, and three relations
 * chaining the owner, category, custom setting and enum tables. TypedTable supplies column setup,
 * row creation that fills the columns after the key, and typed indexing and enumeration. Each
 * concrete table overrides NewRowFromBuilder so that NewRow returns its row class, which the casts
 * in TypedTable and the row accessors rely on. Row accessors read columns by name: value-typed
 * ones cast and throw on DBNull, while string ones read with as and give null. The Add...Row
 * methods of the tree tables take the parent row and store its _id as the child's link.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace ALDATO.Dialogs.Helpers
{
    /// <summary>
    /// The machine wizard's data set: the axes grid (Axes) and the custom settings tree
    /// (Owners → Categories → CustomSettings → UserDefinedEnum). Each table keys its rows by _id;
    /// a child row names its parent's _id in _owner, _category or _customSetting.
    /// </summary>
    public class MachineData : DataSet
    {
        public MachineData()
        {
            // The DataSet name becomes the root element of the XML the set writes and reads, so
            // stored data depends on it.
            DataSetName = "MachineData";
            Axes = new AxesDataTable();
            Owners = new OwnersDataTable();
            Categories = new CategoriesDataTable();
            CustomSettings = new CustomSettingsDataTable();
            UserDefinedEnum = new UserDefinedEnumDataTable();
            // The tables must belong to this set before Relations.Add, since a relation's columns
            // have to come from tables of the same set.
            Tables.AddRange(new DataTable[] { Axes, Owners, Categories, CustomSettings, UserDefinedEnum });
            // Each relation also adds a unique constraint on the parent _id and a foreign-key
            // constraint on the child link. A child whose link names no existing parent _id is
            // therefore rejected, and deleting a parent cascades to its children under the default
            // delete rule.
            Relations.Add("Owners_Categories", Owners.Columns["_id"], Categories.Columns["_owner"]);
            Relations.Add("Categories_CustomSettings", Categories.Columns["_id"], CustomSettings.Columns["_category"]);
            Relations.Add("CustomSettings_UserDefinedEnum", CustomSettings.Columns["_id"], UserDefinedEnum.Columns["_customSetting"]);
        }

        public AxesDataTable Axes { get; }
        public OwnersDataTable Owners { get; }
        public CategoriesDataTable Categories { get; }
        public CustomSettingsDataTable CustomSettings { get; }
        public UserDefinedEnumDataTable UserDefinedEnum { get; }

        /// <summary>A table whose rows are of type <typeparamref name="TRow"/> and can be enumerated as such.</summary>
        public abstract class TypedTable<TRow> : DataTable, IEnumerable<TRow> where TRow : DataRow
        {
            protected TypedTable(string name) : base(name) { }

            /// <summary>
            /// A key column becomes the table's only primary key. An int key also auto-increments,
            /// with seed 0 and step 1, so the first rows get _id 0, 1, 2 and AddRow can leave it
            /// unset.
            /// </summary>
            protected DataColumn Add(string name, Type type, bool key = false)
            {
                var column = Columns.Add(name, type);
                if (key)
                {
                    column.AutoIncrement = type == typeof(int);
                    PrimaryKey = new[] { column };
                }
                return column;
            }

            /// <summary>
            /// Fills values from column 1 onwards and skips the key in column 0, so values must
            /// follow the column order after _id; null becomes DBNull. Example:
            /// AddOwnersRow("Main") sets column 1, name, and the auto-increment supplies _id.
            /// Passing more values than columns throws on the index, and Rows.Add throws on a
            /// constraint violation.
            /// </summary>
            protected TRow AddRow(params object[] values)
            {
                // The cast holds because the derived table's NewRowFromBuilder creates TRow.
                var row = (TRow)NewRow();
                for (int i = 0; i < values.Length; i++)
                    row[i + 1] = values[i] ?? DBNull.Value;
                Rows.Add(row);
                return row;
            }

            public int Count => Rows.Count;

            /// <summary>
            /// Indexes by position in Rows, not by _id; an index out of range throws.
            /// </summary>
            public TRow this[int index] => (TRow)Rows[index];

            /// <summary>
            /// Tells DataTable which row class to use when it builds arrays of rows, such as the
            /// results of Select.
            /// </summary>
            protected override Type GetRowType() => typeof(TRow);

            public IEnumerator<TRow> GetEnumerator() => Rows.Cast<TRow>().GetEnumerator();

            IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
        }

        public class AxesDataTable : TypedTable<AxesRow>
        {
            public AxesDataTable() : base("Axes")
            {
                // The key here is long, so it gets no auto-increment: each caller supplies the id,
                // and a duplicate id throws on Rows.Add.
                Add("_id", typeof(long), true);
                Add("Kind", typeof(int));
                Add("ownerDesc", typeof(string));
                Add("name", typeof(string));
                Add("useLimits", typeof(bool));
                Add("lowerLimit", typeof(double));
                Add("upperLimit", typeof(double));
                Add("rapidFeedrate", typeof(double));
                Add("maxFeedrate", typeof(double));
            }

            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) => new AxesRow(builder);

            public AxesRow AddAxesRow(long id, int kind, string ownerDesc, string name, bool useLimits, double lowerLimit,
                double upperLimit, double rapidFeedrate, double maxFeedrate)
            {
                var row = (AxesRow)NewRow();
                // ItemArray sets all nine columns in order, key included, unlike AddRow, which
                // skips column 0.
                row.ItemArray = new object[] { id, kind, ownerDesc, name, useLimits, lowerLimit, upperLimit, rapidFeedrate, maxFeedrate };
                Rows.Add(row);
                return row;
            }
        }

        public class AxesRow : DataRow
        {
            internal AxesRow(DataRowBuilder builder) : base(builder) { }

            /// <summary>
            /// Casts unbox to the exact column type set in AxesDataTable; reading a DBNull value
            /// throws InvalidCastException.
            /// </summary>
            public long _id => (long)this["_id"];
            public int Kind => (int)this["Kind"];
            public string ownerDesc => (string)this["ownerDesc"];
            public string name { get => (string)this["name"]; set => this["name"] = value; }
            public bool useLimits { get => (bool)this["useLimits"]; set => this["useLimits"] = value; }
            public double lowerLimit { get => (double)this["lowerLimit"]; set => this["lowerLimit"] = value; }
            public double upperLimit { get => (double)this["upperLimit"]; set => this["upperLimit"] = value; }
            public double rapidFeedrate { get => (double)this["rapidFeedrate"]; set => this["rapidFeedrate"] = value; }
            public double maxFeedrate { get => (double)this["maxFeedrate"]; set => this["maxFeedrate"] = value; }
        }

        public class OwnersDataTable : TypedTable<OwnersRow>
        {
            public OwnersDataTable() : base("Owners")
            {
                Add("_id", typeof(int), true);
                Add("name", typeof(string));
            }

            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) => new OwnersRow(builder);

            public OwnersRow AddOwnersRow(string name) => AddRow(name);
        }

        public class OwnersRow : DataRow
        {
            internal OwnersRow(DataRowBuilder builder) : base(builder) { }

            public int _id => (int)this["_id"];
            public string name { get => (string)this["name"]; set => this["name"] = value; }

            /// <summary>
            /// The categories whose _owner equals this row's _id, found through the relation; the
            /// cast works because Categories creates CategoriesRow objects.
            /// </summary>
            public CategoriesRow[] GetCategoriesRows() => GetChildRows("Owners_Categories").Cast<CategoriesRow>().ToArray();
        }

        public class CategoriesDataTable : TypedTable<CategoriesRow>
        {
            public CategoriesDataTable() : base("Categories")
            {
                Add("_id", typeof(int), true);
                Add("_owner", typeof(int));
                Add("name", typeof(string));
            }

            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) => new CategoriesRow(builder);

            /// <summary>
            /// Links by the owner's _id, so the owner must already be in Owners or the foreign-key
            /// constraint rejects the new row.
            /// </summary>
            public CategoriesRow AddCategoriesRow(OwnersRow owner, string name) => AddRow(owner._id, name);
        }

        public class CategoriesRow : DataRow
        {
            internal CategoriesRow(DataRowBuilder builder) : base(builder) { }

            public int _id => (int)this["_id"];
            public int _owner => (int)this["_owner"];
            public string name { get => (string)this["name"]; set => this["name"] = value; }

            /// <summary>
            /// Null when this row has no _owner value.
            /// </summary>
            public OwnersRow OwnersRow => (OwnersRow)GetParentRow("Owners_Categories");

            public CustomSettingsRow[] GetCustomSettingsRows() => GetChildRows("Categories_CustomSettings").Cast<CustomSettingsRow>().ToArray();
        }

        /// <summary>
        /// The settings grid edits the default in the column Value2 and the inch default, which may
        /// be unset, in Default2.
        /// </summary>
        public class CustomSettingsDataTable : TypedTable<CustomSettingsRow>
        {
            public CustomSettingsDataTable() : base("CustomSettings")
            {
                Add("_id", typeof(int), true);
                Add("_category", typeof(int));
                Add("caption", typeof(string));
                Add("description", typeof(string));
                Add("visible", typeof(bool));
                Add("readOnly", typeof(bool));
                // The column is ClCode, while the row property that reads it is clCode.
                Add("ClCode", typeof(int));
                Add("key", typeof(string));
                Add("Type", typeof(string));
                Add("Value2", typeof(string));
                Add("Default2", typeof(string));
            }

            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) => new CustomSettingsRow(builder);

            /// <summary>
            /// The values follow the column order after _id: _default lands in Value2 and
            /// defaultInch in Default2, and AddRow stores a null defaultInch as DBNull.
            /// </summary>
            public CustomSettingsRow AddCustomSettingsRow(CategoriesRow category, string caption, string description, bool visible,
                bool readOnly, int clCode, string key, string type, string _default, string defaultInch)
                => AddRow(category._id, caption, description, visible, readOnly, clCode, key, type, _default, defaultInch);
        }

        public class CustomSettingsRow : DataRow
        {
            internal CustomSettingsRow(DataRowBuilder builder) : base(builder) { }

            public int _id => (int)this["_id"];
            public int _category => (int)this["_category"];
            /// <summary>
            /// Read with as, so a DBNull caption gives null instead of throwing, unlike the bool
            /// and int accessors.
            /// </summary>
            public string caption { get => this["caption"] as string; set => this["caption"] = value; }
            public string description { get => this["description"] as string; set => this["description"] = value; }
            public bool visible { get => (bool)this["visible"]; set => this["visible"] = value; }
            public bool readOnly { get => (bool)this["readOnly"]; set => this["readOnly"] = value; }
            public int clCode { get => (int)this["ClCode"]; set => this["ClCode"] = value; }
            public string key { get => this["key"] as string; set => this["key"] = value; }
            public string type { get => this["Type"] as string; set => this["Type"] = value; }
            public string _default { get => this["Value2"] as string; set => this["Value2"] = value; }
            /// <summary>
            /// A null inch default is written as DBNull, so IsdefaultInchNull reports true
            /// afterwards and the getter gives null.
            /// </summary>
            public string defaultInch { get => this["Default2"] as string; set => this["Default2"] = (object)value ?? DBNull.Value; }

            public bool IsdefaultInchNull() => IsNull("Default2");

            public CategoriesRow CategoriesRow => (CategoriesRow)GetParentRow("Categories_CustomSettings");

            /// <summary>
            /// The enum entries whose _customSetting equals this row's _id.
            /// </summary>
            public UserDefinedEnumRow[] GetUserDefinedEnumRows() => GetChildRows("CustomSettings_UserDefinedEnum").Cast<UserDefinedEnumRow>().ToArray();
        }

        public class UserDefinedEnumDataTable : TypedTable<UserDefinedEnumRow>
        {
            public UserDefinedEnumDataTable() : base("UserDefinedEnum")
            {
                Add("_id", typeof(int), true);
                Add("_customSetting", typeof(int));
                Add("key", typeof(string));
                Add("caption", typeof(string));
                Add("value", typeof(string));
            }

            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) => new UserDefinedEnumRow(builder);

            public UserDefinedEnumRow AddUserDefinedEnumRow(CustomSettingsRow setting, string key, string caption, string value)
                => AddRow(setting._id, key, caption, value);
        }

        public class UserDefinedEnumRow : DataRow
        {
            internal UserDefinedEnumRow(DataRowBuilder builder) : base(builder) { }

            public int _id => (int)this["_id"];
            public int _customSetting => (int)this["_customSetting"];
            public string key { get => this["key"] as string; set => this["key"] = value; }
            public string caption { get => this["caption"] as string; set => this["caption"] = value; }
            /// <summary>
            /// Inside the setter, value is the setter's argument, which is written to the column
            /// named value.
            /// </summary>
            public string value { get => this["value"] as string; set => this["value"] = value; }

            /// <summary>
            /// Null when this row has no _customSetting value.
            /// </summary>
            public CustomSettingsRow CustomSettingsRow => (CustomSettingsRow)GetParentRow("CustomSettings_UserDefinedEnum");
        }
    }
}
