/*
 * Typed names for OpenGL enumerant values, with one uint-backed enum for each kind of argument, so
 * a caller picks a member instead of a raw number. Each member's value is the GL constant for that
 * name, and a cast to uint gives the number itself. Several enums repeat the same constants under
 * different types, such as Buffer and FaceSide or Light and State, so a member of one converts to
 * the matching member of the other by a cast through uint. Only ClearFlags is a bit set; every
 * other enum holds single values.
 */
using System;

namespace BrateTor.OpenGL
{
  /// <summary>
  /// None is zero, outside the 0x0400 to 0x040C run; Front, Back and FrontAndBack carry the same
  /// numbers as the FaceSide members of those names.
  /// </summary>
  public enum Buffer : uint
  {
    None = 0,
    FrontLeft = 0x0400,
    FrontRight = 0x0401,
    BackLeft = 0x0402,
    BackRight = 0x0403,
    Front = 0x0404,
    Back = 0x0405,
    Left = 0x0406,
    Right = 0x0407,
    FrontAndBack = 0x0408,
    Aux0 = 0x0409,
    Aux1 = 0x040A,
    Aux2 = 0x040B,
    Aux3 = 0x040C,
  }

  /// <summary>
  /// Members are separate bits, so they combine with |: ColorBuffer | DepthBuffer gives 0x4000 +
  /// 0x0100 = 0x4100, and HasFlag tests one bit of such a mix.
  /// </summary>
  [Flags]
  public enum ClearFlags : uint
  {
    ColorBuffer = 0x00004000,
    DepthBuffer = 0x00000100,
    AccumBuffer = 0x00000200,
    StencilBuffer = 0x00000400
  }

  public enum ClientState : uint
  {
    ColorArray = 0x8076,
    EdgeFlagArray = 0x8079,
    IndexArray = 0x8077,
    NormalArray = 0x8075,
    TextureCoordArray = 0x8078,
    VertexArray = 0x8074,
    Lighting = 0x0B50
  }

  public enum CopyPixelType : uint
  {
    Color = 0x1800,
    Depth = 0x1801,
    Stencil = 0x1802,
  }

  /// <summary>
  /// Zero and One are plain 0 and 1; SrcAlpha through OneMinusDstAlpha share their numbers with
  /// SourceFactor, while SrcColor and OneMinusSrcColor appear only here.
  /// </summary>
  public enum DestinationFactor : uint
  {
    Zero = 0x0,
    One = 0x1,
    SrcColor = 0x0300,
    OneMinusSrcColor = 0x0301,
    SrcAlpha = 0x0302,
    OneMinusSrcAlpha = 0x0303,
    DstAlpha = 0x0304,
    OneMinusDstAlpha = 0x0305,
  }

  /// <summary>
  /// NoError is zero, so a result can be tested against it; the error codes run consecutively from
  /// 0x0500 to 0x0505.
  /// </summary>
  public enum Error : uint
  {
    NoError = 0,
    InvalidEnum = 0x0500,
    InvalidValue = 0x0501,
    InvalidOperation = 0x0502,
    StackOverflow = 0x0503,
    StackUnderflow = 0x0504,
    OutOfMemory = 0x0505
  }

  /// <summary>
  /// Same numbers as the first two members of EvalMeshMode2; a separate type keeps Fill out of the
  /// one-dimensional case.
  /// </summary>
  public enum EvalMeshMode1 : uint
  {
    Point = 0x1B00,
    Line = 0x1B01,
  }

  public enum EvalMeshMode2 : uint
  {
    Point = 0x1B00,
    Line = 0x1B01,
    Fill = 0x1B02,
  }

  public enum FaceSide : uint
  {
    Front = 0x0404,
    Back = 0x0405,
    FrontAndBack = 0x0408,
  }

  public enum FeedbackType : uint
  {
    FB2D = 0x0600,
    FB3D = 0x0601,
    FB3DColor = 0x0602,
    FB3DColorTexture = 0x0603,
    FB4DColorTexture = 0x0604,
  }

  public enum FogMode : uint
  {
    Linear = 0x2601,
    Exp = 0x0800,
    Exp2 = 0x0801,
  }

  /// <summary>
  /// Members run from 0x0200 to 0x0207 in declaration order, so Never is the lowest value and
  /// Always the highest.
  /// </summary>
  public enum Function : uint
  {
    Never = 0x0200,
    Less = 0x0201,
    Equal = 0x0202,
    LessOrEqual = 0x0203,
    Greater = 0x0204,
    NotEqual = 0x0205,
    GreaterOrEqual = 0x0206,
    Always = 0x0207,
  }

