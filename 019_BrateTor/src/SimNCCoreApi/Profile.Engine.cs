/*
 * Keeps a profile's segments as one list of seven-slot object arrays, stored as a single keyless
 * value under "Segments" on the engine object, and derives every answer from that list.
 * AddComponentStartPoint, AddLineSegment and AddArcSegment all go through AddSegment. AddSegment
 * rereads the list, checks the new entry against the last one, and writes back a new array one
 * entry longer. CloseComponent appends a closing line by the same path and then sets the closed
 * flag in slot 6 of that line. After that, AddSegment refuses further lines and arcs until a new
 * start point is added. The getters reread the list on every call and select entries by position,
 * by the type in slot 0, or by counting start points.
 */
using System;
using System.Linq;
using BrateTor.SimNCApiBasics;

namespace BrateTor.SimNCCoreApi
{
    /// <summary>
    /// Profiles as given: each connected component is a start point followed by line and arc
    /// segments, kept on the engine object in the order they are added.
    /// </summary>
    public partial class Profile
    {
        /// <summary>
        /// One segment: its type, end point, arc centre and direction, material and the index of
        /// its component.
        /// </summary>
        private object[][] Segments()
        {
            object[] values;
            // The segment list is one keyless value, so Get receives null lookup arguments; the
            // result code of Get is not examined here.
            EngineValues.Get(this, "Segments", null, out values);
            // Slot 0 holds the whole list. If As yields null, the fallback gives an empty array,
            // so callers can use Length, Last and LINQ without null checks.
            return EngineValues.As<object[][]>(values, 0) ?? new object[0][];
        }

        /// <summary>
        /// Shared append path for all three public Add methods. It validates the new entry against
        /// the current list, fills in the component index, and writes back a new, longer array with
        /// Set.
        /// </summary>
        private EResult AddSegment(EProfileSegmentType i_type, SPoint2 i_endPoint, SPoint2 i_center, ERotationDirection i_direction, SMaterial i_material, out uint o_index)
        {
            object[][] segments = Segments();
            // The new entry's index is the list length before appending, for example 3 when three
            // entries exist. It is assigned before validation, so a rejected call still reports
            // that number alongside ERROR_PROFILE.
            o_index = (uint)segments.Length;
            // A line or arc needs an open component before it. An empty list is refused, and so is
            // one whose last entry has its closed flag in slot 6 set. Start points pass in both
            // cases, so a new component may begin after a closed one, or even while the previous
            // one is still open.
            if (i_type != EProfileSegmentType.START_POINT && (segments.Length == 0 || (bool)segments.Last()[6]))
                return EResult.ERROR_PROFILE;
            // The component index is the number of start points so far, minus one for lines and
            // arcs because they belong to the latest component. Example: with [start, line,
            // start], a new line gets 2 − 1 = 1, while a new start point gets 2, the index it will
            // have once appended.
            int component = segments.Count(s => (EProfileSegmentType)s[0] == EProfileSegmentType.START_POINT) - (i_type == EProfileSegmentType.START_POINT ? 0 : 1);
            // Slot layout read by every other method: 0 type, 1 end point (the point itself for a
            // start point), 2 arc centre, 3 direction, 4 material, 5 component index, 6 closed
            // flag. The flag starts false, and only CloseComponent sets it.
            object[] segment = { i_type, i_endPoint, i_center, i_direction, i_material, component, false };
            // Concat builds a fresh array one longer than the old one. The whole list is then
            // written back with count 0, the same keyless form that Segments reads.
            return EngineValues.Set(this, "Segments", 0, (object)segments.Concat(new[] { segment }).ToArray());
        }

        public EResult AddComponentStartPoint(SPoint2 i_startPoint, out uint u)
        {
            return AddSegment(EProfileSegmentType.START_POINT, i_startPoint, default(SPoint2), ERotationDirection.UNDEFINED, default(SMaterial), out u);
        }

        public EResult AddLineSegment(SPoint2 i_endPoint, SMaterial i_material, out uint u)
        {
            return AddSegment(EProfileSegmentType.LINE, i_endPoint, default(SPoint2), ERotationDirection.UNDEFINED, i_material, out u);
        }

        public EResult AddArcSegment(SPoint2 i_endPoint, SPoint2 i_center, ERotationDirection i_direction, SMaterial i_material, out uint u)
        {
            return AddSegment(EProfileSegmentType.ARC, i_endPoint, i_center, i_direction, i_material, out u);
        }

