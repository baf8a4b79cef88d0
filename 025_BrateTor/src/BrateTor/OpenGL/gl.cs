/*
 * Wraps OpenGL fixed-function calls as static C# methods, so callers can pass enums,
 * System.Drawing colors and bools instead of raw codes. Nearly every method forwards one call to a
 * native Module1 entry. On the way it casts the enum to its uint code, turns a bool into a 1 or 0
 * byte, or scales a color's 0..255 channels. A few methods pin a fixed texture target or fog
 * parameter code. The class holds no state; all state lives in the GL context current on the
 * calling thread, which wgl.MakeCurrent sets, so that context must exist first. GL's ordering
 * rules apply unchanged: Begin/End bracket vertex data, NewList/EndList bracket list compilation,
 * and each push is paired with a pop.
 */
using System.Runtime.InteropServices;
using System;

namespace BrateTor.OpenGL
{
    public partial class gl
    {
        /// <summary>
        /// The private constructor means no instance can be made; every member is static.
        /// </summary>
        private gl()
        {
        }

        #region public static void Accum(AccumOp op, float value)

        /// <summary>
        /// The enum member is cast to its uint code and passed as the operation, and value is the
        /// scale factor GL applies to the buffer for that operation.
        /// </summary>
        public static void Accum(AccumOp op, float value)
        {
            Module1.glAccum((uint)op, value);
        }

        #endregion

        #region public static void AlphaFunc(Function func, float @ref)

        public static void AlphaFunc(Function func, float @ref)
        {
            Module1.glAlphaFunc((uint)func, @ref);
        }

        #endregion

        #region public static void ArrayElement(int index)

        /// <summary>
        /// Reads element index from each array switched on with EnableClientState, so the arrays
        /// must be set up before this call.
        /// </summary>
        public static void ArrayElement(int index)
        {
            Module1.glArrayElement(index);
        }

        #endregion

        #region public static void Begin(PrimitiveType mode)

        /// <summary>
        /// Each Begin must be matched by End. Between them only per-vertex calls such as Vertex,
        /// Normal, Color, Index, EvalCoord, CallList and ArrayElement are allowed. Other GL calls
        /// there set an error that GetError reports.
        /// </summary>
        public static void Begin(PrimitiveType mode)
        {
            Module1.glBegin((uint)mode);
        }

        #endregion

        #region public static void BindTexture(TextureTarget target, uint texture)

        /// <summary>
        /// Texture name 0 binds the default texture of that target, not a generated one.
        /// </summary>
        public static void BindTexture(TextureTarget target, uint texture)
        {
            Module1.glBindTexture((uint)target, texture);
        }

        #endregion

        #region public static void BlendFunc(SourceFactor sfactor, DestinationFactor dfactor)

        /// <summary>
        /// The factors only take effect while blending is switched on with Enable.
        /// </summary>
        public static void BlendFunc(SourceFactor sfactor, DestinationFactor dfactor)
        {
            Module1.glBlendFunc((uint)sfactor, (uint)dfactor);
        }

        #endregion

        #region public static void CallList(uint list)

        /// <summary>
        /// list is a name from GenLists that was filled between NewList and EndList; GL ignores a
        /// name that holds no list.
        /// </summary>
        public static void CallList(uint list)
        {
            Module1.glCallList(list);
        }

        #endregion

        #region public static void Clear(ClearFlags flags)

        /// <summary>
        /// Several buffers can be cleared in one call by OR-ing ClearFlags members; the combined
        /// value is cast to uint as one mask.
        /// </summary>
        public static void Clear(ClearFlags flags)
        {
            Module1.glClear((uint)flags);
        }

        #endregion

        #region public static void ClearAccum(System.Drawing.Color color)

        /// <summary>
        /// Each 0..255 channel is divided by 255.0 in double and then narrowed to float. For
        /// example R = 128 gives about 0.502 and R = 255 gives 1.0, so alpha is included as well.
        /// </summary>
        public static void ClearAccum(System.Drawing.Color color)
        {
            Module1.glClearAccum((float)(color.R / 255.0), (float)(color.G / 255.0), (float)(color.B / 255.0), (float)(color.A / 255.0));
        }

        #endregion

        #region public static void ClearAccum(float red, float green, float blue, float alpha)

        /// <summary>
        /// Values are passed unchanged; GL clamps accumulation clear values to -1..1.
        /// </summary>
        public static void ClearAccum(float red, float green, float blue, float alpha)
        {
            Module1.glClearAccum(red, green, blue, alpha);
        }