  /// <summary>
  /// DontCare is declared last but holds the lowest value, 0x1100; declaration order has no effect
  /// on the numbers.
  /// </summary>
  public enum HintMode : uint
  {
    Fastest = 0x1101,
    Nicest = 0x1102,
    DontCare = 0x1100,
  }

  public enum HintTarget : uint
  {
    Fog = 0x0C54,
    LineSmooth = 0x0C52,
    PerspectiveCorrection = 0x0C50,
    PointSmooth = 0x0C51,
    PolygonSmooth = 0x0C53,
  }

  /// <summary>
  /// Alpha, Luminance, LuminanceAlpha, RGB and RGBA have the same values as the PixelFormat members
  /// of those names, so those five convert across by a cast through uint.
  /// </summary>
  public enum InternalFormat : uint
  {
    Alpha = 0x1906,
    Alpha4 = 0x803B,
    Alpha8 = 0x803C,
    Alpha12 = 0x803D,
    Alpha16 = 0x803E,
    Luminance = 0x1909,
    Luminance4 = 0x803F,
    Luminance8 = 0x8040,
    Luminance12 = 0x8041,
    Luminance16 = 0x8042,
    LuminanceAlpha = 0x190A,
    Luminance4Alpha4 = 0x8043,
    Luminance6Alpha2 = 0x8044,
    Luminance8Alpha8 = 0x8045,
    Luminance12Alpha4 = 0x8046,
    Luminance12Alpha12 = 0x8047,
    Luminance16Alpha16 = 0x8048,
    Intensity = 0x8049,
    Intensity4 = 0x804A,
    Intensity8 = 0x804B,
    Intensity12 = 0x804C,
    Intensity16 = 0x804D,
    RGB = 0x1907,
    R3G3B2 = 0x2A10,
    RGB4 = 0x804F,
    RGB5 = 0x8050,
    RGB8 = 0x8051,
    RGB10 = 0x8052,
    RGB12 = 0x8053,
    RGB16 = 0x8054,
    RGBA = 0x1908,
    RGBA2 = 0x8055,
    RGBA4 = 0x8056,
    RGB5A1 = 0x8057,
    RGBA8 = 0x8058,
    RGB10A2 = 0x8059,
    RGBA12 = 0x805A,
    RGBA16 = 0x805B,
  }

  /// <summary>
  /// Light n is 0x4000 + n, matching State.Light0 to State.Light7; for example Light3 is 0x4003, so
  /// (State)(uint)Light.Light3 equals State.Light3.
  /// </summary>
  public enum Light : uint
  {
    Light0 = 0x4000,
    Light1 = 0x4001,
    Light2 = 0x4002,
    Light3 = 0x4003,
    Light4 = 0x4004,
    Light5 = 0x4005,
    Light6 = 0x4006,
    Light7 = 0x4007,
  }

  public enum LgModel : uint
  {
    Ambient = 0x0B53,
    LocalViewer = 0x0B51,
    TwoSide = 0x0B52,
  }

  /// <summary>
  /// Ambient, Diffuse and Specular share 0x1200 to 0x1202 with MaterialParameter; the remaining
  /// members run on consecutively to 0x1209.
  /// </summary>
  public enum LgParameter : uint
  {
    Ambient = 0x1200,
    Diffuse = 0x1201,
    Specular = 0x1202,
    Position = 0x1203,
    SpotDirection = 0x1204,
    SpotExponent = 0x1205,
    SpotCutoff = 0x1206,
    ConstantAttenuation = 0x1207,
    LinearAttenuation = 0x1208,
    QuadraticAttenuation = 0x1209,
  }

  public enum ListMode : uint
  {
    Compile = 0x1300,
    CompileAndExecute = 0x1301,
  }

  public enum MapParameter : uint
  {
    Coeff = 0x0A00,
    Order = 0x0A01,
    Domain = 0x0A02,
  }

  /// <summary>
  /// One-dimensional targets sit at 0x0D90 to 0x0D98 and two-dimensional ones at 0x0DB0 to 0x0DB8
  /// in the same member order, so each Map2 value is its Map1 counterpart plus 0x20.
  /// </summary>
  public enum MapTarget : uint
  {
    Map1Color4 = 0x0D90,
    Map1Index = 0x0D91,
    Map1Normal = 0x0D92,
    Map1TextureCoord1 = 0x0D93,
    Map1TextureCoord2 = 0x0D94,
    Map1TextureCoord3 = 0x0D95,
    Map1TextureCoord4 = 0x0D96,
    Map1Vertex3 = 0x0D97,
    Map1Vertex4 = 0x0D98,
    Map2Color4 = 0x0DB0,
    Map2Index = 0x0DB1,
    Map2Normal = 0x0DB2,
    Map2TextureCoord1 = 0x0DB3,
    Map2TextureCoord2 = 0x0DB4,
    Map2TextureCoord3 = 0x0DB5,
    Map2TextureCoord4 = 0x0DB6,
    Map2Vertex3 = 0x0DB7,
    Map2Vertex4 = 0x0DB8,
  }

