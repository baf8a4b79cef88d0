namespace BrateTor.SimNCCoreApi {
    using System;
    using BrateTor.SimNCApiBasics;

    /// <summary>
    /// Profiles represent 3D line sets in 2D, modeling a cross-section of a Solid in X and Y. Closed profiles specify a Solid's surface and can thus be
    /// used to generate closed 3D Solids by revolving them around a spindle axis via
    /// <see cref="Solid.UpdateRevolveState">Solid.UpdateRevolveState</see>. Profiles can be used to generate
    /// cutting profiles for back transform integration with <see cref="BackTran">BackTran</see>.
    /// </summary>
    public partial class Profile: BaseClass {

        ///-------------------------------------------------------------------------------------------------- 
        /// <summary>
        /// Protected constructor to prevent from external inheritance.
        /// </summary>
        /// <remarks>
        /// This constructor is not intended to be used.
        /// </remarks> 
        ///-------------------------------------------------------------------------------------------------- 
        protected Profile() {
        }

        ///-------------------------------------------------------------------------------------------------- 
        /// <summary>
        /// Returns the handle type of a Profile.
        /// </summary>
        /// <remarks>
        /// This property is not intended to be used.
        /// </remarks>
        /// <value> Returns EHandleType.PROFILE.</value> 
        ///-------------------------------------------------------------------------------------------------- 
        override public EHandleType HandleType {
            // The value is fixed, so every Profile reports the same handle type whatever it holds.
            get {
                return EHandleType.PROFILE;
            }
        }

        ///-------------------------------------------------------------------------------------------------- 
        ///<summary>
        /// Adds an arc segment to a Profile.
        /// </summary>
        /// <param name="i_endPoint">End point of arc from <see cref="SPoint2">SPoint2</see> type. The start point is the last point
        ///                         added to the current Profile.</param>
        /// <param name="i_center">Center of arc from <see cref="SPoint2">SPoint2</see> type.</param>
        /// <param name="i_direction">Direction of arc from <see cref="ERotationDirection">ERotationDirection</see> type.</param>
        /// <param name="i_material">Material of arc from <see cref="SMaterial">SMaterial</see> type.</param>
        /// <returns>Returns index of added arc as uint type.</returns>
        ///-------------------------------------------------------------------------------------------------- 
        public uint XAddArcSegment(SPoint2 i_endPoint, SPoint2 i_center, ERotationDirection i_direction, SMaterial i_material) {
            // The pattern below repeats in every X-method. The non-throwing overload is called
            // first, and any result other than SUCCESS becomes a SimNCException built from that
            // code. On failure the out value is never returned to the caller.
            EResult lo_result;
            // This starts at 0 so the variable is definitely assigned. On success the core
            // overwrites it with the arc's index.
            UInt32 u = 0;
            // The arc starts at the last point added to this Profile, so a component start point
            // must already exist. Otherwise the core reports a failure, which is thrown below.
            lo_result = this.AddArcSegment(i_endPoint, i_center, i_direction, i_material, out u);
            if (lo_result != EResult.SUCCESS) {
                // The exception wraps the raw core code in BSInfo, so callers can inspect the
                // exact failure.
                throw new SimNCException(new BSInfo(lo_result));
            }
            return u;
        }

        ///-------------------------------------------------------------------------------------------------- 
        ///<summary>
        /// Starts a new 2D Profile section by adding the start point to a sequence of line and arc segments of a Profile.
        /// </summary>
        /// <param name="i_startPoint">Start point of the section from <see cref="SPoint2">SPoint2</see> type.</param>
        /// <returns>Returns index of added connected component start point as uint type.</returns>
        ///-------------------------------------------------------------------------------------------------- 
        public uint XAddComponentStartPoint(SPoint2 i_startPoint) {
            // Each call opens a new connected component. Later line and arc segments chain from
            // this point until the component is closed.
            EResult lo_result;
            UInt32 u = 0;
            // The index returned here is what XGetComponentStartPoint and XGetSegmentType expect.
            lo_result = this.AddComponentStartPoint(i_startPoint, out u);
            if (lo_result != EResult.SUCCESS) {
                throw new SimNCException(new BSInfo(lo_result));
            }
            return u;
        }

        ///-------------------------------------------------------------------------------------------------- 
        ///<summary>
        /// Adds a line segment to a Profile.
        /// </summary>
        /// <param name="i_endPoint">End point of the line in <see cref="SPoint2">SPoint2</see> type. The start point is the last point added to the
        ///                         current Profile.</param>
        /// <param name="i_material">Material of the line from <see cref="SMaterial">SMaterial</see> type.</param>
        /// <returns>Returns index of added line segment as uint type.</returns>
        ///-------------------------------------------------------------------------------------------------- 
        public uint XAddLineSegment(SPoint2 i_endPoint, SMaterial i_material) {
            // The line runs from the last point added to i_endPoint. A line whose end point equals
            // the current point is passed to the core as is, with no check here.
            EResult lo_result;
            UInt32 u = 0;
            // Line, arc and start-point indices come back through the same out parameter. The doc
            // comments use them with XGetSegmentType, so the three Add methods appear to share one
            // index sequence.
            lo_result = this.AddLineSegment(i_endPoint, i_material, out u);
            if (lo_result != EResult.SUCCESS) {
                throw new SimNCException(new BSInfo(lo_result));
            }
            return u;
        }

        ///-------------------------------------------------------------------------------------------------- 
        ///<summary>
        /// Closes the current Profile component defined by the last start point followed by some line and arc segments.
        /// </summary>
        /// <param name="i_material">Material used for the closing segment from <see cref="SMaterial">SMaterial</see> type.</param>
        /// <param name="i_direction_Desired">Direction of the closing arc from <see cref="ERotationDirection">ERotationDirection</see> type.
        ///                                  If that wish was obeyed, will be indicated in
        ///                                  <paramref name="o_direction">o_direction</paramref>.</param>
        /// <param name="o_direction">If direction was obeyed, will be indicated here from <see cref="ERotationDirection">ERotationDirection</see> type.</param>
        /// <param name="o_endPoint">Start point of the closing arc segment from <see cref="SPoint2">SPoint2</see> type.</param>
        /// <param name="o_index">If closing arc segment was added, index is provided here as uint type.</param>
        ///-------------------------------------------------------------------------------------------------- 
        public void XCloseComponent(SMaterial i_material, ERotationDirection i_direction_Desired, out ERotationDirection o_direction,
            out SPoint2 o_endPoint, out uint o_index) {
            // The desired direction is only a wish. o_direction reports the direction actually
            // used, and o_index and o_endPoint describe the closing segment. On failure the
            // exception replaces all three outputs.
            EResult lo_result = this.CloseComponent(i_material, i_direction_Desired, out o_direction, out o_endPoint, out o_index);
            if (lo_result != EResult.SUCCESS) {
                throw new SimNCException(new BSInfo(lo_result));
            }
        }

        ///-------------------------------------------------------------------------------------------------- 
        ///<summary>
        /// Generates a new Profile wrapper instance.
        /// </summary>
        /// <returns>Returns handle to a new Profile instance.</returns>
        ///-------------------------------------------------------------------------------------------------- 
        public static Profile XCreate() {
            // The static Create fills lo_profile. If it fails, the null reference is never handed
            // out, because the throw comes first.
            EResult lo_result;
            Profile lo_profile = null;
            lo_result = Create(out lo_profile);
            if (lo_result != EResult.SUCCESS) {
                throw new SimNCException(new BSInfo(lo_result));
            }
            return lo_profile;
        }

        ///-------------------------------------------------------------------------------------------------- 
        ///<summary>
        /// Returns an arc segment of a profile by its index.
        /// </summary>
        /// <param name="i_index">Index of arc segment as uint type. Indices are retrieved by the Add...Segment(…) method.</param>
        /// <param name="o_startPoint">Start point of the arc segment in <see cref="SPoint2">SPoint2</see> type.</param>
        /// <param name="o_endPoint">End point of the arc segment in <see cref="SPoint2">SPoint2</see> type.</param>
        /// <param name="o_center">Center of the arc segment from <see cref="SPoint2">SPoint2</see> type.</param>
        /// <param name="o_arcDirection">Arc direction specified in <see cref="ERotationDirection">ERotationDirection</see> type.</param>
        /// <param name="o_material">Material of the arc segment from <see cref="SMaterial">SMaterial</see> type.</param>
        ///-------------------------------------------------------------------------------------------------- 
        public void XGetArcSegment(uint i_index, out SPoint2 o_startPoint, out SPoint2 o_endPoint,
            out SPoint2 o_center, out ERotationDirection o_arcDirection, out SMaterial o_material) {
            // The index must address an arc. A line or start-point index is passed to the core as
            // is, and any failure it reports becomes an exception.
            EResult lo_result = this.GetArcSegment(i_index, out o_startPoint, out o_endPoint, out o_center, out o_arcDirection, out o_material);
            if (lo_result != EResult.SUCCESS) {
                throw new SimNCException(new BSInfo(lo_result));
            }
        }

        ///-------------------------------------------------------------------------------------------------- 
        ///<summary>
        /// Calculates the bounding box of a Profile.
        /// </summary>
        /// <param name="o_minPt">Lower left corner of bounding box in <see cref="SPoint2">SPoint2</see> type.</param>
        /// <param name="o_maxPt">Upper right corner of bounding box in <see cref="SPoint2">SPoint2</see> type.</param>
        ///-------------------------------------------------------------------------------------------------- 
        public void XGetBoundingBox(out SPoint2 o_minPt, out SPoint2 o_maxPt) {
            // The result is a 2D box from lower left to upper right. What the core returns for an
            // empty Profile is not decided here.
            EResult lo_result = this.GetBoundingBox(out o_minPt, out o_maxPt);
            if (lo_result != EResult.SUCCESS) {
                throw new SimNCException(new BSInfo(lo_result));
            }
        }

        ///-------------------------------------------------------------------------------------------------- 
        ///<summary>
        /// Returns the start point of a connected component by index of the corresponding component start segment.
        /// </summary>
        /// <param name="i_index">Index of component start segment retrieved by
        /// <see cref="AddComponentStartPoint">AddComponentStartPoint</see> as uint type.</param>
        /// <returns>Returns the start point of the addressed component from <see cref="SPoint2">SPoint2</see> type.</returns>
        ///-------------------------------------------------------------------------------------------------- 
        public SPoint2 XGetComponentStartPoint(uint i_index) {
            EResult lo_result;
            SPoint2 lo_Point2;
            // This value is only an initializer. The out call below always overwrites it.
            lo_Point2 = new SPoint2();
            // i_index must come from XAddComponentStartPoint, not from a line or arc Add call.
            lo_result = this.GetComponentStartPoint(i_index, out lo_Point2);
            if (lo_result != EResult.SUCCESS) {
                throw new SimNCException(new BSInfo(lo_result));
            }
            return lo_Point2;
        }

        ///-------------------------------------------------------------------------------------------------- 
        ///<summary>
        /// Returns a line segment of a profile by its index.
        /// </summary>
        /// <param name="i_index">Index of line segment as uint type. Indices are retrieved by
        /// <see cref="AddLineSegment">AddLineSegment</see>.
        /// </param>
        /// <param name="o_startPoint">Start point of the line segment in <see cref="SPoint2">SPoint2</see> type.</param>
        /// <param name="o_endPoint">End point of the line segment in <see cref="SPoint2">SPoint2</see> type.</param>
        /// <param name="o_material">Material of the line segment from <see cref="SMaterial">SMaterial</see> type.</param>
        ///-------------------------------------------------------------------------------------------------- 
        public void XGetLineSegment(uint i_index, out SPoint2 o_startPoint, out SPoint2 o_endPoint, out SMaterial o_material) {
            // The index must address a line segment. Use XGetSegmentType first when the kind is
            // unknown.
            EResult lo_result = this.GetLineSegment(i_index, out o_startPoint, out o_endPoint, out o_material);
            if (lo_result != EResult.SUCCESS) {
                throw new SimNCException(new BSInfo(lo_result));
            }
        }

        ///-------------------------------------------------------------------------------------------------- 
        ///<summary>
        /// Returns the number of sections in a Profile. A section is defined as series of line and arc segments.
        /// </summary>
        /// <value> Returns the number of connected Profile components as uint.</value>
        ///-------------------------------------------------------------------------------------------------- 
        public uint NumberOfConnectedComponents {
            get {
                // Each read calls into the core and may throw, so it is not a cached field.
                return this.XGetNumberOfConnectedComponents();
            }
        }

        ///-------------------------------------------------------------------------------------------------- 
        ///<summary>
        /// Returns the number of sections in a Profile. A section is defined as series of line and arc segments.
        /// </summary>
        /// <returns> Returns the number of connected Profile components as uint.</returns>
        ///-------------------------------------------------------------------------------------------------- 
        public uint XGetNumberOfConnectedComponents() {
            EResult lo_result;
            UInt32 u = 0;
            // Components are counted per start point. An empty Profile is passed through with
            // whatever count the core reports.
            lo_result = this.GetNumberOfConnectedComponents(out u);
            if (lo_result != EResult.SUCCESS) {
                throw new SimNCException(new BSInfo(lo_result));
            }
            return u;
        }

        ///-------------------------------------------------------------------------------------------------- 
        ///<summary>
        /// Returns the number of segments in a Profile.
        /// </summary>
        /// <value> Returns the number of segments of the Profile as uint.</value>
        ///-------------------------------------------------------------------------------------------------- 
        public uint NumberOfSegments {
            get {
                // Like NumberOfConnectedComponents, this asks the core on every read and can
                // throw.
                return this.XGetNumberOfSegments();
            }
        }

        ///-------------------------------------------------------------------------------------------------- 
        ///<summary>
        /// Returns the number of segments in a Profile.
        /// </summary>
        /// <returns> Returns the number of segments of the Profile as uint.</returns>
        ///-------------------------------------------------------------------------------------------------- 
        public uint XGetNumberOfSegments() {
            EResult lo_result;
            UInt32 u = 0;
            // The count includes whatever kinds of segments the core stores. XGetSegmentType tells
            // them apart by index.
            lo_result = this.GetNumberOfSegments(out u);
            if (lo_result != EResult.SUCCESS) {
                throw new SimNCException(new BSInfo(lo_result));
            }
            return u;
        }

        ///-------------------------------------------------------------------------------------------------- 
        ///<summary>
        /// Returns the type of a Profile segment by index.
        /// </summary>
        /// <param name="i_index">Index of segment as uint type. Indices are retrieved by
        ///                      <see cref="AddComponentStartPoint">AddComponentStartPoint</see>,
        ///                      <see cref="AddLineSegment">AddLineSegment</see>
        ///                      or <see cref="AddArcSegment">AddArcSegment</see>,
        ///                      respectively.</param>
        /// <returns> Returns the type of the Profile segment from
        ///           <see cref="EProfileSegmentType">EProfileSegmentType</see> type.</returns>
        ///-------------------------------------------------------------------------------------------------- 
        public EProfileSegmentType XGetSegmentType(uint i_index) {
            EResult lo_result;
            // START_POINT is only the initial value. It is never returned on failure, because the
            // exception is thrown first.
            EProfileSegmentType profileSegmentType = EProfileSegmentType.START_POINT;
            lo_result = this.GetSegmentType(i_index, out profileSegmentType);
            if (lo_result != EResult.SUCCESS) {
                throw new SimNCException(new BSInfo(lo_result));
            }
            return profileSegmentType;
        }

        ///-------------------------------------------------------------------------------------------------- 
        ///<summary>
        /// Simplifies a Profile by removing unnecessary part.
        /// </summary>
        /// <param name="i_accuracy">Accuracy level of simplification in float type as a percentage
        ///                         <code>{1 &lt; = i_accuracy &lt; = 100} = {high accuracy &lt; - - &gt; low accuracy} = {low simplification
        ///                         &lt; - - &gt; high simplification}</code>Usually a value
        ///                         &lt;85 is sufficient to exclude irrelevant Profiles components.</param>
        ///-------------------------------------------------------------------------------------------------- 
        public void XSimplify(double i_accuracy) {
            // The documented range is 1 to 100, where a higher value removes more. For example, 85
            // removes more than 50. The value is passed through unchecked.
            EResult lo_result = this.Simplify(i_accuracy);
            if (lo_result != EResult.SUCCESS) {
                throw new SimNCException(new BSInfo(lo_result));
            }
        }

        ///-------------------------------------------------------------------------------------------------- 
        ///<summary>
        /// Simplifies a Profil by removing unnecessary part.
        /// </summary>
        /// <param name="i_accuracy">>Accuracy level of simplification in float type as a percentage
        ///                         <code>{1 &lt; = i_accuracy &lt; = 100} = {high accuracy &lt; - - &gt; low accuracy} = {low simplification
        ///                         &lt; - - &gt; high simplification} </code>Usually a value
        ///                         &lt;85 is sufficient to exclude irrelevant profile components.</param>
        /// <returns>Returns <see cref="EResult">EResult</see> enum.</returns>
        ///-------------------------------------------------------------------------------------------------- 
        public EResult Simplify(double i_accuracy) {
            // This starts as SUCCESS and is replaced by the core's code, cast directly to EResult.
            EResult result = EResult.SUCCESS;
            try {
                // The core call works on this Profile's handle in place. No new Profile is
                // created.
                result = (EResult)Module1.bsCore_ProfileSimplify(this.Handle, i_accuracy);
                // A result with the ERROR_TBB_NOT_UP_TO_DATE bit set is returned at once. Either
                // path returns the core code unchanged, and XSimplify turns any non-SUCCESS value
                // into an exception.
                if ((result & EResult.ERROR_TBB_NOT_UP_TO_DATE) != 0) {
                    return result;
                }
            }
            finally {
            }
            return result;
        }
    }
}