        /// <summary>
        /// Closes the last component with a line back to its start point. The direction reported
        /// is the component's orientation (counter-clockwise for a positive area).
        /// </summary>
        public EResult CloseComponent(SMaterial i_material, ERotationDirection i_direction_Desired, out ERotationDirection o_direction, out SPoint2 o_endPoint, out uint o_index)
        {
            object[][] segments = Segments();
            // The current component runs from the last start point to the end of the list.
            // FindLastIndex gives −1 when no start point exists yet.
            int start = Array.FindLastIndex(segments, s => (EProfileSegmentType)s[0] == EProfileSegmentType.START_POINT);
            o_direction = ERotationDirection.UNDEFINED;
            o_endPoint = default(SPoint2);
            o_index = 0;
            // Because start < 0 is tested first, Last is never called on an empty list, where it
            // would throw. A component that was already closed is refused, so closing twice fails
            // with ERROR_PROFILE.
            if (start < 0 || (bool)segments.Last()[6])
                return EResult.ERROR_PROFILE;
            // The closing line must end where the component began. The start point's slot 1
            // therefore becomes both the reported end point and the new line's end point.
            o_endPoint = (SPoint2)segments[start][1];
            // The append goes through AddSegment, which writes a new array. A failure there is
            // passed on unchanged, and the direction stays UNDEFINED.
            EResult result = AddLineSegment(o_endPoint, i_material, out o_index);
            if (result != EResult.SUCCESS)
                return result;
            // The list is reread after the append, because the array held before AddLineSegment
            // does not contain the closing line.
            segments = Segments();
            double area = 0.0;
            // Shoelace sum over consecutive end points, from the start point through the closing
            // line; that line ends at the start point, so the polygon is closed. Arcs count only
            // by their end points, as chords. Example: the square (0,0),(1,0),(1,1),(0,1),(0,0)
            // gives terms 0, 1, 1 and 0, summing to 2, which is twice the signed area.
            for (int i = start + 1; i < segments.Length; i++)
            {
                SPoint2 a = (SPoint2)segments[i - 1][1], b = (SPoint2)segments[i][1];
                area += a.X * b.Y - b.X * a.Y;
            }
            // Only the sign of the sum is used. Positive gives CCW and negative gives CW. Exactly
            // zero, as for a start point closed onto itself, leaves UNDEFINED.
            o_direction = area > 0.0 ? ERotationDirection.CCW : area < 0.0 ? ERotationDirection.CW : ERotationDirection.UNDEFINED;
            // The flag goes on the closing line, which is now the last entry. That is the entry
            // AddSegment and this method test through segments.Last().
            segments[segments.Length - 1][6] = true;
            // The flagged array is written back explicitly, so the flag is stored and not left
            // only on the array that Segments returned.
            return EngineValues.Set(this, "Segments", 0, (object)segments);
        }

        public EResult GetNumberOfSegments(out uint u)
        {
            // Counts every entry, start points included. A closed triangle reports 4: one start
            // point and three lines.
            u = (uint)Segments().Length;
            return EngineValues.Check(this);
        }

        public EResult GetNumberOfConnectedComponents(out uint u)
        {
            // Components are counted by their start points, whether or not they were closed.
            u = (uint)Segments().Count(s => (EProfileSegmentType)s[0] == EProfileSegmentType.START_POINT);
            return EngineValues.Check(this);
        }

        /// <summary>
        /// Common lookup for the segment getters. A segment's start point is the previous entry's
        /// end point; index 0 has no previous entry, so the default point is used. An index past
        /// the end gives ERROR_INVALID_INDEX_USED and a null segment. A type mismatch gives
        /// ERROR_WRONG_TYPE but still returns the segment.
        /// </summary>
        private EResult Segment(uint i_index, EProfileSegmentType? i_type, out object[] o_segment, out SPoint2 o_startPoint)
        {
            object[][] segments = Segments();
            o_segment = i_index < segments.Length ? segments[i_index] : null;
            o_startPoint = o_segment != null && i_index > 0 ? (SPoint2)segments[i_index - 1][1] : default(SPoint2);
            if (o_segment == null)
                return EResult.ERROR_INVALID_INDEX_USED;
            return i_type == null || (EProfileSegmentType)o_segment[0] == i_type ? EResult.SUCCESS : EResult.ERROR_WRONG_TYPE;
        }

