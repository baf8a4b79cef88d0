/*
 * Wraps a native GDML handle. Each X-prefixed member calls its EResult-returning counterpart and
 * turns any result other than SUCCESS into a SimNCException carrying a BSInfo. The unprefixed
 * members shown here pass the object's Handle to a bsMachine_Gdml native function and return its
 * code unchanged. Properties forward to the X getters, so reading one can throw. The constructor
 * is protected, so callers get instances from the static open and load methods; OpenFromStream
 * copies a stream into a temporary file so the file-based open path can read it.
 */
using System;
using System.IO;
using System.Runtime.InteropServices;
using BrateTor.SimNCCoreApi;
using BrateTor.SimNCApiBasics;

namespace BrateTor.SimNCMachineApi
{
    public partial class Gdml : BaseClass
    {
        /// <summary>
        /// Returns the EResult from OpenFromFile instead of throwing, so a caller must check it
        /// before using o_gdml. The temporary file is removed whether the open succeeds, fails or
        /// throws.
        /// </summary>
        public static EResult OpenFromStream(
            Stream i_stream // [in] (null not allowed)
            ,
            out Gdml o_gdml // [out] (null not allowed)
            )
        {
            // Path.GetTempFileName creates an empty file with a unique name, so the copy below
            // writes into a file that already exists and starts at zero length.
            string tempFileName = Path.GetTempFileName();

            try
            {
                // Copies in 40 KiB chunks (40 * 1024 = 40960 bytes). A 100 KiB stream takes reads
                // of 40, 40 and 20 KiB, and then a read returning 0 ends the loop.
                byte[] buffer = new byte[40 * 1024];
                FileStream writeStream = File.OpenWrite(tempFileName);

                while (true)
                {
                    // Read may return fewer bytes than asked for before the end of the stream, so
                    // only bytesRead bytes are written each pass and the loop continues until Read
                    // returns 0.
                    int bytesRead = i_stream.Read(buffer, 0, buffer.Length);
                    if (bytesRead == 0)
                        break;
                    writeStream.Write(buffer, 0, bytesRead);
                }

                // The writer is closed before the open call so that all buffered bytes are on disk
                // and the file is no longer held open when OpenFromFile reads it.
                writeStream.Close();

                return OpenFromFile(
                    tempFileName,
                    out o_gdml
                    );
            }
            finally
            {
                // Deletes the staged copy after OpenFromFile has returned, so the file only has to
                // last for that call. The existence check stops File.Delete from running on a path
                // that is already gone.
                if (File.Exists(tempFileName))
                    File.Delete(tempFileName);
            }
        }

        protected Gdml()
        {
        }

        public override EHandleType HandleType
        {
            get
            {
                return EHandleType.GDML;
            }
        }

        /// <summary>
        /// Throwing form of CheckLicense: any code other than SUCCESS becomes a SimNCException.
        /// </summary>
        public void XCheckLicense()
        {
            EResult result = CheckLicense(
                );
            if (result != EResult.SUCCESS)
                throw new SimNCException(new BSInfo(result));
        }

        /// <summary>
        /// Returns the native code directly, so a caller can branch on a failed license check
        /// without catching an exception.
        /// </summary>
        public EResult CheckLicense()
        {
            EResult result = (EResult)bsMachine_GdmlCheckLicense(
                Handle
                );
            return result;
        }

        /// <summary>
        /// The component, setup and HasMachine members carry [Obsolete], so every call site gets a
        /// compiler warning; otherwise they work like the other getters.
        /// </summary>
        [Obsolete]
        public string XGetComponentId(
            uint i_index // [in]
            )
        {
            string o_componentId;
            EResult result = GetComponentId(
                i_index, // [in]
                out o_componentId // [out] (null not allowed)
                );
            if (result != EResult.SUCCESS)
                throw new SimNCException(new BSInfo(result));
            return o_componentId;
        }

        public string XGetConfigurationId(
            uint i_index // [in]
            )
        {
            string o_configurationId;
            EResult result = GetConfigurationId(
                i_index, // [in]
                out o_configurationId // [out] (null not allowed)
                );
            if (result != EResult.SUCCESS)
                throw new SimNCException(new BSInfo(result));
            return o_configurationId;
        }

