using System.Collections.Generic;
using System.Drawing;
using System.IO;
using EmsReader.Export;

namespace EmsReader
{
    /// <summary>
    /// Copies native lists and strings into managed ones.
    /// </summary>
    internal static unsafe class Native
    {
        internal delegate T Map<N, T>(N* item) where N : unmanaged;

        internal static IList<T> List<N, T>(EmsData.Vector<N> items, Map<N, T> map) where N : unmanaged
        {
            var list = new List<T>(items.Count);
            for (int i = 0; i < items.Count; i++)
                list.Add(map(items.Items + i));
            return list;
        }

        internal static string String(char* text)
        {
            return text == null ? null : new string(text);
        }
    }

    /// <summary>
    /// Point3 struct.
    /// A point or direction in an ems file.
    /// </summary>
    public struct Point3
    {
        private double m_x;
        private double m_y;
        private double m_z;

        internal Point3(EmsData.Point3 point)
        {
            m_x = point.X;
            m_y = point.Y;
            m_z = point.Z;
        }

        #region Properties

        public double X
        {
            get { return m_x; }
        }

        public double Y
        {
            get { return m_y; }
        }

        public double Z
        {
            get { return m_z; }
        }

        #endregion // Properties
    }

    /// <summary>
    /// Solid class.
    /// Represents a machine solid in an ems file.
    /// </summary>
    public class Solid
    {
        private string m_name;
        private string m_stl_file_name;
        private Color m_color;
        private int m_axis_index;
        private bool m_is_supressed;
        private bool m_is_collision_ignored;

        internal unsafe Solid(EmsData.MachineSolid* solid)
        {
            m_name = Native.String(solid->Name);
            m_stl_file_name = Native.String(solid->StlFileName);
            m_color = Color.FromArgb(solid->Argb);
            m_axis_index = solid->AxisIndex;
            m_is_supressed = solid->IsSuppressed;
            m_is_collision_ignored = solid->IsCollisionIgnored;
        }

        /// <summary>
        /// The machine solids of a native solid list. Tool-station and jaw solids are tooling and
        /// work holding, not machine geometry, and are left out.
        /// </summary>
        internal static unsafe IList<Solid> List(EmsData.SolidVector* solids)
        {
            var list = new List<Solid>();
            for (int i = 0; i < solids->Count; i++)
            {
                EmsData.MachineSolid* solid = solids->Items + i;
                if (!Module1.IsStationSolid(solid) && !Module1.IsJawSolid(solid))
                    list.Add(new Solid(solid));
            }
            return list;
        }

        /// <summary>
        /// Removes the solids' temporary STL files.
        /// </summary>
        internal static void DeleteStlFiles(IEnumerable<Solid> solids)
        {
            foreach (var solid in solids)
            {
                if (File.Exists(solid.StlFileName))
                    File.Delete(solid.StlFileName);
            }
        }

        #region Properties

        public string Name
        {
            get { return m_name; }
        }

        /// <summary>
        /// The temporary STL file holding the solid's geometry. It is removed when the setup is
        /// disposed.
        /// </summary>
        public string StlFileName
        {
            get { return m_stl_file_name; }
        }

        public Color Color
        {
            get { return m_color; }
        }

        /// <summary>
        /// The index of the axis, in its component's axis list, that moves this solid; -1 if none.
        /// </summary>
        public int AxisIndex
        {
            get { return m_axis_index; }
        }

        public bool IsSupressed
        {
            get { return m_is_supressed; }
        }

        public bool IsCollisionIgnored
        {
            get { return m_is_collision_ignored; }
        }

        #endregion // Properties
    }

    /// <summary>
    /// Axis class.
    /// Represents a machine axis in an ems file.
    /// </summary>
    public class Axis
    {
        private string m_name;
        private EMachineAxis m_axis_type;
        private Point3 m_direction;
        private Point3 m_position;
        private bool m_use_limit;
        private double m_minimum;
        private double m_maximum;
        private ECoordAxis m_orientation;

        internal unsafe Axis(EmsData.MachineAxis* axis)
        {
            m_name = Native.String(axis->Name);
            m_axis_type = (EMachineAxis)axis->AxisType;
            m_direction = new Point3(axis->Direction);
            m_position = new Point3(axis->Position);
            m_use_limit = axis->UseLimit;
            m_minimum = axis->Minimum;
            m_maximum = axis->Maximum;
            m_orientation = (ECoordAxis)axis->Orientation;
        }

        #region Properties

        public string Name
        {
            get { return m_name; }
        }

        public EMachineAxis AxisType
        {
            get { return m_axis_type; }
        }

        public Point3 Direction
        {
            get { return m_direction; }
        }

        /// <summary>
        /// A point on the axis; the rotation centre of a rotational axis.
        /// </summary>
        public Point3 Position
        {
            get { return m_position; }
        }

        public bool UseLimit
        {
            get { return m_use_limit; }
        }

        public double Minimum
        {
            get { return m_minimum; }
        }

        public double Maximum
        {
            get { return m_maximum; }
        }

        /// <summary>
        /// The coordinate axis this axis moves along.
        /// </summary>
        public ECoordAxis Orientation
        {
            get { return m_orientation; }
        }

        #endregion // Properties
    }

    /// <summary>
    /// Station class.
    /// Represents a tool station of a turret or head in an ems file.
    /// </summary>
    public class Station
    {
        private int m_number;
        private Point3 m_tool_position;
        private bool m_is_automatic_tool_changer;
        private double m_tool_change_angle1;

        internal unsafe Station(EmsData.ToolStation* station)
        {
            m_number = station->Number;
            m_tool_position = new Point3(station->ToolPosition);
            m_is_automatic_tool_changer = station->IsAutomaticToolChanger;
            m_tool_change_angle1 = station->ToolChangeAngle1;
        }

        #region Properties

        public int Number
        {
            get { return m_number; }
        }

        public Point3 ToolPosition
        {
            get { return m_tool_position; }
        }

        public bool IsAutomaticToolChanger
        {
            get { return m_is_automatic_tool_changer; }
        }

        /// <summary>
        /// The turret angle at which this station is in cutting position.
        /// </summary>
        public double ToolChangeAngle1
        {
            get { return m_tool_change_angle1; }
        }

        #endregion // Properties
    }
}
