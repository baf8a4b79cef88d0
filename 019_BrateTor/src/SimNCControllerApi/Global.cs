/*
 * Turns two status-returning axis-value queries into throwing calls: each passes the component
 * array on, returns the array filled through the out parameter, and raises a SimNCException
 * carrying any result other than SUCCESS.
 */
using BrateTor.SimNCApiBasics;

namespace BrateTor.SimNCControllerApi
{
    public partial class Global
    {
        /// <summary>
        /// The protected constructor keeps outside code from creating instances; the members here
        /// are static.
        /// </summary>
        protected Global() {}

        public static double[] XGetAxisValuesWithoutLocalOffset(BrateTor.SimNCControllerApi.MachineComponent[] i_machineComponentArray)
        {
            EResult eres;

            double[] o_axisValuesArray = null;
            
            eres = GetAxisValuesWithoutLocalOffset(
                    i_machineComponentArray, 
                    out o_axisValuesArray);
            if ( eres != EResult.SUCCESS ) { 
                throw new SimNCException(new BSInfo(eres)); 
            }

            return o_axisValuesArray;
        }
        
        /// <summary>
        /// Same flow as XGetAxisValuesWithoutLocalOffset, but it calls the OrSpindleAngles query.
        /// </summary>
        public static double[] XGetAxisValuesWithoutLocalOffsetOrSpindleAngles(BrateTor.SimNCControllerApi.MachineComponent[] i_machineComponentArray)
        {
            EResult eres;

            double[] o_axisValuesArray = null;
            
            eres = GetAxisValuesWithoutLocalOffsetOrSpindleAngles(
                    i_machineComponentArray, 
                    out o_axisValuesArray);
            if ( eres != EResult.SUCCESS ) { 
                throw new SimNCException(new BSInfo(eres)); 
            }

            return o_axisValuesArray;
        }
    }

}