  /// <summary>
  /// Ambient and Diffuse share values with MaterialParameter and LgParameter, and Emission with
  /// MaterialParameter; AmbientAndDiffuse at 0x1602 exists only here.
  /// </summary>
  public enum MaterialMode : uint
  {
    Emission = 0x1600,
    Ambient = 0x1200,
    Diffuse = 0x1201,
    AmbientAndDiffuse = 0x1602,
  }

  public enum MaterialParameter : uint
  {
    Ambient = 0x1200,
    Diffuse = 0x1201,
    Specular = 0x1202,
    Emission = 0x1600,
    Shininess = 0x1601,
    ColorIndexes = 0x1603,
  }

  public enum Matrix : uint
  {
    ModelView = 0x1700,
    Projection = 0x1701,
    Terxture = 0x1702,
  }

  /// <summary>
  /// State queried with gl.Get; Get(MatrixMode) answers a Matrix value.
  /// </summary>
  public enum Parameter : uint
  {
    DepthTest = 0x0B71,
    LineWidth = 0x0B21,
    MatrixMode = 0x0BA0,
    ModelviewMatrix = 0x0BA6,
    ProjectionMatrix = 0x0BA7,
    Viewport = 0x0BA2,
  }

  public enum PixelFormat : uint
  {
    Alpha = 0x1906,
    ColorIndex = 0x1900,
    DepthComponent = 0x1902,
    StencilIndex = 0x1901,
    Red = 0x1903,
    Green = 0x1904,
    Blue = 0x1905,
    RGB = 0x1907,
    RGBA = 0x1908,
    Luminance = 0x1909,
    LuminanceAlpha = 0x190A,
    BGR = 0x80E0,
    BGRA = 0x80E1,
  }

  public enum PixelMap : uint
  {
    IToI = 0x0C70,
    SToS = 0x0C71,
    IToR = 0x0C72,
    IToG = 0x0C73,
    IToB = 0x0C74,
    IToA = 0x0C75,
    RToR = 0x0C76,
    GToG = 0x0C77,
    BToB = 0x0C78,
    AToA = 0x0C79,
  }

  /// <summary>
  /// Plane n is 0x3000 + n, the same numbers as State.ClipPlane0 to State.ClipPlane5.
  /// </summary>
  public enum Plane : uint
  {
    Plane0 = 0x3000,
    Plane1 = 0x3001,
    Plane2 = 0x3002,
    Plane3 = 0x3003,
    Plane4 = 0x3004,
    Plane5 = 0x3005,
  }

  /// <summary>
  /// LineLoop is 2 and LineStrip is 3 even though LineStrip is declared first; Points through
  /// Polygon cover 0 to 9 with no gaps.
  /// </summary>
  public enum PrimitiveType : uint
  {
    Points = 0x0000,
    Lines = 0x0001,
    LineStrip = 0x0003,
    LineLoop = 0x0002,
    Triangles = 0x0004,
    TriangleStrip = 0x0005,
    TriangleFan = 0x0006,
    Quads = 0x0007,
    QuadStrip = 0x0008,
    Polygon = 0x0009,
  }

  /// <summary>
  /// Feedback is 0x1C01 and Select 0x1C02, the reverse of their declaration order.
  /// </summary>
  public enum RenderMode : uint
  {
    Render = 0x1C00,
    Select = 0x1C02,
    Feedback = 0x1C01,
  }

  /// <summary>
  /// DstColor, OneMinusDstColor and SrcAlphaSaturate exist only on this side, at 0x0306 to 0x0308,
  /// just above the 0x0302 to 0x0305 block that DestinationFactor also uses.
  /// </summary>
  public enum SourceFactor : uint
  {
    Zero = 0x0,
    One = 0x1,
    DstColor = 0x0306,
    OneMinusDstColor = 0x0307,
    SrcAlpha = 0x0302,
    OneMinusSrcAlpha = 0x0303,
    DstAlpha = 0x0304,
    OneMinusDstAlpha = 0x0305,
    SrcAlphaSaturate = 0x0308,
  }

