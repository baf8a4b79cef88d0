/*
 * Plain data holder pairing a profile with its drawing path, arc direction, message type and
 * message text; its public fields are set either by the five-argument constructor or directly.
 */
using System.Drawing.Drawing2D;
using gdml.Nodes;
using gdml.Nodes.V01_00;
using ALDATO.PluginDefs;

namespace GarnoLix.Controls
{
    public class PathInfo
    {
        public _Profile profile;
        public GraphicsPath gp;
        public ArcDirection direction;
        public MessageType type;        
        public string message;

        /// <summary>
        /// Created with the object, so it is never null unless reassigned; neither constructor adds
        /// entries.
        /// </summary>
        public System.Collections.Generic.List<MessageType> elementTypes = new System.Collections.Generic.List<MessageType>();

        public PathInfo()
        {
        }

        public PathInfo(_Profile profile, GraphicsPath gp, ArcDirection direction, MessageType type, string message)
        {
            this.profile = profile;
            this.gp = gp;
            this.direction = direction;
            this.type = type;
            this.message = message;
        }
    }    
}