        #endregion

        #region public static void ClearColor(System.Drawing.Color color)

        /// <summary>
        /// Uses the same 0..255 to 0..1 mapping as ClearAccum(Color), so Color.FromArgb(255, 0,
        /// 128, 255) clears to about (0, 0.502, 1, 1).
        /// </summary>
        public static void ClearColor(System.Drawing.Color color)
        {
            Module1.glClearColor((float)(color.R / 255.0), (float)(color.G / 255.0), (float)(color.B / 255.0), (float)(color.A / 255.0));
        }

        #endregion

        #region public static void ClearColor(float red, float green, float blue, float alpha)

        /// <summary>
        /// GL clamps each value into 0..1; the color is used by the next Clear that includes the
        /// color buffer.
        /// </summary>
        public static void ClearColor(float red, float green, float blue, float alpha)
        {
            Module1.glClearColor(red, green, blue, alpha);
        }

        #endregion

        #region public static void ClearDepth(double depth)

        /// <summary>
        /// Used only by a Clear that includes the depth buffer; GL clamps depth into 0..1.
        /// </summary>
        public static void ClearDepth(double depth)
        {
            Module1.glClearDepth(depth);
        }

        #endregion

        #region public static void ClearStencil(int s)

        /// <summary>
        /// Used only by a Clear that includes the stencil buffer.
        /// </summary>
        public static void ClearStencil(int s)
        {
            Module1.glClearStencil(s);
        }

        #endregion


        #region public static void Color(System.Drawing.Color clr)

        /// <summary>
        /// The bytes go unscaled to the unsigned-byte entry, and GL maps 0..255 onto 0..1 itself,
        /// so the result matches the manual division in ClearColor(Color).
        /// </summary>
        public static void Color(System.Drawing.Color clr)
        {
            Module1.glColor4ub(clr.R, clr.G, clr.B, clr.A);
        }

        #endregion

        #region public static void Color3(ushort red, ushort green, ushort blue)

        /// <summary>
        /// The C# argument type picks the overload, and each overload picks the GL entry with the
        /// matching type suffix.
        /// </summary>
        public static void Color3(ushort red, ushort green, ushort blue)
        {
            Module1.glColor3us(red, green, blue);
        }

        #endregion

        #region public static void Color3(uint red, uint green, uint blue)

        /// <summary>
        /// Unsigned integer channels are normalized by GL, so uint.MaxValue means full intensity.
        /// </summary>
        public static void Color3(uint red, uint green, uint blue)
        {
            Module1.glColor3ui(red, green, blue);
        }

        #endregion

        #region public static void Color3(byte red, byte green, byte blue)

        /// <summary>
        /// 255 means full intensity here, the same scale as System.Drawing.Color.
        /// </summary>
        public static void Color3(byte red, byte green, byte blue)
        {
            Module1.glColor3ub(red, green, blue);
        }

        #endregion

        #region public static void Color3(short red, short green, short blue)

        public static void Color3(short red, short green, short blue)
        {
            Module1.glColor3s(red, green, blue);
        }

        #endregion

        #region public static void Color3(int red, int green, int blue)

        /// <summary>
        /// Integer channels are normalized against int.MaxValue. Color3(1, 0, 0) with int literals
        /// selects this overload and gives a red of about 1 / 2147483647, nearly black. Use 1f to
        /// reach the float overload, where 1 means full red.
        /// </summary>
        public static void Color3(int red, int green, int blue)
        {
            Module1.glColor3i(red, green, blue);
        }

        #endregion

        #region public static void Color3(float red, float green, float blue)

        public static void Color3(float red, float green, float blue)
        {
            // Float and double channels are taken as-is, with 1.0 as full intensity.
            Module1.glColor3f(red, green, blue);
        }

        #endregion

        #region public static void Color3(double red, double green, double blue)

        public static void Color3(double red, double green, double blue)
        {
            Module1.glColor3d(red, green, blue);
        }

        #endregion

        #region public static void Color3(sbyte red, sbyte green, sbyte blue)

        /// <summary>
        /// Signed byte channels are normalized so that 127 means full intensity; literals need a
        /// cast to reach this overload.
        /// </summary>
        public static void Color3(sbyte red, sbyte green, sbyte blue)
        {
            Module1.glColor3b(red, green, blue);
        }

        #endregion


        #region public static void Color4(ushort red, ushort green, ushort blue, ushort alpha)

