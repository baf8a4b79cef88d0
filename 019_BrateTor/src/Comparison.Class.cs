/*
 * Wraps a comparison between a FaceMesh (Object0) and a Solid paired with an EModel (Object1). It
 * also holds a sample accuracy and a material map made of interval values and materials. Compare
 * hands only Handle to native code, so it works on whatever inputs were set beforehand through
 * these members. The setters read argument handles and pass them with Handle to NativeMethods
 * entries. The X methods throw SimNCException on any result other than SUCCESS, and the properties
 * route through them.
 */
using System;
using BrateTor.SimNCApiBasics;

namespace BrateTor
{
	namespace SimNCCoreApi
	{
		public partial class Comparison : BaseClass
		{
			/// <summary>
			/// Because the constructor is protected, outside code gets instances only from XCreate,
			/// Create or a subclass.
			/// </summary>
			protected Comparison()
			{
			}

			public override EHandleType HandleType { get { return EHandleType.COMPARISON; } }
			public void XCompare()
			{
				EResult result;
				result = Compare();
				if (result != EResult.SUCCESS)
				{
					throw new SimNCException(new BSInfo(result));
				}
			}

			/// <summary>
			/// Passes nothing but Handle, so the comparison has no arguments of its own. The
			/// flag-bit check leaves the returned code unchanged on both paths.
			/// </summary>
			public EResult Compare()
			{
				EResult returnResult = EResult.SUCCESS;
				try
				{
					returnResult = (EResult)NativeMethods.bsCore_ComparisonCompare(Handle);
					if ((returnResult & EResult.ERROR_TBB_NOT_UP_TO_DATE) != 0)
					{
						return returnResult;
					}
				}
				finally
				{
				}

				return returnResult;
			}

			public static Comparison XCreate()
			{
				EResult result;
				Comparison o_comparison = null;
				result = Create(out o_comparison);
				if (result != EResult.SUCCESS)
				{
					throw new SimNCException(new BSInfo(result));
				}

				return o_comparison;
			}

			/// <summary>
			/// Returns two arrays, the interval values and the materials, both filled by
			/// GetMaterialMap.
			/// </summary>
			public void XGetMaterialMap(out double[] o_intervalValuesArray, out SMaterial[] o_materialsArray)
			{
				EResult result;
				result = GetMaterialMap(out o_intervalValuesArray, out o_materialsArray);
				if (result != EResult.SUCCESS)
				{
					throw new SimNCException(new BSInfo(result));
				}
			}

			public FaceMesh Object0
			{
				get { return XGetObject0(); }
				set { XSetObject0(value); }
			}

			public FaceMesh XGetObject0()
			{
				EResult result;
				FaceMesh o_faceMesh = null;
				result = GetObject0(out o_faceMesh);
				if (result != EResult.SUCCESS)
				{
					throw new SimNCException(new BSInfo(result));
				}

				return o_faceMesh;
			}

			public void XGetObject1(out Solid o_solid, out EModel o_model)
			{
				EResult result;
				result = GetObject1(out o_solid, out o_model);
				if (result != EResult.SUCCESS)
				{
					throw new SimNCException(new BSInfo(result));
				}
			}

			/// <summary>
			/// Reports the count of effective samples; each access calls XGetProgressInfo again, so
			/// a new value is read each time.
			/// </summary>
			public uint ProgressInfo { get { return XGetProgressInfo(); } }
			public uint XGetProgressInfo()
			{
				EResult result;
				uint o_countEffectiveSamples;
				result = GetProgressInfo(out o_countEffectiveSamples);
				if (result != EResult.SUCCESS)
				{
					throw new SimNCException(new BSInfo(result));
				}

				return o_countEffectiveSamples;
			}

			public double SampleAccuracy
			{
				get { return XGetSampleAccuracy(); }
				set { XSetSampleAccuracy(value); }
			}

			public double XGetSampleAccuracy()
			{
				EResult result;
				double o_sampleAccuracy;
				result = GetSampleAccuracy(out o_sampleAccuracy);
				if (result != EResult.SUCCESS)
				{
					throw new SimNCException(new BSInfo(result));
				}

				return o_sampleAccuracy;
			}

			/// <summary>
			/// Passes both arrays to SetMaterialMap as given; this method does not compare their
			/// lengths.
			/// </summary>
			public void XSetMaterialMap(double[] i_intervalValuesArray, SMaterial[] i_materialsArray)
			{
				EResult result;
				result = SetMaterialMap(i_intervalValuesArray, i_materialsArray);
				if (result != EResult.SUCCESS)
				{
					throw new SimNCException(new BSInfo(result));
				}
			}

			public void XSetObject0(FaceMesh i_faceMesh)
			{
				EResult result;
				result = SetObject0(i_faceMesh);
				if (result != EResult.SUCCESS)
				{
					throw new SimNCException(new BSInfo(result));
				}
			}

			/// <summary>
			/// Reads i_faceMesh.Handle before the native call, so a null mesh throws
			/// NullReferenceException and nothing reaches native code.
			/// </summary>
			public EResult SetObject0(FaceMesh i_faceMesh)
			{
				EResult returnResult = EResult.SUCCESS;
				try
				{
					uint faceMeshHandletemp;
					faceMeshHandletemp = i_faceMesh.Handle;
					returnResult = (EResult)NativeMethods.bsCore_ComparisonSetObject0(Handle, faceMeshHandletemp);
					if ((returnResult & EResult.ERROR_TBB_NOT_UP_TO_DATE) != 0)
					{
						return returnResult;
					}
				}
				finally
				{
				}

				return returnResult;
			}

			public void XSetObject1(Solid i_solid, EModel i_model)
			{
				EResult result;
				result = SetObject1(i_solid, i_model);
				if (result != EResult.SUCCESS)
				{
					throw new SimNCException(new BSInfo(result));
				}
			}

			/// <summary>
			/// Only the solid's Handle is passed, together with the model cast by underlying value
			/// to BSCORE_Model; a null solid throws before the native call.
			/// </summary>
			public EResult SetObject1(Solid i_solid, EModel i_model)
			{
				EResult returnResult = EResult.SUCCESS;
				try
				{
					uint handletemp;
					handletemp = i_solid.Handle;
					returnResult = (EResult)NativeMethods.bsCore_ComparisonSetObject1(Handle, handletemp, (BSCORE_Model)i_model);
					if ((returnResult & EResult.ERROR_TBB_NOT_UP_TO_DATE) != 0)
					{
						return returnResult;
					}
				}
				finally
				{
				}

				return returnResult;
			}

			public void XSetSampleAccuracy(double i_sampleAccuracy)
			{
				EResult result;
				result = SetSampleAccuracy(i_sampleAccuracy);
				if (result != EResult.SUCCESS)
				{
					throw new SimNCException(new BSInfo(result));
				}
			}

			/// <summary>
			/// The sample accuracy goes to native code as given, with no range check on the managed
			/// side.
			/// </summary>
			public EResult SetSampleAccuracy(double i_sampleAccuracy)
			{
				EResult returnResult = EResult.SUCCESS;
				try
				{
					returnResult = (EResult)NativeMethods.bsCore_ComparisonSetSampleAccuracy(Handle, i_sampleAccuracy);
					if ((returnResult & EResult.ERROR_TBB_NOT_UP_TO_DATE) != 0)
					{
						return returnResult;
					}
				}
				finally
				{
				}

				return returnResult;
			}
		}
	}
}
