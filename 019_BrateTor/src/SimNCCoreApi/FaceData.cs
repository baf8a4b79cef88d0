using System;

using BrateTor.SimNCApiBasics;

namespace BrateTor.SimNCCoreApi
{
    /// <summary>
    /// Class for internal face data
    /// </summary>
    public class FaceData
    {
        /// <summary>
        /// Vertices of the face.
        /// </summary>
        public UInt32[] vertexArray;

        /// <summary>
        /// Normals of the face.
        /// </summary>
        public UInt32[] normalArray;

        /// <summary>
        /// Face id.
        /// </summary>
        public UInt32? faceId;

        /// <summary>
        /// Material of the face.
        /// </summary>
        public SMaterial? material;
        
        /// <summary>
        /// Normal of the face.
        /// </summary>
        public SVector3? faceNormal;
    }
}
