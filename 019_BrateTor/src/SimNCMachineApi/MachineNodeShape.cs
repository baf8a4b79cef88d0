/*
 * Gives a shape machine node a HandleType of MACHINE_NODE and a static XCreate factory that calls
 * Create and throws SimNCException built from BSInfo when the result is not SUCCESS.
 */
namespace BrateTor.SimNCMachineApi
{
    public partial class MachineNodeShape: MachineNodeShapeBase
    {
        public override BrateTor.SimNCApiBasics.EHandleType HandleType
        {
            get
            {
                return BrateTor.SimNCApiBasics.EHandleType.MACHINE_NODE;
            }
        }
        /// <summary>
        /// Returns the new node only when Create reports SUCCESS.
        /// </summary>
        public static MachineNodeShape XCreate()
        {
            BrateTor.SimNCApiBasics.EResult resultValue = BrateTor.SimNCApiBasics.EResult._INVALID_VALUE;
            MachineNodeShape newHandle = null;
            resultValue = Create( out newHandle );
            if( resultValue != BrateTor.SimNCApiBasics.EResult.SUCCESS )
            {
                throw new BrateTor.SimNCException( new BSInfo( resultValue) ); 
            }
            return newHandle;
        }
    }
}
