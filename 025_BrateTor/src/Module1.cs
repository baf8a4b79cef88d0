// Module1: the native entry points that gl, glu, wgl and WindowsEx call, declared as P/Invokes
// against the libraries the code names (opengl32, glu32, user32, kernel32). Under Mono on Linux,
// BrateTor.OpenGL.dll.config maps opengl32 and glu32 to Mesa's libGL.so.1 and libGLU.so.1; the
// wgl and user32 entry points exist on Windows only.
using System.Runtime.InteropServices;

/// <summary>
/// Declared unsafe because the wgl, glu and user32 signatures take and return raw pointers to
/// native handle structs. No entry point is given on most imports, so the runtime binds each by its
/// C# method name; renaming a method breaks the binding.
/// </summary>
internal static unsafe class Module1
{
    /// <summary>
    /// Library names carry no extension, so the runtime can add the platform suffix or apply a
    /// dllmap; all opengl32 imports, wgl included, resolve through this one name.
    /// </summary>
    const string GL = "opengl32";
    const string GLU = "glu32";
    const string User32 = "user32";

    #region opengl32

    [DllImport(GL)] internal static extern void glAccum(uint op, float value);
    /// <summary>
    /// The @ prefix lets the C# keywords ref and params serve as parameter names here and in the
    /// getters below.
    /// </summary>
    [DllImport(GL)] internal static extern void glAlphaFunc(uint func, float @ref);
    [DllImport(GL)] internal static extern void glArrayElement(int i);
    /// <summary>
    /// Only vertex, colour, normal, material, edge-flag, evaluator and call-list calls are valid
    /// until the matching glEnd; glGetError and most state calls issued in between raise
    /// GL_INVALID_OPERATION.
    /// </summary>
    [DllImport(GL)] internal static extern void glBegin(uint mode);
    [DllImport(GL)] internal static extern void glBindTexture(uint target, uint texture);
    [DllImport(GL)] internal static extern void glBlendFunc(uint sfactor, uint dfactor);
    [DllImport(GL)] internal static extern void glCallList(uint list);
    [DllImport(GL)] internal static extern void glClear(uint mask);
    [DllImport(GL)] internal static extern void glClearAccum(float red, float green, float blue, float alpha);
    [DllImport(GL)] internal static extern void glClearColor(float red, float green, float blue, float alpha);
    [DllImport(GL)] internal static extern void glClearDepth(double depth);
    [DllImport(GL)] internal static extern void glClearStencil(int s);
    [DllImport(GL)] internal static extern void glColor3b(sbyte red, sbyte green, sbyte blue);
    [DllImport(GL)] internal static extern void glColor3d(double red, double green, double blue);
    [DllImport(GL)] internal static extern void glColor3f(float red, float green, float blue);
    [DllImport(GL)] internal static extern void glColor3i(int red, int green, int blue);
    [DllImport(GL)] internal static extern void glColor3s(short red, short green, short blue);
    [DllImport(GL)] internal static extern void glColor3ub(byte red, byte green, byte blue);
    [DllImport(GL)] internal static extern void glColor3ui(uint red, uint green, uint blue);
    [DllImport(GL)] internal static extern void glColor3us(ushort red, ushort green, ushort blue);
    [DllImport(GL)] internal static extern void glColor4b(sbyte red, sbyte green, sbyte blue, sbyte alpha);
    [DllImport(GL)] internal static extern void glColor4d(double red, double green, double blue, double alpha);
    [DllImport(GL)] internal static extern void glColor4f(float red, float green, float blue, float alpha);
    [DllImport(GL)] internal static extern void glColor4i(int red, int green, int blue, int alpha);
    [DllImport(GL)] internal static extern void glColor4s(short red, short green, short blue, short alpha);
    [DllImport(GL)] internal static extern void glColor4ub(byte red, byte green, byte blue, byte alpha);
    [DllImport(GL)] internal static extern void glColor4ui(uint red, uint green, uint blue, uint alpha);
    [DllImport(GL)] internal static extern void glColor4us(ushort red, ushort green, ushort blue, ushort alpha);
    /// <summary>
    /// GLboolean is an unsigned char, so flags are passed as byte (0 or 1) rather than bool. The
    /// marshaller sends bool as a 4-byte Win32 BOOL, which would not match.
    /// </summary>
    [DllImport(GL)] internal static extern void glColorMask(byte red, byte green, byte blue, byte alpha);
    [DllImport(GL)] internal static extern void glColorMaterial(uint face, uint mode);
    [DllImport(GL)] internal static extern void glCopyPixels(int x, int y, int width, int height, uint type);
    [DllImport(GL)] internal static extern void glCopyTexImage1D(uint target, int level, uint internalFormat, int x, int y, int width, int border);
    [DllImport(GL)] internal static extern void glCopyTexImage2D(uint target, int level, uint internalFormat, int x, int y, int width, int height, int border);
    [DllImport(GL)] internal static extern void glCopyTexSubImage1D(uint target, int level, int xoffset, int x, int y, int width);
    [DllImport(GL)] internal static extern void glCopyTexSubImage2D(uint target, int level, int xoffset, int yoffset, int x, int y, int width, int height);
    [DllImport(GL)] internal static extern void glCullFace(uint mode);
    [DllImport(GL)] internal static extern void glDeleteLists(uint list, int range);
    [DllImport(GL)] internal static extern void glDepthFunc(uint func);
    [DllImport(GL)] internal static extern void glDepthMask(byte flag);
    [DllImport(GL)] internal static extern void glDepthRange(double zNear, double zFar);
    [DllImport(GL)] internal static extern void glDisable(uint cap);
    [DllImport(GL)] internal static extern void glDisableClientState(uint array);
    [DllImport(GL)] internal static extern void glDrawArrays(uint mode, int first, int count);
    [DllImport(GL)] internal static extern void glDrawBuffer(uint mode);
    [DllImport(GL)] internal static extern void glEdgeFlag(byte flag);
    [DllImport(GL)] internal static extern void glEnable(uint cap);
    [DllImport(GL)] internal static extern void glEnableClientState(uint array);
    [DllImport(GL)] internal static extern void glEnd();
    [DllImport(GL)] internal static extern void glEndList();
    [DllImport(GL)] internal static extern void glEvalCoord1d(double u);
    [DllImport(GL)] internal static extern void glEvalCoord1f(float u);
    [DllImport(GL)] internal static extern void glEvalCoord2d(double u, double v);
    [DllImport(GL)] internal static extern void glEvalCoord2f(float u, float v);
    [DllImport(GL)] internal static extern void glEvalMesh1(uint mode, int i1, int i2);
    [DllImport(GL)] internal static extern void glEvalMesh2(uint mode, int i1, int i2, int j1, int j2);
    [DllImport(GL)] internal static extern void glEvalPoint1(int i);
    [DllImport(GL)] internal static extern void glEvalPoint2(int i, int j);
    [DllImport(GL)] internal static extern void glFinish();
    [DllImport(GL)] internal static extern void glFlush();
    [DllImport(GL)] internal static extern void glFogf(uint pname, float param);
    [DllImport(GL)] internal static extern void glFogi(uint pname, int param);
    [DllImport(GL)] internal static extern void glFrontFace(uint mode);
    [DllImport(GL)] internal static extern void glFrustum(double left, double right, double bottom, double top, double zNear, double zFar);
    /// <summary>
    /// Returns the first of range consecutive unused list names, or 0 if that many cannot be
    /// allocated. For example, glGenLists(3) returning 5 reserves 5, 6 and 7, which
    /// glDeleteLists(5, 3) later frees.
    /// </summary>
    [DllImport(GL)] internal static extern uint glGenLists(int range);
    /// <summary>
    /// The caller sizes each output array for the pname queried. For example, GL_VIEWPORT needs
    /// four ints and GL_MODELVIEW_MATRIX sixteen doubles. The native side writes past a shorter
    /// array.
    /// </summary>
    [DllImport(GL)] internal static extern void glGetBooleanv(uint pname, [Out] byte[] @params);
    [DllImport(GL)] internal static extern void glGetDoublev(uint pname, [Out] double[] @params);
    /// <summary>
    /// Each call returns and clears one recorded error flag, so checking for all errors means
    /// looping until it returns 0 (GL_NO_ERROR).
    /// </summary>
    [DllImport(GL)] internal static extern uint glGetError();
    [DllImport(GL)] internal static extern void glGetFloatv(uint pname, [Out] float[] @params);
    [DllImport(GL)] internal static extern void glGetIntegerv(uint pname, [Out] int[] @params);
    [DllImport(GL)] internal static extern void glHint(uint target, uint mode);
    [DllImport(GL)] internal static extern void glIndexMask(uint mask);
    [DllImport(GL)] internal static extern void glIndexd(double c);
    [DllImport(GL)] internal static extern void glIndexf(float c);
    [DllImport(GL)] internal static extern void glIndexi(int c);
    [DllImport(GL)] internal static extern void glIndexs(short c);
    [DllImport(GL)] internal static extern void glIndexub(byte c);
    [DllImport(GL)] internal static extern void glInitNames();
    /// <summary>
    /// Like the other query functions returning byte, a nonzero result means true.
    /// </summary>
    [DllImport(GL)] internal static extern byte glIsEnabled(uint cap);
    [DllImport(GL)] internal static extern byte glIsList(uint list);
    [DllImport(GL)] internal static extern byte glIsTexture(uint texture);
    [DllImport(GL)] internal static extern void glLightModelf(uint pname, float param);
    [DllImport(GL)] internal static extern void glLightModeli(uint pname, int param);
    [DllImport(GL)] internal static extern void glLightf(uint light, uint pname, float param);
    [DllImport(GL)] internal static extern void glLighti(uint light, uint pname, int param);
    [DllImport(GL)] internal static extern void glLineStipple(int factor, ushort pattern);
    [DllImport(GL)] internal static extern void glLineWidth(float width);
    [DllImport(GL)] internal static extern void glLoadIdentity();
    /// <summary>
    /// The array must hold as many values as pname needs: four for colour parameters such as
    /// GL_DIFFUSE, one for GL_SHININESS.
    /// </summary>
    [DllImport(GL)] internal static extern void glMaterialfv(uint face, uint pname, float[] @params);
    [DllImport(GL)] internal static extern void glMatrixMode(uint mode);
    /// <summary>
    /// Every glNewList needs a glEndList before another list can begin; nesting raises
    /// GL_INVALID_OPERATION.
    /// </summary>
    [DllImport(GL)] internal static extern void glNewList(uint list, uint mode);
    [DllImport(GL)] internal static extern void glNormal3d(double nx, double ny, double nz);
    [DllImport(GL)] internal static extern void glNormal3f(float nx, float ny, float nz);
    [DllImport(GL)] internal static extern void glOrtho(double left, double right, double bottom, double top, double zNear, double zFar);
    [DllImport(GL)] internal static extern void glPointSize(float size);
    /// <summary>
    /// Attribute and matrix stacks are balanced only by the caller: each push needs its pop, or
    /// later pops underflow or the stack overflows.
    /// </summary>
    [DllImport(GL)] internal static extern void glPopAttrib();
    [DllImport(GL)] internal static extern void glPopMatrix();
    [DllImport(GL)] internal static extern void glPushAttrib(uint mask);
    [DllImport(GL)] internal static extern void glPushMatrix();
    /// <summary>
    /// When leaving GL_SELECT, returns the number of hit records written, or a negative value if
    /// the selection buffer overflowed.
    /// </summary>
    [DllImport(GL)] internal static extern int glRenderMode(uint mode);
    [DllImport(GL)] internal static extern void glRotated(double angle, double x, double y, double z);
    [DllImport(GL)] internal static extern void glRotatef(float angle, float x, float y, float z);
    [DllImport(GL)] internal static extern void glTranslated(double x, double y, double z);
    [DllImport(GL)] internal static extern void glTranslatef(float x, float y, float z);
    [DllImport(GL)] internal static extern void glVertex2d(double x, double y);
    [DllImport(GL)] internal static extern void glVertex2f(float x, float y);
    [DllImport(GL)] internal static extern void glVertex3d(double x, double y, double z);
    [DllImport(GL)] internal static extern void glVertex3f(float x, float y, float z);
    [DllImport(GL)] internal static extern void glVertex4d(double x, double y, double z, double w);
    [DllImport(GL)] internal static extern void glVertex4f(float x, float y, float z, float w);