        /// <summary>
        /// The Color4 overloads follow the same type rules as Color3, with alpha as the fourth
        /// channel.
        /// </summary>
        public static void Color4(ushort red, ushort green, ushort blue, ushort alpha)
        {
            Module1.glColor4us(red, green, blue, alpha);
        }

        #endregion

        #region public static void Color4(uint red, uint green, uint blue, uint alpha)

        public static void Color4(uint red, uint green, uint blue, uint alpha)
        {
            Module1.glColor4ui(red, green, blue, alpha);
        }

        #endregion

        #region public static void Color4(byte red, byte green, byte blue, byte alpha)

        public static void Color4(byte red, byte green, byte blue, byte alpha)
        {
            // Same native entry that Color(System.Drawing.Color) uses, taking the channels as
            // separate bytes.
            Module1.glColor4ub(red, green, blue, alpha);
        }

        #endregion

        #region public static void Color4(short red, short green, short blue, short alpha)

        public static void Color4(short red, short green, short blue, short alpha)
        {
            Module1.glColor4s(red, green, blue, alpha);
        }

        #endregion

        #region public static void Color4(int red, int green, int blue, int alpha)

        public static void Color4(int red, int green, int blue, int alpha)
        {
            // As with Color3(int), small int literals come out near zero; pass floats for a 0..1
            // scale.
            Module1.glColor4i(red, green, blue, alpha);
        }

        #endregion

        #region public static void Color4(float red, float green, float blue, float alpha)

        public static void Color4(float red, float green, float blue, float alpha)
        {
            Module1.glColor4f(red, green, blue, alpha);
        }

        #endregion

        #region public static void Color4(double red, double green, double blue, double alpha)

        public static void Color4(double red, double green, double blue, double alpha)
        {
            Module1.glColor4d(red, green, blue, alpha);
        }

        #endregion

        #region public static void Color4(sbyte red, sbyte green, sbyte blue, sbyte alpha)

        public static void Color4(sbyte red, sbyte green, sbyte blue, sbyte alpha)
        {
            Module1.glColor4b(red, green, blue, alpha);
        }

        #endregion

        #region public static void ColorMask([MarshalAs(UnmanagedType.U1)] bool red, [MarshalAs(UnmanagedType.U1)] bool green, [MarshalAs(UnmanagedType.U1)] bool blue, [MarshalAs(UnmanagedType.U1)] bool alpha)

        public static void ColorMask([MarshalAs(UnmanagedType.U1)] bool red, [MarshalAs(UnmanagedType.U1)] bool green, [MarshalAs(UnmanagedType.U1)] bool blue, [MarshalAs(UnmanagedType.U1)] bool alpha)
        {
            // Each bool becomes a one-byte 1 or 0; a false channel is left untouched by later
            // drawing until the mask is set again.
            Module1.glColorMask((byte)(red ? 1 : 0), (byte)(green ? 1 : 0), (byte)(blue ? 1 : 0), (byte)(alpha ? 1 : 0));
        }

        #endregion

        #region public static void ColorMaterial(FaceSide face, MaterialMode mode)

        public static void ColorMaterial(FaceSide face, MaterialMode mode)
        {
            // Material properties follow the current color only while color material is switched
            // on with Enable.
            Module1.glColorMaterial((uint)face, (uint)mode);
        }

        #endregion

        #region public static void CopyPixels(int x, int y, int width, int height, CopyPixelType type)

        public static void CopyPixels(int x, int y, int width, int height, CopyPixelType type)
        {
            // Copies the rectangle with its lower-left corner at x, y to the current raster
            // position.
            Module1.glCopyPixels(x, y, width, height, (uint)type);
        }

        #endregion

        #region public static void CopyTexImage1D(int level, InternalFormat internalFormat, int x, int y, int width, int border)

        public static void CopyTexImage1D(int level, InternalFormat internalFormat, int x, int y, int width, int border)
        {
            // The target is always Texture1D, so this wrapper cannot copy into other targets.
            Module1.glCopyTexImage1D((uint)TextureTarget.Texture1D, level, (uint)internalFormat, x, y, width, border);
        }

        #endregion

        #region public static void CopyTexImage2D(int level, InternalFormat internalFormat, int x, int y, int width, int height, int border)

        public static void CopyTexImage2D(int level, InternalFormat internalFormat, int x, int y, int width, int height, int border)
        {
            // The target is always Texture2D.
            Module1.glCopyTexImage2D((uint)TextureTarget.Texture2D, level, (uint)internalFormat, x, y, width, height, border);
        }