        public EResult GetSegmentType(uint i_index, out EProfileSegmentType profileSegmentType)
        {
            object[] segment;
            SPoint2 start;
            EResult result = Segment(i_index, null, out segment, out start);
            // On an invalid index the type falls back to START_POINT, so callers must check the
            // result code before relying on it.
            profileSegmentType = segment == null ? EProfileSegmentType.START_POINT : (EProfileSegmentType)segment[0];
            return result;
        }

        public EResult GetComponentStartPoint(uint i_index, out SPoint2 lo_Point2)
        {
            // Here i_index counts components, not segments: it selects the n-th start point in
            // list order. ElementAtOrDefault gives null past the end, and also when a large uint
            // becomes negative in the int cast.
            object[] start = Segments().Where(s => (EProfileSegmentType)s[0] == EProfileSegmentType.START_POINT).ElementAtOrDefault((int)i_index);
            lo_Point2 = start == null ? default(SPoint2) : (SPoint2)start[1];
            return start == null ? EResult.ERROR_INVALID_INDEX_USED : EResult.SUCCESS;
        }

        public EResult GetLineSegment(uint i_index, out SPoint2 o_startPoint, out SPoint2 o_endPoint, out SMaterial o_material)
        {
            object[] segment;
            EResult result = Segment(i_index, EProfileSegmentType.LINE, out segment, out o_startPoint);
            // The outputs come from the entry even when Segment reported ERROR_WRONG_TYPE. They
            // fall back to defaults only when the index was out of range.
            o_endPoint = segment == null ? default(SPoint2) : (SPoint2)segment[1];
            o_material = segment == null ? default(SMaterial) : (SMaterial)segment[4];
            return result;
        }

        public EResult GetArcSegment(uint i_index, out SPoint2 o_startPoint, out SPoint2 o_endPoint, out SPoint2 o_center, out ERotationDirection o_arcDirection, out SMaterial o_material)
        {
            object[] segment;
            EResult result = Segment(i_index, EProfileSegmentType.ARC, out segment, out o_startPoint);
            // As in GetLineSegment, a wrong type still fills the outputs from the entry. Slot 2 is
            // the centre and slot 3 the direction given to AddArcSegment.
            o_endPoint = segment == null ? default(SPoint2) : (SPoint2)segment[1];
            o_center = segment == null ? default(SPoint2) : (SPoint2)segment[2];
            o_arcDirection = segment == null ? ERotationDirection.UNDEFINED : (ERotationDirection)segment[3];
            o_material = segment == null ? default(SMaterial) : (SMaterial)segment[4];
            return result;
        }

        /// <summary>Box of the profile's points; an arc adds its whole circle.</summary>
        public EResult GetBoundingBox(out SPoint2 o_minPt, out SPoint2 o_maxPt)
        {
            // Double.MinValue is the most negative finite double, so the maxima start below any
            // coordinate. With no segments, these starting values are returned as they are.
            double x0 = Double.MaxValue, y0 = Double.MaxValue, x1 = Double.MinValue, y1 = Double.MinValue;
            object[][] segments = Segments();
            for (int i = 0; i < segments.Length; i++)
            {
                SPoint2 p = (SPoint2)segments[i][1];
                double r = 0.0;
                // An arc widens the box by its whole circle. The circle is centred on the arc
                // centre, and its radius is the distance from the end point to the centre.
                // Example: end point (3,0) and centre (0,0) give r = 3 and a box from (−3,−3) to
                // (3,3). The arc's start point is covered by the previous entry.
                if ((EProfileSegmentType)segments[i][0] == EProfileSegmentType.ARC)
                {
                    SPoint2 c = (SPoint2)segments[i][2];
                    r = Math.Sqrt((p.X - c.X) * (p.X - c.X) + (p.Y - c.Y) * (p.Y - c.Y));
                    p = c;
                }
                x0 = Math.Min(x0, p.X - r); y0 = Math.Min(y0, p.Y - r);
                x1 = Math.Max(x1, p.X + r); y1 = Math.Max(y1, p.Y + r);
            }
            o_minPt = new SPoint2(x0, y0);
            o_maxPt = new SPoint2(x1, y1);
            // An empty list returns WARNING_EMPTY_BBOX together with the inverted box. Otherwise
            // the code comes from EngineValues.Check.
            return segments.Length == 0 ? EResult.WARNING_EMPTY_BBOX : EngineValues.Check(this);
        }
    }
}