        /// <summary>
        /// Each read goes through XGetContentType to the native side and is not cached, so it can
        /// throw on every access.
        /// </summary>
        public EGdmlContentType ContentType
        {
            get
            {
                return XGetContentType(
                    );
            }
        }

        public EGdmlContentType XGetContentType()
        {
            EGdmlContentType o_contentType;
            EResult result = GetContentType(
                out o_contentType // [out] (null not allowed)
                );
            if (result != EResult.SUCCESS)
                throw new SimNCException(new BSInfo(result));
            return o_contentType;
        }

        /// <summary>
        /// View queries take a configuration id string rather than an index. The id strings
        /// returned by XGetViewId and this method have the same form as the view id that
        /// XGetViewData accepts.
        /// </summary>
        public string XGetDefaultViewId(
            string i_configurationId // [in] (null not allowed)
            )
        {
            string o_viewId;
            EResult result = GetDefaultViewId(
                i_configurationId, // [in] (null not allowed)
                out o_viewId // [out] (null not allowed)
                );
            if (result != EResult.SUCCESS)
                throw new SimNCException(new BSInfo(result));
            return o_viewId;
        }

        [Obsolete]
        public uint NumberOfComponents
        {
            get
            {
                return XGetNumberOfComponents(
                    );
            }
        }

        [Obsolete]
        public uint XGetNumberOfComponents()
        {
            uint o_numberOfComponents;
            EResult result = GetNumberOfComponents(
                out o_numberOfComponents // [out] (null not allowed)
                );
            if (result != EResult.SUCCESS)
                throw new SimNCException(new BSInfo(result));
            return o_numberOfComponents;
        }

        /// <summary>
        /// Not cached: each read calls XGetNumberOfConfigurations, which asks the native side again
        /// and throws on failure.
        /// </summary>
        public uint NumberOfConfigurations
        {
            get
            {
                return XGetNumberOfConfigurations(
                    );
            }
        }

        public uint XGetNumberOfConfigurations()
        {
            uint o_numberOfConfigurations;
            EResult result = GetNumberOfConfigurations(
                out o_numberOfConfigurations // [out] (null not allowed)
                );
            if (result != EResult.SUCCESS)
                throw new SimNCException(new BSInfo(result));
            return o_numberOfConfigurations;
        }

        [Obsolete]
        public uint NumberOfSetups
        {
            get
            {
                return XGetNumberOfSetups(
                    );
            }
        }

        [Obsolete]
        public uint XGetNumberOfSetups()
        {
            uint o_numberOfSetups;
            EResult result = GetNumberOfSetups(
                out o_numberOfSetups // [out] (null not allowed)
                );
            if (result != EResult.SUCCESS)
                throw new SimNCException(new BSInfo(result));
            return o_numberOfSetups;
        }

        public uint XGetNumberOfViews(
            string i_configurationId // [in] (null not allowed)
            )
        {
            uint o_numberOfViews;
            EResult result = GetNumberOfViews(
                i_configurationId, // [in] (null not allowed)
                out o_numberOfViews // [out] (null not allowed)
                );
            if (result != EResult.SUCCESS)
                throw new SimNCException(new BSInfo(result));
            return o_numberOfViews;
        }

        /// <summary>
        /// Returns the two schema version parts through out parameters and has no return value; a
        /// failure throws before the caller can read either one.
        /// </summary>
        public void XGetSchemaVersion(
            out uint o_majorVersion // [out] (null not allowed)
            ,
            out uint o_minorVersion // [out] (null not allowed)
            )
        {
            EResult result = GetSchemaVersion(
                out o_majorVersion, // [out] (null not allowed)
                out o_minorVersion // [out] (null not allowed)
                );
            if (result != EResult.SUCCESS)
                throw new SimNCException(new BSInfo(result));
        }

        [Obsolete]
        public string XGetSetupId(
            uint i_index // [in]
            )
        {
            string o_setupId;
            EResult result = GetSetupId(
                i_index, // [in]
                out o_setupId // [out] (null not allowed)
                );
            if (result != EResult.SUCCESS)
                throw new SimNCException(new BSInfo(result));
            return o_setupId;
        }