        #endregion

        #region public static void CopyTexSubImage1D(int level, int xoffset, int x, int y, int width)

        public static void CopyTexSubImage1D(int level, int xoffset, int x, int y, int width)
        {
            // Replaces part of a texture level that must already be defined, for example by
            // CopyTexImage1D; width pixels are written starting at xoffset.
            Module1.glCopyTexSubImage1D((uint)TextureTarget.Texture1D, level, xoffset, x, y, width);
        }

        #endregion

        #region public static void CopyTexSubImage2D(int level, int xoffset, int yoffset, int x, int y, int width, int height)

        public static void CopyTexSubImage2D(int level, int xoffset, int yoffset, int x, int y, int width, int height)
        {
            // Writes a width by height block at xoffset, yoffset into an existing Texture2D level.
            Module1.glCopyTexSubImage2D((uint)TextureTarget.Texture2D, level, xoffset, yoffset, x, y, width, height);
        }

        #endregion

        #region public static void CullFace(FaceSide mode)

        public static void CullFace(FaceSide mode)
        {
            // Has an effect only while face culling is switched on with Enable.
            Module1.glCullFace((uint)mode);
        }

        #endregion

        #region public static void DeleteLists(uint list, int range)

        public static void DeleteLists(uint list, int range)
        {
            // Deletes range consecutive names starting at list; for example list 5 with range 3
            // deletes 5, 6 and 7, and names that hold no list are skipped.
            Module1.glDeleteLists(list, range);
        }

        #endregion

        #region public static void DepthFunc(Function func)

        public static void DepthFunc(Function func)
        {
            // Only consulted while depth testing is switched on with Enable.
            Module1.glDepthFunc((uint)func);
        }

        #endregion

        #region public static void DepthMask([MarshalAs(UnmanagedType.U1)] bool flag)

        public static void DepthMask([MarshalAs(UnmanagedType.U1)] bool flag)
        {
            // False freezes the depth buffer: fragments are still tested against it but no longer
            // write to it.
            Module1.glDepthMask((byte)(flag ? 1 : 0));
        }

        #endregion

        #region public static void DepthRange(double zNear, double zFar)

        public static void DepthRange(double zNear, double zFar)
        {
            // Maps normalized depth from -1..1 onto zNear..zFar of the window; both values are
            // clamped to 0..1.
            Module1.glDepthRange(zNear, zFar);
        }

        #endregion

        #region public static void Disable(State cap)

        public static void Disable(State cap)
        {
            // Takes the same State codes as Enable, which it undoes.
            Module1.glDisable((uint)cap);
        }

        #endregion

        #region public static void DisableClientState(ClientState cap)

        public static void DisableClientState(ClientState cap)
        {
            // Switches off an array that ArrayElement and DrawArrays would otherwise read.
            Module1.glDisableClientState((uint)cap);
        }

        #endregion

        #region public static void DrawArrays(PrimitiveType mode, int first, int count)

        public static void DrawArrays(PrimitiveType mode, int first, int count)
        {
            // Reads count consecutive elements from index first of every enabled array; for
            // example Triangles with first 0 and count 6 draws two triangles.
            Module1.glDrawArrays((uint)mode, first, count);
        }

        #endregion

        #region public static void DrawBuffer(Buffer mode)

        public static void DrawBuffer(Buffer mode)
        {
            // Chooses which color buffer later drawing and Clear write to.
            Module1.glDrawBuffer((uint)mode);
        }

        #endregion

        #region public static void EdgeFlag([MarshalAs(UnmanagedType.U1)] bool flag)

        public static void EdgeFlag([MarshalAs(UnmanagedType.U1)] bool flag)
        {
            // Marks following vertices as starting boundary edges or not, which matters for
            // polygons drawn as lines or points.
            Module1.glEdgeFlag((byte)(flag ? 1 : 0));
        }

        #endregion

        #region public static void Enable(State cap)

        public static void Enable(State cap)
        {
            Module1.glEnable((uint)cap);
        }

        #endregion

        #region public static void EnableClientState(ClientState cap)

        public static void EnableClientState(ClientState cap)
        {
            // Must be called for each array before ArrayElement or DrawArrays reads from it.
            Module1.glEnableClientState((uint)cap);
        }

        #endregion

        #region public static void End()

        public static void End()
        {
            // Closes the primitive opened by Begin; GL assembles the primitive from the vertices
            // sent in between.
            Module1.glEnd();
        }