    #endregion

    #region opengl32: wgl (Windows only)

    [DllImport(GL)] internal static extern int wglCopyContext(HGLRC__* hglrcSrc, HGLRC__* hglrcDst, uint mask);
    /// <summary>
    /// The context must be made current with wglMakeCurrent before any gl call on that thread.
    /// Returns null on failure.
    /// </summary>
    [DllImport(GL)] internal static extern HGLRC__* wglCreateContext(HDC__* hdc);
    [DllImport(GL)] internal static extern HGLRC__* wglCreateLayerContext(HDC__* hdc, int iLayerPlane);
    [DllImport(GL)] internal static extern int wglDeleteContext(HGLRC__* hglrc);
    [DllImport(GL)] internal static extern HGLRC__* wglGetCurrentContext();
    [DllImport(GL)] internal static extern HDC__* wglGetCurrentDC();
    /// <summary>
    /// A context is current on only one thread at a time. Passing a null hglrc releases the
    /// thread's current context. Returns nonzero on success.
    /// </summary>
    [DllImport(GL)] internal static extern int wglMakeCurrent(HDC__* hdc, HGLRC__* hglrc);
    /// <summary>
    /// Joins hglrc2 to hglrc1's display-list and texture space. OpenGL expects this before hglrc2
    /// has created any lists or textures of its own.
    /// </summary>
    [DllImport(GL)] internal static extern int wglShareLists(HGLRC__* hglrc1, HGLRC__* hglrc2);