  /// <summary>
  /// The capability names mirror values in Plane, Light, MapTarget and TextureTarget, so those
  /// members convert to State by a cast through uint.
  /// </summary>
  public enum State : uint
  {
    AlphaTest = 0x0BC0,
    AutoNormal = 0x0D80,
    Blend = 0x0BE2,
    ClipPlane0 = 0x3000,
    ClipPlane1 = 0x3001,
    ClipPlane2 = 0x3002,
    ClipPlane3 = 0x3003,
    ClipPlane4 = 0x3004,
    ClipPlane5 = 0x3005,
    ColorLogicOp = 0x0BF2,
    ColorMaterial = 0x0B57,
    CullFace = 0x0B44,
    DepthTest = 0x0B71,
    Dither = 0x0BD0,
    Fog = 0x0B60,
    /// <summary>
    /// IndexLogicOp and LogicOp both hold 0x0BF1, so they compare equal, and formatting such a
    /// value may print either name.
    /// </summary>
    IndexLogicOp = 0x0BF1,
    Light0 = 0x4000,
    Light1 = 0x4001,
    Light2 = 0x4002,
    Light3 = 0x4003,
    Light4 = 0x4004,
    Light5 = 0x4005,
    Light6 = 0x4006,
    Light7 = 0x4007,
    Lighting = 0x0B50,
    LineSmooth = 0x0B20,
    LineStripple = 0x0B24,
    LogicOp = 0x0BF1,
    Map1Color4 = 0x0D90,
    Map1Index = 0x0D91,
    Map1Normal = 0x0D92,
    Map1TextureCoord1 = 0x0D93,
    Map1TextureCoord2 = 0x0D94,
    Map1TextureCoord3 = 0x0D95,
    Map1TextureCoord4 = 0x0D96,
    Map1Vertex3 = 0x0D97,
    Map1Vertex4 = 0x0D98,
    Map2Color4 = 0x0DB0,
    Map2Index = 0x0DB1,
    Map2Normal = 0x0DB2,
    Map2TextureCoord1 = 0x0DB3,
    Map2TextureCoord2 = 0x0DB4,
    Map2TextureCoord3 = 0x0DB5,
    Map2TextureCoord4 = 0x0DB6,
    Map2Vertex3 = 0x0DB7,
    Map2Vertex4 = 0x0DB8,
    Normalize = 0x0BA1,
    PointSmooth = 0x0B10,
    PolygonOffsetFill = 0x8037,
    PolygonOffsetLine = 0x2A02,
    PolygonOffsetPoint = 0x2A01,
    PolygonSmooth = 0x0B41,
    PolygonStripple = 0x0B42,
    ScissorTest = 0x0C11,
    StencilTest = 0x0B90,
    Texture1D = 0x0DE0,
    Texture2D = 0x0DE1,
    TextureGenQ = 0x0C63,
    TextureGenR = 0x0C62,
    TextureGenS = 0x0C60,
    TextureGenT = 0x0C61,
  }

  public enum StringParameter : uint
  {
    Vendor = 0x1F00,
    Renderer = 0x1F01,
    Version = 0x1F02,
    Extensions = 0x1F03,
  }

  /// <summary>
  /// S, T, R and Q run 0x2000 to 0x2003 in that order.
  /// </summary>
  public enum TexCoord : uint
  {
    S = 0x2000,
    T = 0x2001,
    R = 0x2002,
    Q = 0x2003,
  }

  public enum TexEnvParameter : uint
  {
    Mode = 0x2200,
    Color = 0x2201,
  }

  public enum TexGen : uint
  {
    Mode = 0x2500,
    ObjectPlane = 0x2501,
    EyePlane = 0x2502,
  }

  public enum TexLevelParameter : uint
  {
    Width = 0x1000,
    Height = 0x1001,
    /// <summary>
    /// Format and Components both hold 0x1003, so they compare equal, and ToString on that value
    /// may print either name.
    /// </summary>
    Format = 0x1003,
    Border = 0x1005,
    RedSize = 0x805C,
    GreenSize = 0x805D,
    BlueSize = 0x805E,
    AlphaSize = 0x805F,
    LuminanceSize = 0x8060,
    IntensitySize = 0x8061,
    Components = 0x1003,
  }

  public enum TexParameter : uint
  {
    MagFilter = 0x2800,
    MinFilter = 0x2801,
    WrapS = 0x2802,
    WrapT = 0x2803,
    BorderColor = 0x1004,
    Priority = 0x8066,
    Resident = 0x8067,
  }

  public enum TextureTarget : uint
  {
    Texture1D = 0x0DE0,
    Texture2D = 0x0DE1,
  }

  public enum Winding : uint
  {
    CW = 0x0900,
    CCW = 0x0901,
  }

}