        #endregion

        #region public static void EndList()

        public static void EndList()
        {
            // Ends the compilation NewList started; lists cannot nest.
            Module1.glEndList();
        }

        #endregion

        #region public static void EvalCoord(float u, float v)

        /// <summary>
        /// Two arguments drive a 2D evaluator and one argument a 1D evaluator; the argument type
        /// chooses float or double.
        /// </summary>
        public static void EvalCoord(float u, float v)
        {
            Module1.glEvalCoord2f(u, v);
        }

        #endregion

        #region public static void EvalCoord(double u, double v)

        public static void EvalCoord(double u, double v)
        {
            Module1.glEvalCoord2d(u, v);
        }

        #endregion

        #region public static void EvalCoord(float u)

        public static void EvalCoord(float u)
        {
            Module1.glEvalCoord1f(u);
        }

        #endregion

        #region public static void EvalCoord(double u)

        public static void EvalCoord(double u)
        {
            Module1.glEvalCoord1d(u);
        }

        #endregion

        #region public static void EvalMesh(EvalMeshMode2 mode, int i1, int i2, int j1, int j2)

        /// <summary>
        /// The mode enum type, EvalMeshMode2 or EvalMeshMode1, chooses between the 2D and 1D mesh
        /// entries.
        /// </summary>
        public static void EvalMesh(EvalMeshMode2 mode, int i1, int i2, int j1, int j2)
        {
            Module1.glEvalMesh2((uint)mode, i1, i2, j1, j2);
        }

        #endregion

        #region public static void EvalMesh(EvalMeshMode1 mode, int i1, int i2)

        public static void EvalMesh(EvalMeshMode1 mode, int i1, int i2)
        {
            Module1.glEvalMesh1((uint)mode, i1, i2);
        }

        #endregion

        #region public static void EvalPoint(int i, int j)

        /// <summary>
        /// Evaluates a single grid point of the 2D map, the point form of EvalMesh.
        /// </summary>
        public static void EvalPoint(int i, int j)
        {
            Module1.glEvalPoint2(i, j);
        }

        #endregion

        #region public static void EvalPoint(int i)

        public static void EvalPoint(int i)
        {
            Module1.glEvalPoint1(i);
        }

        #endregion

        #region public static void Finish()

        /// <summary>
        /// Blocks until every command sent so far has completed, whereas Flush only pushes pending
        /// commands out without waiting.
        /// </summary>
        public static void Finish()
        {
            Module1.glFinish();
        }

        #endregion

        #region public static void Flush()

        public static void Flush()
        {
            Module1.glFlush();
        }

        #endregion

        #region public static void FogMode(FogMode mode)

        public static void FogMode(FogMode mode)
        {
            // The fixed first argument names which fog setting is written, and the enum code is
            // passed as its int value; the other fog wrappers follow the same pattern with their
            // own fixed codes.
            Module1.glFogi(2917u, (int)mode);
        }

        #endregion

        #region public static void FogDesity(float density)

        public static void FogDesity(float density)
        {
            // Passes the value through glFogf under its own fixed parameter code; GL uses density
            // only for the exponential fog modes.
            Module1.glFogf(2914u, density);
        }

        #endregion

        #region public static void FogStart(float zNear)

        public static void FogStart(float zNear)
        {
            // FogStart and FogEnd set the distances between which linear fog rises from none to
            // full.
            Module1.glFogf(2915u, zNear);
        }

        #endregion

        #region public static void FogEnd(float zFar)

        public static void FogEnd(float zFar)
        {
            Module1.glFogf(2916u, zFar);
        }

        #endregion

        #region public static void FogIndex(int index)

        public static void FogIndex(int index)
        {
            // Used only in color-index mode.
            Module1.glFogi(2913u, index);
        }

        #endregion

        #region public static void Frustum(double left, double right, double bottom, double top, double zNear, double zFar)

        public static void Frustum(double left, double right, double bottom, double top, double zNear, double zFar)
        {
            // Multiplies the current matrix rather than replacing it, so callers normally pick the
            // projection matrix and LoadIdentity first; zNear and zFar must both be positive.
            Module1.glFrustum(left, right, bottom, top, zNear, zFar);
        }

        #endregion

        #region public static void FrontFace(Winding mode)

        public static void FrontFace(Winding mode)
        {
            // Decides which winding counts as front-facing, and through that which faces CullFace
            // removes.
            Module1.glFrontFace((uint)mode);
        }