        /// <summary>
        /// Reads one view's camera data (position, orientation, angle and field of view) through
        /// four out parameters in a single native round trip.
        /// </summary>
        public void XGetViewData(
            string i_configurationId // [in] (null not allowed)
            ,
            string i_viewId // [in] (null not allowed)
            ,
            out SPoint3 o_position // [out] (null not allowed)
            ,
            out SVector3 o_orientation // [out] (null not allowed)
            ,
            out double o_angle // [out] (null not allowed)
            ,
            out double o_fieldOfView // [out] (null not allowed)
            )
        {
            EResult result = GetViewData(
                i_configurationId, // [in] (null not allowed)
                i_viewId, // [in] (null not allowed)
                out o_position, // [out] (null not allowed)
                out o_orientation, // [out] (null not allowed)
                out o_angle, // [out] (null not allowed)
                out o_fieldOfView // [out] (null not allowed)
                );
            if (result != EResult.SUCCESS)
                throw new SimNCException(new BSInfo(result));
        }

        public string XGetViewId(
            string i_configurationId // [in] (null not allowed)
            ,
            uint i_index // [in]
            )
        {
            string o_viewId;
            EResult result = GetViewId(
                i_configurationId, // [in] (null not allowed)
                i_index, // [in]
                out o_viewId // [out] (null not allowed)
                );
            if (result != EResult.SUCCESS)
                throw new SimNCException(new BSInfo(result));
            return o_viewId;
        }

        [Obsolete]
        [return: MarshalAs(UnmanagedType.U1)]
        public bool XHasMachine()
        {
            bool o_hasMachine;
            EResult result = HasMachine(
                out o_hasMachine // [out] (null not allowed)
                );
            if (result != EResult.SUCCESS)
                throw new SimNCException(new BSInfo(result));
            return o_hasMachine;
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public bool XIsEncrypted()
        {
            bool o_isEncrypted;
            EResult result = IsEncrypted(
                out o_isEncrypted // [out] (null not allowed)
                );
            if (result != EResult.SUCCESS)
                throw new SimNCException(new BSInfo(result));
            return o_isEncrypted;
        }

        /// <summary>
        /// Unlike the stream path, this passes an SInputMemoryBuffer straight to
        /// LoadFromMemoryBuffer without staging a temporary file.
        /// </summary>
        public static Gdml XLoadFromMemoryBuffer(
            SInputMemoryBuffer i_buffer // [in]
            )
        {
            Gdml o_gdml = null;
            EResult result = LoadFromMemoryBuffer(
                i_buffer, // [in]
                out o_gdml // [out] (null not allowed)
                );
            if (result != EResult.SUCCESS)
                throw new SimNCException(new BSInfo(result));
            return o_gdml;
        }

        /// <summary>
        /// Opens an entry stored inside an ArchiveFile and throws on failure instead of returning
        /// the code.
        /// </summary>
        public static Gdml XOpenFromArchive(
            ArchiveFile i_archiveFile // [in] (null not allowed)
            ,
            string i_fileName // [in] ('\\' used as delimiter)
            )
        {
            Gdml o_gdml;
            EResult result = OpenFromArchive(
                i_archiveFile, // [in] (null not allowed)
                i_fileName, // [in] ('\\' used as delimiter)
                out o_gdml // [out] (null not allowed)
                );
            if (result != EResult.SUCCESS)
                throw new SimNCException(new BSInfo(result));
            return o_gdml;
        }

        /// <summary>
        /// Throwing form of the file open that OpenFromStream also uses; on success it returns the
        /// Gdml that OpenFromFile produced.
        /// </summary>
        public static Gdml XOpenFromFile(
            string i_fileName // [in]
            )
        {
            Gdml o_gdml = null;
            EResult result = OpenFromFile(
                i_fileName, // [in]
                out o_gdml // [out] (null not allowed)
                );
            if (result != EResult.SUCCESS)
                throw new SimNCException(new BSInfo(result));
            return o_gdml;
        }
    }
}
