/*
 * Result codes for operations on external data: zero is Success, positive values mean success with
 * extra information such as a version conversion, and negative values are errors.
 */
namespace EspritTNGCustomDataIO
{
    /// <summary>
    /// Is returned by operations that process external data
    /// </summary>
    public enum IOResult
    {
        #region Informations

        FromPreV1 = 5,

        Upgraded = 4,

        Downgraded = 3,

        NeedUpgrade = 2,

        NeedDowngrade = 1,

        Success = 0,

        #endregion

        #region Errors

        InternalError = -1,

        ProjectFileNotFound = -2,

        XMLValidationFailed = -3,

        NoSingleInstance = -4,

        UnknownVersion = -5,

        ConverterNotFound = -6,

        InvalidLocaleIdentifier = -7

        #endregion
    }
}