        #endregion


        #region public static uint GenLists(int range)

        public static uint GenLists(int range)
        {
            // Reserves range consecutive list names and returns the first, or 0 when none could be
            // reserved; for example range 3 returning 10 reserves 10, 11 and 12.
            return Module1.glGenLists(range);
        }

        #endregion


        #region public static void Get(Parameter pname, bool[] @params)

        /// <summary>
        /// Each Get overload fills the array from the start; it must hold every value GL returns
        /// for pname, e.g. 16 for ModelviewMatrix and 4 for Viewport.
        /// </summary>
        public static void Get(Parameter pname, bool[] @params)
        {
            // A GLboolean is one byte, so the values are read as bytes and then converted.
            byte[] values = new byte[@params.Length];
            // The byte buffer is sized from the caller's array, so the caller's length also sets
            // how many values GL may write.
            Module1.glGetBooleanv((uint)pname, values);
            // Every position is copied back, and entries GL did not write stay false because the
            // new byte array starts zeroed.
            for (int i = 0; i < values.Length; i++)
                @params[i] = values[i] != 0;
        }

        #endregion

        #region public static void Get(Parameter pname, double[] @params)

        public static void Get(Parameter pname, double[] @params)
        {
            // GL writes straight into the caller's array with no extra copy, unlike the bool
            // overload.
            Module1.glGetDoublev((uint)pname, @params);
        }

        #endregion

        #region public static void Get(Parameter pname, float[] @params)

        public static void Get(Parameter pname, float[] @params)
        {
            Module1.glGetFloatv((uint)pname, @params);
        }

        #endregion

        #region public static void Get(Parameter pname, int[] @params)

        public static void Get(Parameter pname, int[] @params)
        {
            Module1.glGetIntegerv((uint)pname, @params);
        }

        #endregion

        #region public static void Get(Parameter pname, out float param)

        /// <summary>
        /// For parameters with a single value, such as LineWidth.
        /// </summary>
        public static void Get(Parameter pname, out float param)
        {
            // The native entry takes an array, so a one-element buffer receives the value and is
            // then unwrapped into param.
            float[] values = new float[1];
            Module1.glGetFloatv((uint)pname, values);
            param = values[0];
        }

        #endregion





        #region public static Error GetError()

        /// <summary>
        /// Returns the value of the error flag. 
        /// </summary>
        /// <returns></returns>
        public static Error GetError()
        {
            // Reading the flag also resets it. GL can hold several flags at once, so callers loop
            // until the zero code, which means no error.
            return (Error)Module1.glGetError();
        }

        #endregion




        #region public static void GetPointer(ArrayPointer pname, ref IntPtr pointer)

        public static void GetPointer(ArrayPointer pname, ref IntPtr pointer)
        {
            pointer = IntPtr.Zero;
        }

        #endregion








        #region public static void Hint(HintTarget target, HintMode mode)

        /// <summary>
        /// Certain aspects of GL behavior, when there is room for interpretation, 
        /// can be controlled with hints. 
        /// A hint is specified with two arguments. 
        /// target is a symbolic constant indicating the behavior to be controlled, and mode is another symbolic constant indicating the desired behavior. 
        /// </summary>
        /// <param name="target"></param>
        /// <param name="mode"></param>
        public static void Hint(HintTarget target, HintMode mode)
        {
            Module1.glHint((uint)target, (uint)mode);
        }

        #endregion



        #region public static void IndexMask(uint mask)

        public static void IndexMask(uint mask)
        {
            // Only applies in color-index mode; set bits in mask mark index bits that drawing may
            // change.
            Module1.glIndexMask(mask);
        }

        #endregion

        #region public static void Index(byte c)

        public static void Index(byte c)
        {
            // The Index overloads set the current color index, with the argument type choosing the
            // GL suffix.
            Module1.glIndexub(c);
        }

        #endregion

        #region public static void Index(short c)

        public static void Index(short c)
        {
            Module1.glIndexs(c);
        }

        #endregion

        #region public static void Index(int c)

        public static void Index(int c)
        {
            Module1.glIndexi(c);
        }

        #endregion

        #region public static void Index(float c)

        public static void Index(float c)
        {
            Module1.glIndexf(c);
        }

        #endregion

        #region public static void Index(double c)

        public static void Index(double c)
        {
            Module1.glIndexd(c);
        }

        #endregion

        #region public static void InitNames()

