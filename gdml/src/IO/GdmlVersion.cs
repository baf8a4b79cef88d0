namespace gdml.IO
{
    /// <summary>
    /// The format of a document: this library's schemas 1 and 2 (root "gdml", attribute
    /// "schemaVersion"), the engine's formats 2.0.0 and 3.0 (root "GDML", attribute "version"),
    /// which are read as XML only, and an encrypted document that cannot be read.
    /// </summary>
    public enum GdmlVersion
    {
        Unknown = 0,
        V1 = 10000, V01_00 = V1, V0100 = V1, V010000 = V1,
        V02_00 = 20000, V2_00 = V02_00, V0200 = V02_00, V020000 = V02_00,
        _2_0_0 = 20001,
        Gdml30 = 30000,
        ErrorGdml03Encrypted = -3,
    }
}