    #endregion

    #region glu32

    /// <summary>
    /// Every quadric function takes a pointer from gluNewQuadric. It stays valid until
    /// gluDeleteQuadric frees it, so each new quadric needs exactly one delete.
    /// </summary>
    [DllImport(GLU)] internal static extern void gluCylinder(GLUquadric* qobj, double baseRadius, double topRadius, double height, int slices, int stacks);
    [DllImport(GLU)] internal static extern void gluDeleteQuadric(GLUquadric* state);
    [DllImport(GLU)] internal static extern void gluDisk(GLUquadric* qobj, double innerRadius, double outerRadius, int slices, int loops);
    /// <summary>
    /// Returns null if memory for the quadric cannot be allocated.
    /// </summary>
    [DllImport(GLU)] internal static extern GLUquadric* gluNewQuadric();
    [DllImport(GLU)] internal static extern void gluPartialDisk(GLUquadric* qobj, double innerRadius, double outerRadius, int slices, int loops, double startAngle, double sweepAngle);
    /// <summary>
    /// Multiplies the current matrix rather than replacing it, as glFrustum and glOrtho also do.
    /// Callers normally select GL_PROJECTION and call glLoadIdentity first. zNear must be positive.
    /// </summary>
    [DllImport(GLU)] internal static extern void gluPerspective(double fovy, double aspect, double zNear, double zFar);
    /// <summary>
    /// The matrices are 16 column-major doubles and the viewport is four ints (x, y, width,
    /// height), as returned by the glGet queries. Returns 1 on success and 0 on failure.
    /// </summary>
    [DllImport(GLU)] internal static extern int gluProject(double objx, double objy, double objz, double[] modelMatrix, double[] projMatrix, int[] viewport, out double winx, out double winy, out double winz);
    [DllImport(GLU)] internal static extern void gluSphere(GLUquadric* qobj, double radius, int slices, int stacks);
    /// <summary>
    /// Fails, returning 0, when the combined matrix is singular; the out values must then be
    /// ignored. winz 0 and 1 map to the near and far planes.
    /// </summary>
    [DllImport(GLU)] internal static extern int gluUnProject(double winx, double winy, double winz, double[] modelMatrix, double[] projMatrix, int[] viewport, out double objx, out double objy, out double objz);

    #endregion

    #region user32, kernel32 (Windows only)

    /// <summary>
    /// A nonzero fAttach joins the input queues of the two threads; zero detaches them again.
    /// </summary>
    [DllImport(User32)] internal static extern int AttachThreadInput(uint idAttach, uint idAttachTo, int fAttach);
    /// <summary>
    /// The window belongs to whichever thread is in the foreground, which may be in another
    /// process.
    /// </summary>
    [DllImport(User32)] internal static extern HWND__* GetForegroundWindow();
    /// <summary>
    /// Returns the id of the thread that created the window. The process id is written through
    /// lpdwProcessId, which may be null when it is not needed.
    /// </summary>
    [DllImport(User32)] internal static extern uint GetWindowThreadProcessId(HWND__* hWnd, uint* lpdwProcessId);
    /// <summary>
    /// Returns nonzero if the window was brought to the foreground.
    /// </summary>
    [DllImport(User32)] internal static extern int SetForegroundWindow(HWND__* hWnd);

    /// <summary>
    /// The C runtime's current thread id, which is the Win32 one.
    /// </summary>
    [DllImport("kernel32", EntryPoint = "GetCurrentThreadId")] internal static extern uint __threadid();

    #endregion
}