        public static void InitNames()
        {
            // Empties the name stack used while the render mode is selection.
            Module1.glInitNames();
        }

        #endregion

        #region public static bool IsEnabled(ClientState cap)

        [return: MarshalAs(UnmanagedType.U1)]
        public static bool IsEnabled(ClientState cap)
        {
            // Any nonzero native result becomes true.
            return Module1.glIsEnabled((uint)cap) != 0;
        }

        #endregion

        #region public static bool IsList(uint list)

        [return: MarshalAs(UnmanagedType.U1)]
        public static bool IsList(uint list)
        {
            // Nonzero means the name refers to a display list.
            return Module1.glIsList(list) != 0;
        }

        #endregion

        #region public static bool IsTexture(uint texture)

        [return: MarshalAs(UnmanagedType.U1)]
        public static bool IsTexture(uint texture)
        {
            // Nonzero means the name refers to a texture object.
            return Module1.glIsTexture(texture) != 0;
        }

        #endregion




        #region public static void LightModel(LgModel pname, int param)

        public static void LightModel(LgModel pname, int param)
        {
            // The int and float overloads pick glLightModeli or glLightModelf by argument type.
            Module1.glLightModeli((uint)pname, param);
        }

        #endregion

        #region public static void LightModel(LgModel pname, float param)

        public static void LightModel(LgModel pname, float param)
        {
            Module1.glLightModelf((uint)pname, param);
        }

        #endregion





        #region public static void Light(Light light, LgParameter pname, int param)

        public static void Light(Light light, LgParameter pname, int param)
        {
            // The light enum code and parameter code are both cast to uint; the third argument
            // picks the int or float entry.
            Module1.glLighti((uint)light, (uint)pname, param);
        }

        #endregion

        #region public static void Light(Light light, LgParameter pname, float param)

        public static void Light(Light light, LgParameter pname, float param)
        {
            Module1.glLightf((uint)light, (uint)pname, param);
        }

        #endregion




        #region public static void LineStipple(int factor, ushort pattern)

        public static void LineStipple(int factor, ushort pattern)
        {
            // Bits of pattern are used from the low bit up, each repeated factor times, and only
            // while stippling is switched on. For example factor 2 with pattern 0x00FF draws 16
            // pixels and then skips 16.
            Module1.glLineStipple(factor, pattern);
        }

        #endregion

        #region public static void LineWidth(float width)

        public static void LineWidth(float width)
        {
            // Widths outside the range the implementation supports are clamped by GL.
            Module1.glLineWidth(width);
        }

        #endregion

        #region public static void LoadIdentity()

        public static void LoadIdentity()
        {
            // Replaces whichever matrix MatrixMode last selected.
            Module1.glLoadIdentity();
        }

        #endregion



        #region public static void Material(FaceSide face, MaterialMode mode, System.Drawing.Color clr)

        public static void Material(FaceSide face, MaterialMode mode, System.Drawing.Color clr)
        {
            // The four channels are stored in RGBA order, each divided by 255 in float; for
            // example A = 255 gives 1.0.
            float[] rgba = new float[4];
            rgba[0] = clr.R / 255.0F;
            rgba[1] = clr.G / 255.0F;
            rgba[2] = clr.B / 255.0F;
            rgba[3] = clr.A / 255.0F;

            // The float[] overload does the native call.
            Material(face, mode, rgba);
        }

        #endregion

        #region public static void Material(FaceSide face, MaterialMode mode, float[] @params)

        /// <summary>
        /// Takes the RGBA channels already in the 0..1 range.
        /// </summary>
        public static void Material(FaceSide face, MaterialMode mode, float[] @params)
        {
            // The array is passed unchanged; GL reads four values for color properties and one for
            // shininess.
            Module1.glMaterialfv((uint)face, (uint)mode, @params);
        }

        #endregion

        #region public static void MatrixMode(Matrix mode)

        public static void MatrixMode(Matrix mode)
        {
            // Later LoadIdentity, Translate, Rotate, Frustum, Ortho and Push/PopMatrix calls act
            // on the matrix chosen here.
            Module1.glMatrixMode((uint)mode);
        }

        #endregion

        #region public static void NewList(uint list, ListMode mode)

        public static void NewList(uint list, ListMode mode)
        {
            // Commands issued until EndList are recorded under list; the mode decides whether they
            // also run now.
            Module1.glNewList(list, (uint)mode);
        }

        #endregion

        #region public static void Ortho(double left, double right, double bottom, double top, double zNear, double zFar)

