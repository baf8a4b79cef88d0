using BrateTor;
using BrateTor.SimNCApiBasics;
using BrateTor.SimNCMachineApi;

namespace BrateTor.Extensions
{
	public static class BSMachExtensionMethods
	{
		#region MachineNodeAxisBase

		/// <summary>
		/// Liefert die absolute Richtung einer Achse (Weltkoordinaten) in Bezug auf die Maschinennull.
		/// </summary>
		/// <returns>Richtung der Achse im absoluten Koordinatensystem</returns>
		public static SVector3 XGetAxisDirectionAbsolute( this MachineNodeAxisBase ax ) {
			SVector3 axisDir;
			// Turns the error code into an exception.
			BSInfo.Throw( GetAxisDirectionAbsolute( ax, out axisDir ) );
			return axisDir;
		}

		/// <summary>
		/// Liefert die absolute Richtung einer Achse (Weltkoordinaten) in Bezug auf die Maschinennull.
		/// </summary>
		/// <param name="o_axisDirection">Richtung der Achse im absoluten Koordinatensystem</param>
		/// <returns>Fehlercode</returns>
		public static EResult GetAxisDirectionAbsolute( this MachineNodeAxisBase ax, out SVector3 o_axisDirection ) {
			EResult result;
			STransformation3 t1;
			result = MachineNodeBase.GetAccumulatedTransformation( null, true, ax, false, null, null, out t1 );
			// Any result other than SUCCESS, warnings included, returns early with a zero direction.
			if ( result != EResult.SUCCESS ) {
				o_axisDirection = SVector3.ZERO;
				return result;
			}
			SVector3 axisDir;
			// X-prefixed calls report errors as SimNCException. They are caught here so this
			// method reports by code instead of throwing.
			try {
				t1 = SimNCApiBasics.Global.XMultTransformation( t1, ax.XGetTransformation() );
				axisDir = ax.XGetAxisDirection();
			} catch ( SimNCException ex ) {
				o_axisDirection = SVector3.ZERO;
				return ex.Info.Result;
			}
			SPoint3 origin;
			SVector3 vx;
			// Only the transformed direction is returned. The transformed origin and vx are
			// discarded.
			result = SimNCApiBasics.Global.ApplyTransformation( t1, SPoint3.ORIGIN, axisDir, SVector3.X_AXIS_POS, out origin, out o_axisDirection, out vx );
			return result;
		}

		#endregion
	}
}
