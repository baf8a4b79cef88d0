/*
 * Exposes a node's translation, full transformation and rotation to subclasses only, as protected
 * members that forward to the base class versions. Each quantity comes in an EResult-returning
 * form and an X form that throws SimNCException on any non-SUCCESS result. Translation and
 * transformation also get a property built on the X forms.
 */
using BrateTor.SimNCApiBasics;

namespace BrateTor.SimNCMachineApi
{
	public partial class MachineNodeTransformationBase : MachineNodeParentBase
	{
		public override EHandleType HandleType
		{
			get
			{
				return EHandleType.MACHINE_NODE;
			}
		}

		protected void XSetTranslation(SVector3 i_translation)
		{
			// Calls base.SetTranslation directly rather than the local wrapper; both paths reach
			// the same base implementation.
			EResult result = base.SetTranslation(i_translation);
			if (result != EResult.SUCCESS)
			{
				throw new SimNCException(new BSInfo(result));
			}
		}

		protected EResult SetTranslation(SVector3 i_translation)
		{
			return base.SetTranslation(i_translation);
		}

		protected SVector3 XGetTranslation()
		{
			SVector3 translation = default(SVector3);
			EResult result = base.GetTranslation(out translation);
			if (result != EResult.SUCCESS)
			{
				throw new SimNCException(new BSInfo(result));
			}
			return translation;
		}

		protected EResult GetTranslation(out SVector3 o_translation)
		{
			return base.GetTranslation(out o_translation);
		}

		/// <summary>
		/// Every get and set goes back to the base class with no caching, and either one can throw
		/// SimNCException.
		/// </summary>
		protected SVector3 Translation
		{
			get
			{
				return XGetTranslation();
			}
			set
			{
				XSetTranslation(value);
			}
		}

		protected void XSetTransformation(STransformation3 i_transformation)
		{
			EResult result = base.SetTransformation(i_transformation);
			if (result != EResult.SUCCESS)
			{
				throw new SimNCException(new BSInfo(result));
			}
		}

		protected EResult SetTransformation(STransformation3 i_transformation)
		{
			return base.SetTransformation(i_transformation);
		}

		protected STransformation3 XGetTransformation()
		{
			STransformation3 transformation = default(STransformation3);
			EResult result = base.GetTransformation(out transformation);
			if (result != EResult.SUCCESS)
			{
				throw new SimNCException(new BSInfo(result));
			}
			return transformation;
		}

		protected EResult GetTransformation(out STransformation3 o_transformation)
		{
			return base.GetTransformation(out o_transformation);
		}

		protected STransformation3 Transformation
		{
			get
			{
				return XGetTransformation();
			}
			set
			{
				XSetTransformation(value);
			}
		}

		/// <summary>
		/// Rotation is given as a center point, an axis direction and an angle, which are passed
		/// unchanged to the base class.
		/// </summary>
		protected void XSetRotation(SPoint3 i_rotationCenter, SVector3 i_rotationAxis, double i_rotationAngle)
		{
			EResult result = base.SetRotation(i_rotationCenter, i_rotationAxis, i_rotationAngle);
			if (result != EResult.SUCCESS)
			{
				throw new SimNCException(new BSInfo(result));
			}
		}

		protected EResult SetRotation(SPoint3 i_rotationCenter, SVector3 i_rotationAxis, double i_rotationAngle)
		{
			return base.SetRotation(i_rotationCenter, i_rotationAxis, i_rotationAngle);
		}

		/// <summary>
		/// The out values are set by the base call before the result is checked; on failure the
		/// exception propagates and the caller never uses them.
		/// </summary>
		protected void XGetRotation(out SPoint3 o_rotationCenter, out SVector3 o_rotationAxis, out double o_rotationAngle)
		{
			EResult result = base.GetRotation(out o_rotationCenter, out o_rotationAxis, out o_rotationAngle);
			if (result != EResult.SUCCESS)
			{
				throw new SimNCException(new BSInfo(result));
			}
		}

		protected EResult GetRotation(out SPoint3 o_rotationCenter, out SVector3 o_rotationAxis, out double o_rotationAngle)
		{
			return base.GetRotation(out o_rotationCenter, out o_rotationAxis, out o_rotationAngle);
		}
	}
}