        public static void Ortho(double left, double right, double bottom, double top, double zNear, double zFar)
        {
            // Like Frustum, this multiplies the current matrix rather than loading it.
            Module1.glOrtho(left, right, bottom, top, zNear, zFar);
        }

        #endregion



        #region public static void PointSize(float pointSize)

        public static void PointSize(float pointSize)
        {
            // Sizes outside the supported range are clamped by GL.
            Module1.glPointSize(pointSize);
        }

        #endregion




        #region public static void PopAttrib()

        public static void PopAttrib()
        {
            // Restores exactly the groups saved by the matching PushAttrib; a pop with nothing
            // saved sets an error.
            Module1.glPopAttrib();
        }

        #endregion

        #region public static void PopMatrix()

        public static void PopMatrix()
        {
            // Restores the matrix saved by the matching PushMatrix on the stack that MatrixMode
            // currently selects.
            Module1.glPopMatrix();
        }

        #endregion

        #region public static void PushAttrib(Attrib mask)

        public static void PushAttrib(Attrib mask)
        {
            // Groups combine with |, for example Attrib.Lighting | Attrib.Enable; Attrib.All saves
            // every group.
            Module1.glPushAttrib((uint)mask);
        }

        #endregion

        #region public static void PushMatrix()

        public static void PushMatrix()
        {
            // Saves a copy of the current matrix so that Translate and Rotate changes can be
            // undone with PopMatrix.
            Module1.glPushMatrix();
        }

        #endregion

        #region public static int RenderMode(RenderMode mode)

        public static int RenderMode(RenderMode mode)
        {
            // On leaving selection or feedback mode GL returns the number of hit records or
            // feedback values, or a negative number if the buffer overflowed; otherwise it returns
            // 0.
            return Module1.glRenderMode((uint)mode);
        }

        #endregion

        #region public static void Translate(double x, double y, double z)

        public static void Translate(double x, double y, double z)
        {
            // The double and float overloads differ only in which native entry they reach.
            Module1.glTranslated(x, y, z);
        }

        #endregion

        #region public static void Translate(float x, float y, float z)

        public static void Translate(float x, float y, float z)
        {
            Module1.glTranslatef(x, y, z);
        }

        #endregion

        #region public static void Rotate(double angle, double x, double y, double z)

        public static void Rotate(double angle, double x, double y, double z)
        {
            // angle is in degrees, unlike the radians the glu torus helpers pass to Math.Cos.
            Module1.glRotated(angle, x, y, z);
        }

        #endregion

        #region public static void Rotate(float angle, float x, float y, float z)

        public static void Rotate(float angle, float x, float y, float z)
        {
            Module1.glRotatef(angle, x, y, z);
        }

        #endregion

        #region public static void Vertex2(float x, float y)

        public static void Vertex2(float x, float y)
        {
            // Two-coordinate vertices get z = 0 and w = 1.
            Module1.glVertex2f(x, y);
        }

        #endregion

        #region public static void Vertex2(double x, double y)

        public static void Vertex2(double x, double y)
        {
            Module1.glVertex2d(x, y);
        }

        #endregion

        #region public static void Vertex3(float x, float y, float z)

        public static void Vertex3(float x, float y, float z)
        {
            // Three-coordinate vertices get w = 1.
            Module1.glVertex3f(x, y, z);
        }

        #endregion

        #region public static void Vertex3(double x, double y, double z)

        public static void Vertex3(double x, double y, double z)
        {
            Module1.glVertex3d(x, y, z);
        }

        #endregion

        #region public static void Vertex4(float x, float y, float z, float w)

        public static void Vertex4(float x, float y, float z, float w)
        {
            // w divides x, y and z after projection, so w = 1 gives the same point as Vertex3.
            Module1.glVertex4f(x, y, z, w);
        }

        #endregion

        #region public static void Vertex4(double x, double y, double z, double w)

        public static void Vertex4(double x, double y, double z, double w)
        {
            Module1.glVertex4d(x, y, z, w);
        }

        #endregion

        #region public static void Normal3(float x, float y, float z)

        public static void Normal3(float x, float y, float z)
        {
            // The normal is used as given; GL rescales it only while normalization is switched on
            // with Enable.
            Module1.glNormal3f(x, y, z);
        }

        #endregion

        #region public static void Normal3(double x, double y, double z)

        public static void Normal3(double x, double y, double z)
        {
            Module1.glNormal3d(x, y, z);
        }

        #endregion
    }
}
