using System;
using BrateTor.SimNCApiBasics;

namespace BrateTor.SimNCMachineApi
{
	/// <summary>
	/// A <see cref="MachineBase"/> holding the geometry of one element of a <see cref="BrateTor.SimNCMachineApi.Machine"/> definition.
	/// </summary>
	public partial class MachineNodeFixture : MachineNodeTransformationBase
	{
		#region IHandle

		/// <summary>
		/// Refer to the <see cref="IHandle"/> interface
		/// </summary>
		override public EHandleType HandleType { get { return EHandleType.MACHINE_NODE; } }

		#endregion

		#region MachineNodeFixture

        /// <summary>
        /// Refer to the DLL function <see cref="BrateTor.SimNCMachineApi.Module1.bsMachine_CreateMachineNodeFixture"/>, used for this <see cref="BrateTor.SimNCMachineApi.MachineNodeFixture"/>.
        /// </summary>
        /// <returns>
        /// A newly created object of type <see cref="BrateTor.SimNCMachineApi.MachineNodeFixture"/>.
        /// </returns>
        static public MachineNodeFixture XCreate()
        {
            EResult res = EResult.SUCCESS;
            MachineNodeFixture o_machineNode = null;
            // Create reports failure through its result code. This wrapper converts any
            // non-SUCCESS code into an exception, so it never returns null on failure.
            res = MachineNodeFixture.Create(out o_machineNode);
            if (res != EResult.SUCCESS)
            {
                // The native code is wrapped in BSInfo, so the exception carries the exact result,
                // including any flag bits.
                throw new SimNCException(new BSInfo(res));
            }
            return o_machineNode;
        }

		/// <summary>
		/// Allows setting or getting the AutomaticMode property of the <see cref="MachineBase"/> type instead of using <see cref="XSetAutomaticMode"/> and <see cref="XGetAutomaticMode"/>.
		/// </summary>
		public Boolean AutomaticMode
		{
			// Every read goes to the native library and can throw SimNCException. Cache the value
			// if it is read in a loop.
			get { return this.XGetAutomaticMode(); }
			// Every write goes to the native library through XSetAutomaticMode and throws on any
			// non-SUCCESS code.
			set { this.XSetAutomaticMode(value); }
		}

		/// <summary>
		/// Refer to the DLL function <see cref="BrateTor.SimNCMachineApi.Module1.bsMachine_MachineNodeFixtureGetAutomaticMode"/> and how it applies to the API object <see cref="BrateTor.SimNCMachineApi.MachineNodeFixture"/>.
		/// </summary>
		/// <returns></returns>
		public Boolean XGetAutomaticMode()
		{
            EResult res = EResult.SUCCESS;
            // The initial false is only a placeholder. The out parameter is assigned by
            // GetAutomaticMode, and on failure the method throws before returning.
            Boolean o_automatic = false;
            res = this.GetAutomaticMode(out o_automatic);
            if (res != EResult.SUCCESS)
            {
                throw new SimNCException(new BSInfo(res));
            }
            return o_automatic;
        }

		/// <summary>
		/// Allows setting or getting the ClampCheckType property of the <see cref="MachineBase"/> type instead of using <see cref="XSetClampCheckType"/> and <see cref="XGetClampCheckType"/>.
		/// </summary>
		public EClampCheckType ClampCheckType
		{
			// Each access is a separate native call that can throw. Nothing is cached on the
			// managed side.
			get { return this.XGetClampCheckType(); }
			set { this.XSetClampCheckType(value); }
		}

		/// <summary>
		/// Refer to the DLL function <see cref="BrateTor.SimNCMachineApi.Module1.bsMachine_MachineNodeFixtureGetClampCheckType"/> and how it applies to the API object <see cref="BrateTor.SimNCMachineApi.MachineNodeFixture"/>.
		/// </summary>
		/// <returns></returns>
		public EClampCheckType XGetClampCheckType()
		{
            EResult res = EResult.SUCCESS;
            // OVERLAP_JAW is a placeholder required by the language. It is never returned on
            // failure, because a non-SUCCESS code throws first.
            EClampCheckType o_clampCheckType = EClampCheckType.OVERLAP_JAW;
            res = this.GetClampCheckType(out o_clampCheckType);
            if (res != EResult.SUCCESS)
            {
                throw new SimNCException(new BSInfo(res));
            }
            return o_clampCheckType;
		}

		/// <summary>
		/// Allows setting or getting the ClampDistance property of the <see cref="MachineBase"/> type instead of using <see cref="XSetClampDistance"/> and <see cref="XGetClampDistance"/>.
		/// </summary>
		public double ClampDistance
		{
			// Each access is a separate native call that can throw. Nothing is cached on the
			// managed side.
			get { return this.XGetClampDistance(); }
			set { this.XSetClampDistance(value); }
		}

		/// <summary>
		/// Refer to the DLL function <see cref="BrateTor.SimNCMachineApi.Module1.bsMachine_MachineNodeFixtureGetClampDistance"/> and how it applies to the API object <see cref="BrateTor.SimNCMachineApi.MachineNodeFixture"/>.
		/// </summary>
		/// <returns></returns>
		public double XGetClampDistance()
		{
            EResult res = EResult.SUCCESS;
            // This placeholder is never returned on failure. A non-SUCCESS code throws before the
            // return.
            double o_clampDistance = 0.0;
            res = this.GetClampDistance(out o_clampDistance);
            if (res != EResult.SUCCESS)
            {
                throw new SimNCException(new BSInfo(res));
            }
            return o_clampDistance;
		}

		/// <summary>
		/// Allows setting or getting the ClampType property of the <see cref="MachineBase"/> type instead of using <see cref="XSetClampType"/> and <see cref="XGetClampType"/>.
		/// </summary>
		public EClampType ClampType
		{
			// Each access is a separate native call that can throw. Nothing is cached on the
			// managed side.
			get { return this.XGetClampType(); }
			set { this.XSetClampType(value); }
		}

		/// <summary>
		/// Refer to the DLL function <see cref="BrateTor.SimNCMachineApi.Module1.bsMachine_MachineNodeFixtureGetClampType"/> and how it applies to the API object <see cref="BrateTor.SimNCMachineApi.MachineNodeFixture"/>.
		/// </summary>
		/// <returns></returns>
		public EClampType XGetClampType()
		{
            EResult res = EResult.SUCCESS;
            // CLAMP is a placeholder. It is not a fallback default, because failure throws instead
            // of returning.
            EClampType o_clampType = EClampType.CLAMP;
            res = this.GetClampType(out o_clampType);
            if (res != EResult.SUCCESS)
            {
                throw new SimNCException(new BSInfo(res));
            }
            return o_clampType;
		}

		/// <summary>
		/// Refer to the DLL function <see cref="BrateTor.SimNCMachineApi.Module1.bsMachine_MachineNodeFixtureSetAutomaticMode"/>, used for this <see cref="BrateTor.SimNCMachineApi.MachineNodeFixture"/>.
		/// </summary>
        /// <param name="i_automatic">
        /// Refer to the parameter description of <see cref="BrateTor.SimNCMachineApi.Module1.bsMachine_MachineNodeFixtureSetAutomaticMode"/>
        /// </param>
		public void XSetAutomaticMode(Boolean i_automatic)
		{
            // Only exact SUCCESS counts as success. Warning or flag codes from the native side
            // also throw.
            EResult res = this.SetAutomaticMode(i_automatic);
            if (res != EResult.SUCCESS)
            {
                throw new SimNCException(new BSInfo(res));
            }
        }

		/// <summary>
		/// Refer to the DLL function <see cref="BrateTor.SimNCMachineApi.Module1.bsMachine_MachineNodeFixtureSetAutomaticMode"/>, used for this <see cref="BrateTor.SimNCMachineApi.MachineNodeFixture"/>.
		/// </summary>
		/// <param name="i_automatic"></param>
		/// <returns></returns>
		public EResult SetAutomaticMode(Boolean i_automatic)
		{
            EResult res = EResult.SUCCESS;
            {
                // the DLL expects -1 for true and 0 for false
                int i_automatic_in_DLL_context = -1;
                // The native side reads true as -1 and false as 0. Complementing -1 sets every bit
                // to zero, so false becomes ~(-1) = 0 and true stays -1. Passing 1 for true would
                // not follow this encoding.
                if (!i_automatic)
                {
                    // The bitwise NOT of -1 (all bits set) is 0, which is the value the native
                    // library expects for false.
                    i_automatic_in_DLL_context = ~i_automatic_in_DLL_context;
                }
                // The converted integer is passed here, not the Boolean. Marshalling the Boolean
                // directly would not guarantee the -1/0 encoding.
                res = (EResult)Module1.bsMachine_MachineNodeFixtureSetAutomaticMode(this.Handle,
                                              i_automatic_in_DLL_context);
                // This is a bit test, so any result code that carries the ERROR_TBB_NOT_UP_TO_DATE
                // bit matches, even one combined with other bits. Either way the raw code goes
                // back to the caller unchanged, and XSetAutomaticMode throws on anything other
                // than SUCCESS.
                if ((res & EResult.ERROR_TBB_NOT_UP_TO_DATE) != 0) { return res; }
            }
            return res;
        }

		/// <summary>
		/// Refer to the DLL function <see cref="BrateTor.SimNCMachineApi.Module1.bsMachine_MachineNodeFixtureSetClampCheckType"/>, used for this <see cref="BrateTor.SimNCMachineApi.MachineNodeFixture"/>.
		/// </summary>
        /// <param name="i_clampCheckType">
        /// Refer to the parameter description of <see cref="BrateTor.SimNCMachineApi.Module1.bsMachine_MachineNodeFixtureSetClampCheckType"/>
        /// </param>
		public void XSetClampCheckType(EClampCheckType i_clampCheckType)
		{
            // Only exact SUCCESS counts as success. Any other code, including flagged ones,
            // throws.
            EResult res = this.SetClampCheckType(i_clampCheckType);
            if (res != EResult.SUCCESS)
            {
                throw new SimNCException(new BSInfo(res));
            }
        }

		/// <summary>
		/// Refer to the DLL function <see cref="BrateTor.SimNCMachineApi.Module1.bsMachine_MachineNodeFixtureSetClampCheckType"/>, used for this <see cref="BrateTor.SimNCMachineApi.MachineNodeFixture"/>.
		/// </summary>
		/// <param name="i_clampCheckType"></param>
		/// <returns></returns>
		public EResult SetClampCheckType(EClampCheckType i_clampCheckType)
		{
            EResult res = EResult.SUCCESS;
            {
                // The conversion to the native enum is a plain numeric cast. It works only while
                // EClampCheckType and BSMACHINE_ClampCheckType keep the same underlying values for
                // each member.
                // The cast passes the numeric value through unchecked. A value outside the defined
                // members still reaches the native library, which reports the outcome only through
                // its result code.
                res = (EResult)Module1.bsMachine_MachineNodeFixtureSetClampCheckType(this.Handle,
                                              (BSMACHINE_ClampCheckType)i_clampCheckType);
                // The bit test matches any result that has the ERROR_TBB_NOT_UP_TO_DATE bit set.
                // The caller always receives the unchanged native code.
                if ((res & EResult.ERROR_TBB_NOT_UP_TO_DATE) != 0) { return res; }
            }
            return res;
        }

		/// <summary>
		/// Refer to the DLL function <see cref="BrateTor.SimNCMachineApi.Module1.bsMachine_MachineNodeFixtureSetClampDistance"/>, used for this <see cref="BrateTor.SimNCMachineApi.MachineNodeFixture"/>.
		/// </summary>
        /// <param name="i_clampDistance">
        /// Refer to the parameter description of <see cref="BrateTor.SimNCMachineApi.Module1.bsMachine_MachineNodeFixtureSetClampDistance"/>
        /// </param>
		public void XSetClampDistance(double i_clampDistance)
		{
            // Only exact SUCCESS counts as success. Any other code throws.
            EResult res = this.SetClampDistance(i_clampDistance);
            if (res != EResult.SUCCESS)
            {
                throw new SimNCException(new BSInfo(res));
            }
        }

		/// <summary>
		/// Refer to the DLL function <see cref="BrateTor.SimNCMachineApi.Module1.bsMachine_MachineNodeFixtureSetClampDistance"/>, used for this <see cref="BrateTor.SimNCMachineApi.MachineNodeFixture"/>.
		/// </summary>
		/// <param name="i_clampDistance"></param>
		/// <returns></returns>
		public EResult SetClampDistance(double i_clampDistance)
		{
            EResult res = EResult.SUCCESS;
            {
                // The distance is passed through as a double with no range check on the managed
                // side. The native library decides whether the value is accepted.
                res = (EResult)Module1.bsMachine_MachineNodeFixtureSetClampDistance(this.Handle,
                                              i_clampDistance);
                // A code with the ERROR_TBB_NOT_UP_TO_DATE bit set is returned unchanged, like
                // every other result.
                if ((res & EResult.ERROR_TBB_NOT_UP_TO_DATE) != 0) { return res; }
            }
            return res;
        }

		/// <summary>
		/// Refer to the DLL function <see cref="BrateTor.SimNCMachineApi.Module1.bsMachine_MachineNodeFixtureSetClampType"/>, used for this <see cref="BrateTor.SimNCMachineApi.MachineNodeFixture"/>.
		/// </summary>
        /// <param name="i_clampType">
        /// Refer to the parameter description of <see cref="BrateTor.SimNCMachineApi.Module1.bsMachine_MachineNodeFixtureSetClampType"/>
        /// </param>
		public void XSetClampType(EClampType i_clampType)
		{
            // Only exact SUCCESS counts as success. Any other code throws.
            EResult res = this.SetClampType(i_clampType);
            if (res != EResult.SUCCESS)
            {
                throw new SimNCException(new BSInfo(res));
            }
        }

		/// <summary>
		/// Refer to the DLL function <see cref="BrateTor.SimNCMachineApi.Module1.bsMachine_MachineNodeFixtureSetClampType"/>, used for this <see cref="BrateTor.SimNCMachineApi.MachineNodeFixture"/>.
		/// </summary>
		/// <param name="i_clampType"></param>
		/// <returns></returns>
		public EResult SetClampType(EClampType i_clampType)
		{
            EResult res = EResult.SUCCESS;
            {
                // This is a plain numeric cast like the one in SetClampCheckType. EClampType and
                // BSMACHINE_ClampType must keep matching underlying values.
                // Undefined enum values are not rejected here. Only the native result code reports
                // them.
                res = (EResult)Module1.bsMachine_MachineNodeFixtureSetClampType(this.Handle,
                                              (BSMACHINE_ClampType)i_clampType);
                // Any result carrying the ERROR_TBB_NOT_UP_TO_DATE bit is returned as is. The X
                // wrapper then throws, because the code is not SUCCESS.
                if ((res & EResult.ERROR_TBB_NOT_UP_TO_DATE) != 0) { return res; }
            }
            return res;
        }
		#endregion
	}

	/// <summary>
	/// Supports listing mounting information of the <see cref="MachineNodeFixture"/> type.
	/// </summary>
	public partial class MachineNodeFixtureAdapter : MachineNodeAdapterBase
	{
		#region IHandle

		/// <summary>
		/// Refer to the <see cref="IHandle"/> interface
		/// </summary>
		override public EHandleType HandleType { get { return EHandleType.MACHINE_NODE; } }

		#endregion

		#region MachineNodeFixtureAdapter

		/// <summary>
		/// Refer to the DLL function <see cref="BrateTor.SimNCMachineApi.Module1.bsMachine_MachineNodeFixtureAddMounting"/> and how it applies to the API object <see cref="BrateTor.SimNCMachineApi.MachineNodeFixtureAdapter"/>.
		/// </summary>
		/// <param name="i_mountingKey">
        /// Refer to the parameter description of <see cref="BrateTor.SimNCMachineApi.Module1.bsMachine_MachineNodeFixtureAddMounting"/>.
		/// </param>
		/// <param name="i_mountingValue">
        /// Refer to the parameter description of <see cref="BrateTor.SimNCMachineApi.Module1.bsMachine_MachineNodeFixtureAddMounting"/>.
		/// </param>
		public void XAddMounting(String i_mountingKey,
								String i_mountingValue)
		{
            // A null value here means "remove an existing key" rather than "store null", as the
            // AddMounting documentation describes. A null key is not allowed.
            EResult res = this.AddMounting(i_mountingKey,
                                            i_mountingValue);
            if (res != EResult.SUCCESS)
            {
                throw new SimNCException(new BSInfo(res));
            }
	   	}

		/// <summary>
		/// Refer to the DLL function <see cref="BrateTor.SimNCMachineApi.Module1.bsMachine_MachineNodeFixtureAddMounting"/>, used for this <see cref="BrateTor.SimNCMachineApi.MachineNodeFixtureAdapter"/>.
		/// To add or modify an existing entry, the <paramref name="i_mountingKey"/> may not be null, but <paramref name="i_mountingValue"/> may be null.
		/// </summary>
		/// <param name="i_mountingKey">
		/// The key to a previously added mounting, or a new key to add a new mounting to this <see cref="MachineNodeFixtureAdapter"/> object.
		/// All keys have to be unique.
		/// </param>
		/// <param name="i_mountingValue">
		/// If <paramref name="i_mountingValue"/> is NULL, then the <paramref name="i_mountingKey"/> must represent an existing mounting and that mounting shall be removed.
		/// Otherwise if valid strings are passed: if both strings <paramref name="i_mountingKey"/> and <paramref name="i_mountingValue"/> are present, either a new mounting is added, 
		/// or an existing mounting will be modified  (overwrites value).
		/// </param>
		public EResult AddMounting(String i_mountingKey,
								String i_mountingValue)
		{
			// The fixture adapter adds no logic of its own. It delegates to
			// MachineNodeAdapterBase, so the key/value rules are those of the base implementation.
			return base.AddMounting(i_mountingKey,
                                      i_mountingValue);
		}

		/// <summary>
		/// Refer to the DLL function <see cref="BrateTor.SimNCMachineApi.Module1.bsMachine_MachineNodeFixtureAdapterCreate"/>, used for this <see cref="BrateTor.SimNCMachineApi.MachineNodeFixtureAdapter"/>.
		/// </summary>
		/// <returns>
		/// A newly created object of type <see cref="BrateTor.SimNCMachineApi.MachineNodeFixtureAdapter"/>.
		/// </returns>
		static public MachineNodeFixtureAdapter XCreate()
		{
            EResult res = EResult.SUCCESS;
            MachineNodeFixtureAdapter o_machineNodeFixtureAdapter = null;
            // Any non-SUCCESS code from Create becomes an exception, so the caller never receives
            // a null adapter.
            res = MachineNodeFixtureAdapter.Create(out o_machineNodeFixtureAdapter);
            if (res != EResult.SUCCESS)
            {
                throw new SimNCException(new BSInfo(res));
            }
            return o_machineNodeFixtureAdapter;
        }

		/// <summary>
		/// Refer to the DLL function <see cref="BrateTor.SimNCMachineApi.Module1.bsMachine_MachineNodeFixtureAdapterExistMountingKey"/> and how it applies to the API object <see cref="BrateTor.SimNCMachineApi.MachineNodeFixtureAdapter"/>.
		/// </summary>
		/// <param name="i_mountingKey">
        /// Refer to the parameter description of <see cref="BrateTor.SimNCMachineApi.Module1.bsMachine_MachineNodeFixtureAdapterExistMountingKey"/>.
		/// </param>
		/// <returns>
        /// Refer to the return type description of <see cref="BrateTor.SimNCMachineApi.Module1.bsMachine_MachineNodeFixtureAdapterExistMountingKey"/>.
		/// </returns>
		public Boolean XExistMountingKey(String i_mountingKey)
		{
            EResult res = EResult.SUCCESS;
            Boolean o_exists = false;
            // o_exists is meaningful only when the call returns SUCCESS. On any other code this
            // wrapper throws, so a missing key must show up as false and not as an error code.
            res = this.ExistMountingKey(i_mountingKey, out o_exists);
            if (res != EResult.SUCCESS)
            {
                throw new SimNCException(new BSInfo(res));
            }
            return o_exists;
        }

		/// <summary>
		/// Refer to the DLL function <see cref="BrateTor.SimNCMachineApi.Module1.bsMachine_MachineNodeFixtureAdapterExistMountingKey"/>, used for this <see cref="BrateTor.SimNCMachineApi.MachineNodeFixtureAdapter"/>.
		/// </summary>
		/// <param name="i_mountingKey"></param>
		/// <param name="o_exists"></param>
		public EResult ExistMountingKey(String i_mountingKey, out Boolean o_exists)
		{
			return base.ExistMountingKey(i_mountingKey, out o_exists);
		}

		/// <summary>
		/// Allows getting the FirstMountingKey property of the <see cref="MachineNodeFixtureAdapter"/> type instead of using <see cref="XGetFirstMountingKey"/>.
		/// </summary>
		public String FirstMountingKey
		{
			// Each read is a native call that can throw. Together with XGetNextMountingKey, it is
			// the entry point for walking all keys.
			get { return this.XGetFirstMountingKey(); }
		}

		/// <summary>
		/// Refer to the DLL function <see cref="BrateTor.SimNCMachineApi.Module1.bsMachine_MachineNodeFixtureAdapterGetFirstMountingKey"/> and how it applies to the API object <see cref="BrateTor.SimNCMachineApi.MachineNodeFixtureAdapter"/>.
		/// </summary>
		/// <returns>
        /// Refer to the return type description of <see cref="BrateTor.SimNCMachineApi.Module1.bsMachine_MachineNodeFixtureAdapterGetFirstMountingKey"/>.
		/// </returns>
		public String XGetFirstMountingKey()
		{
            EResult res = EResult.SUCCESS;
            // The null initializer is only a placeholder for the out parameter. The returned key
            // is whatever the base call assigned on SUCCESS.
            String o_mountingKey = null;
            res = this.GetFirstMountingKey(out o_mountingKey);
            if (res != EResult.SUCCESS)
            {
                throw new SimNCException(new BSInfo(res));
            }
            return o_mountingKey;
        }

		/// <summary>
		/// Refer to the DLL function <see cref="BrateTor.SimNCMachineApi.Module1.bsMachine_MachineNodeFixtureAdapterGetFirstMountingKey"/>, used for this <see cref="BrateTor.SimNCMachineApi.MachineNodeFixtureAdapter"/>.
		/// </summary>
		/// <param name="o_mountingKey"></param>
		public EResult GetFirstMountingKey(out String o_mountingKey)
		{
			return base.GetFirstMountingKey(out o_mountingKey);
		}

		/// <summary>
		/// Refer to the DLL function <see cref="BrateTor.SimNCMachineApi.Module1.bsMachine_MachineNodeFixtureAdapterGetMountingValue"/> and how it applies to the API object <see cref="BrateTor.SimNCMachineApi.MachineNodeFixtureAdapter"/>.
		/// </summary>
		/// <param name="i_mountingKey"></param>
		/// <returns></returns>
		public String XGetMountingValue(String i_mountingKey)
		{
            EResult res = EResult.SUCCESS;
            String o_mountingValue = null;
            // The value is fetched by key. A key that the native side does not accept leads to an
            // exception here rather than a null return.
            res = this.GetMountingValue(i_mountingKey, out o_mountingValue);
            if (res != EResult.SUCCESS)
            {
                throw new SimNCException(new BSInfo(res));
            }
            return o_mountingValue;
        }

		/// <summary>
		/// Refer to the DLL function <see cref="BrateTor.SimNCMachineApi.Module1.bsMachine_MachineNodeFixtureAdapterGetMountingValue"/>, used for this <see cref="BrateTor.SimNCMachineApi.MachineNodeFixtureAdapter"/>.
		/// </summary>
		/// <param name="i_mountingKey"></param>
		/// <param name="o_mountingValue"></param>
		public EResult GetMountingValue(String i_mountingKey, out String o_mountingValue)
		{
			return base.GetMountingValue(i_mountingKey,
                                            out o_mountingValue);
		}

		/// <summary>
		/// Refer to the DLL function <see cref="BrateTor.SimNCMachineApi.Module1.bsMachine_MachineNodeFixtureAdapterGetNextMountingKey"/> and how it applies to the API object <see cref="BrateTor.SimNCMachineApi.MachineNodeFixtureAdapter"/>.
		/// </summary>
		/// <param name="i_currentMountingKey"></param>
		/// <returns></returns>
		public String XGetNextMountingKey(String i_currentMountingKey)
		{
            EResult res = EResult.SUCCESS;
            String o_nextMountingKey = null;
            // Iteration is driven by the caller: pass the key returned by the previous call. The
            // base implementation decides how the end of the sequence is signalled.
            res = this.GetNextMountingKey(i_currentMountingKey, out o_nextMountingKey);
            if (res != EResult.SUCCESS)
            {
                throw new SimNCException(new BSInfo(res));
            }
            return o_nextMountingKey;
        }

		/// <summary>
		/// Refer to the DLL function <see cref="BrateTor.SimNCMachineApi.Module1.bsMachine_MachineNodeFixtureAdapterGetNextMountingKey"/>, used for this <see cref="BrateTor.SimNCMachineApi.MachineNodeFixtureAdapter"/>.
		/// </summary>
		/// <param name="i_currentMountingKey"></param>
		/// <param name="o_nextMountingKey"></param>
		public EResult GetNextMountingKey(String i_currentMountingKey, out String o_nextMountingKey)
		{
			return base.GetNextMountingKey(i_currentMountingKey,
                                            out o_nextMountingKey);
		}

		/// <summary>
		/// Allows getting the NumberOfMountings property of the <see cref="MachineNodeFixtureAdapter"/> type instead of using <see cref="XGetNumberOfMountings"/>.
		/// </summary>
		public UInt32 NumberOfMountings
		{
			// The count is a UInt32 and is read from the native library on every access.
			get { return this.XGetNumberOfMountings(); }
		}

		/// <summary>
		/// Refer to the DLL function <see cref="BrateTor.SimNCMachineApi.Module1.bsMachine_MachineNodeFixtureAdapterGetNumberOfMountings"/> and how it applies to the API object <see cref="BrateTor.SimNCMachineApi.MachineNodeFixtureAdapter"/>.
		/// </summary>
		/// <returns></returns>
		public UInt32 XGetNumberOfMountings()
		{
            EResult res = EResult.SUCCESS;
            UInt32 o_numberOfMountings = 0;
            res = this.GetNumberOfMountings(out o_numberOfMountings);
            if (res != EResult.SUCCESS)
            {
                throw new SimNCException(new BSInfo(res));
            }
            return o_numberOfMountings;
        }

		/// <summary>
		/// Refer to the DLL function <see cref="BrateTor.SimNCMachineApi.Module1.bsMachine_MachineNodeFixtureAdapterGetNumberOfMountings"/>, used for this <see cref="BrateTor.SimNCMachineApi.MachineNodeFixtureAdapter"/>.
		/// </summary>
		/// <param name="o_numberOfMountings"></param>
		public EResult GetNumberOfMountings(out UInt32 o_numberOfMountings)
		{
			return base.GetNumberOfMountings(out o_numberOfMountings);
		}

		/// <summary>
		/// Refer to the DLL function <see cref="BrateTor.SimNCMachineApi.Module1.bsMachine_MachineNodeFixtureAdapterRemoveAllMountings"/>, used for this <see cref="BrateTor.SimNCMachineApi.MachineNodeFixtureAdapter"/>.
		/// </summary>
		public void XRemoveAllMountings()
		{
            // Removes every key/value pair on this adapter at once. Any non-SUCCESS code throws.
            EResult res = this.RemoveAllMountings();
            if (res != EResult.SUCCESS)
            {
                throw new SimNCException(new BSInfo(res));
            }
        }

		/// <summary>
		/// Refer to the DLL function <see cref="BrateTor.SimNCMachineApi.Module1.bsMachine_MachineNodeFixtureAdapterRemoveAllMountings"/>, used for this <see cref="BrateTor.SimNCMachineApi.MachineNodeFixtureAdapter"/>.
		/// </summary>
		public EResult RemoveAllMountings()
		{
			return base.RemoveAllMountings();
		}

		/// <summary>
		/// Refer to the DLL function <see cref="BrateTor.SimNCMachineApi.Module1.bsMachine_MachineNodeFixtureAdapterRemoveMounting"/> and how it applies to the API object <see cref="BrateTor.SimNCMachineApi.MachineNodeFixtureAdapter"/>.
		/// </summary>
		/// <param name="i_mountingKey"></param>
		public void XRemoveMounting(String i_mountingKey)
		{
            // Removes a single key. A non-SUCCESS code from the native side, for example for a key
            // it does not accept, becomes an exception.
            EResult res = this.RemoveMounting(i_mountingKey);
            if (res != EResult.SUCCESS)
            {
                throw new SimNCException(new BSInfo(res));
            }
        }

		/// <summary>
		/// Refer to the DLL function <see cref="BrateTor.SimNCMachineApi.Module1.bsMachine_MachineNodeFixtureAdapterRemoveMounting"/>, used for this <see cref="BrateTor.SimNCMachineApi.MachineNodeFixtureAdapter"/>.
		/// </summary>
		/// <param name="i_mountingKey"></param>
		public EResult RemoveMounting(String i_mountingKey)
		{
			return base.RemoveMounting(i_mountingKey);
		}
		#endregion
	}

	/// <summary>
	/// A <see cref="MachineBase"/> with no geometry representation. It is used to define a hierarchy of 1-n <see cref="BrateTor.SimNCMachineApi.MachineElement"/>s.
	/// </summary>
	public partial class MachineNodeGroup : MachineNodeTransformationBase
	{
		#region IHandle

		/// <summary>
		/// Refer to the <see cref="IHandle"/> interface
		/// </summary>
		override public EHandleType HandleType { get { return EHandleType.MACHINE_NODE; } }

		#endregion

		#region MachineNodeGroup

        /// <summary>
        /// Refer to the DLL function <see cref="BrateTor.SimNCMachineApi.Module1.bsMachine_CreateMachineNodeGroup"/>, used for this <see cref="BrateTor.SimNCMachineApi.MachineNodeGroup"/>.
        /// </summary>
        /// <returns>
        /// A newly created object of type <see cref="BrateTor.SimNCMachineApi.MachineNodeGroup"/>.
        /// </returns>
        static public MachineNodeGroup XCreate()
        {
            EResult res = EResult.SUCCESS;
            MachineNodeGroup o_machineNode = null;
            // A group is created like the other node types. Failure throws instead of returning
            // null.
            res = MachineNodeGroup.Create(out o_machineNode);
            if (res != EResult.SUCCESS)
            {
                throw new SimNCException(new BSInfo(res));
            }
            return o_machineNode;
        }

        #endregion
    }

	/// <summary>
	/// Represents a part of the <see cref="BrateTor.SimNCMachineApi.Machine"/> definition which holds mountings.
	/// </summary>
	public partial class MachineNodeHolder : MachineNodeTransformationBase
	{
		#region IHandle

		/// <summary>
		/// Refer to the <see cref="IHandle"/> interface
		/// </summary>
		override public EHandleType HandleType { get { return EHandleType.MACHINE_NODE; } }

		#endregion

		#region MachineNodeHolder

		/// <summary>
		/// Refer to the DLL function <see cref="BrateTor.SimNCMachineApi.Module1.bsMachine_MachineNodeHolderAddMounting"/> and how it applies to the API object <see cref="BrateTor.SimNCMachineApi.MachineNodeHolder"/>.
		/// </summary>
		/// <param name="i_mountingKey">
        /// Refer to the parameter description of <see cref="BrateTor.SimNCMachineApi.Module1.bsMachine_MachineNodeHolderAddMounting"/>.
		/// </param>
		/// <param name="i_mountingValue">
        /// Refer to the parameter description of <see cref="BrateTor.SimNCMachineApi.Module1.bsMachine_MachineNodeHolderAddMounting"/>.
		/// </param>
		public void XAddMounting(String i_mountingKey,
								String i_mountingValue)
		{
            // A null value removes an existing key instead of storing null. A null key is not
            // allowed.
            EResult res = this.AddMounting(i_mountingKey,
                                            i_mountingValue);
            if (res != EResult.SUCCESS)
            {
                throw new SimNCException(new BSInfo(res));
            }
	   	}

		/// <summary>
		/// Refer to the DLL function <see cref="BrateTor.SimNCMachineApi.Module1.bsMachine_MachineNodeHolderAddMounting"/>, used for this <see cref="BrateTor.SimNCMachineApi.MachineNodeHolder"/>.
		/// To add or modify an existing entry, the <paramref name="i_mountingKey"/> may not be null, but <paramref name="i_mountingValue"/> may be null.
		/// </summary>
		/// <param name="i_mountingKey">
		/// The key to a previously added mounting, or a new key to add a new mounting to this <see cref="MachineNodeHolder"/> object.
		/// All keys have to be unique.
		/// </param>
		/// <param name="i_mountingValue">
		/// If <paramref name="i_mountingValue"/> is NULL, then the <paramref name="i_mountingKey"/> must represent an existing mounting and that mounting shall be removed.
		/// Otherwise if valid strings are passed: if both strings <paramref name="i_mountingKey"/> and <paramref name="i_mountingValue"/> are present, either a new mounting is added, 
		/// or an existing mounting will be modified  (overwrites value).
		/// </param>
		public EResult AddMounting(String i_mountingKey,
								String i_mountingValue)
		{
			// The holder delegates to its base class, so its mounting rules match those of the
			// adapters.
			return base.AddMounting(i_mountingKey,
                                      i_mountingValue);
		}

        /// <summary>
        /// Refer to the DLL function <see cref="BrateTor.SimNCMachineApi.Module1.bsMachine_CreateMachineNodeHolder"/>, used for this <see cref="BrateTor.SimNCMachineApi.MachineNodeHolder"/>.
        /// </summary>
        /// <returns>
        /// A newly created object of type <see cref="BrateTor.SimNCMachineApi.MachineNodeHolder"/>.
        /// </returns>
        static public MachineNodeHolder XCreate()
        {
            EResult res = EResult.SUCCESS;
            MachineNodeHolder o_machineNode = null;
            // Any non-SUCCESS code from Create becomes an exception, so null is never returned.
            res = MachineNodeHolder.Create(out o_machineNode);
            if (res != EResult.SUCCESS)
            {
                throw new SimNCException(new BSInfo(res));
            }
            return o_machineNode;
        }

		/// <summary>
		/// Tells whether a mounting with the given key exists on this <see cref="BrateTor.SimNCMachineApi.MachineNodeHolder"/>.
		/// </summary>
		/// <param name="i_mountingKey"></param>
		/// <returns></returns>
		public Boolean XExistMountingKey(String i_mountingKey)
		{
            EResult res = EResult.SUCCESS;
            Boolean o_exists = false;
            // Only the SUCCESS path returns o_exists. Every other code throws.
            res = this.ExistMountingKey(i_mountingKey, out o_exists);
            if (res != EResult.SUCCESS)
            {
                throw new SimNCException(new BSInfo(res));
            }
            return o_exists;
        }

		/// <summary>
		/// Tells whether a mounting with the given key exists on this <see cref="BrateTor.SimNCMachineApi.MachineNodeHolder"/>.
		/// </summary>
		/// <param name="i_mountingKey"></param>
		/// <param name="o_exists"></param>
		public EResult ExistMountingKey(String i_mountingKey, out Boolean o_exists)
		{
			return base.ExistMountingKey(i_mountingKey, out o_exists);
		}

		/// <summary>
		/// Allows getting the FirstMountingKey property of the <see cref="MachineNodeHolder"/> type instead of using <see cref="XGetFirstMountingKey"/>.
		/// </summary>
		public String FirstMountingKey
		{
			// Each read is a native call. Use it with XGetNextMountingKey to walk the holder's
			// keys.
			get { return this.XGetFirstMountingKey(); }
		}

		/// <summary>
		/// Gets the first mounting key of this <see cref="BrateTor.SimNCMachineApi.MachineNodeHolder"/>.
		/// </summary>
		/// <returns></returns>
		public String XGetFirstMountingKey()
		{
            EResult res = EResult.SUCCESS;
            String o_mountingKey = null;
            res = this.GetFirstMountingKey(out o_mountingKey);
            if (res != EResult.SUCCESS)
            {
                throw new SimNCException(new BSInfo(res));
            }
            return o_mountingKey;
        }

		/// <summary>
		/// Gets the first mounting key of this <see cref="BrateTor.SimNCMachineApi.MachineNodeHolder"/>.
		/// </summary>
		/// <param name="o_mountingKey"></param>
		public EResult GetFirstMountingKey(out String o_mountingKey)
		{
			return base.GetFirstMountingKey(out o_mountingKey);
		}

		/// <summary>
		/// Gets the value of the mounting with the given key of this <see cref="BrateTor.SimNCMachineApi.MachineNodeHolder"/>.
		/// </summary>
		/// <param name="i_mountingKey"></param>
		/// <returns></returns>
		public String XGetMountingValue(String i_mountingKey)
		{
            EResult res = EResult.SUCCESS;
            String o_mountingValue = null;
            // A lookup that the native side does not accept throws here rather than returning
            // null.
            res = this.GetMountingValue(i_mountingKey, out o_mountingValue);
            if (res != EResult.SUCCESS)
            {
                throw new SimNCException(new BSInfo(res));
            }
            return o_mountingValue;
        }

		/// <summary>
		/// Gets the value of the mounting with the given key of this <see cref="BrateTor.SimNCMachineApi.MachineNodeHolder"/>.
		/// </summary>
		/// <param name="i_mountingKey"></param>
		/// <param name="o_mountingValue"></param>
		public EResult GetMountingValue(String i_mountingKey, out String o_mountingValue)
		{
			return base.GetMountingValue(i_mountingKey,
                                            out o_mountingValue);
		}

		/// <summary>
		/// Gets the mounting key following the given one of this <see cref="BrateTor.SimNCMachineApi.MachineNodeHolder"/>.
		/// </summary>
		/// <param name="i_currentMountingKey"></param>
		/// <returns></returns>
		public String XGetNextMountingKey(String i_currentMountingKey)
		{
            EResult res = EResult.SUCCESS;
            String o_nextMountingKey = null;
            // The caller must pass the previously returned key to advance the iteration.
            res = this.GetNextMountingKey(i_currentMountingKey, out o_nextMountingKey);
            if (res != EResult.SUCCESS)
            {
                throw new SimNCException(new BSInfo(res));
            }
            return o_nextMountingKey;
        }

		/// <summary>
		/// Gets the mounting key following the given one of this <see cref="BrateTor.SimNCMachineApi.MachineNodeHolder"/>.
		/// </summary>
		/// <param name="i_currentMountingKey"></param>
		/// <param name="o_nextMountingKey"></param>
		public EResult GetNextMountingKey(String i_currentMountingKey, out String o_nextMountingKey)
		{
			return base.GetNextMountingKey(i_currentMountingKey,
                                            out o_nextMountingKey);
		}

		/// <summary>
		/// Allows getting the NumberOfMountings property of the <see cref="MachineNodeHolder"/> type instead of using <see cref="XGetNumberOfMountings"/>.
		/// </summary>
		public UInt32 NumberOfMountings
		{
			// The count is read from the native library on every access and can throw.
			get { return this.XGetNumberOfMountings(); }
		}

		/// <summary>
		/// Gets the number of mountings of this <see cref="BrateTor.SimNCMachineApi.MachineNodeHolder"/>.
		/// </summary>
		/// <returns></returns>
		public UInt32 XGetNumberOfMountings()
		{
            EResult res = EResult.SUCCESS;
            UInt32 o_numberOfMountings = 0;
            res = this.GetNumberOfMountings(out o_numberOfMountings);
            if (res != EResult.SUCCESS)
            {
                throw new SimNCException(new BSInfo(res));
            }
            return o_numberOfMountings;
        }

		/// <summary>
		/// Gets the number of mountings of this <see cref="BrateTor.SimNCMachineApi.MachineNodeHolder"/>.
		/// </summary>
		/// <param name="o_numberOfMountings"></param>
		public EResult GetNumberOfMountings(out UInt32 o_numberOfMountings)
		{
			return base.GetNumberOfMountings(out o_numberOfMountings);
		}

		/// <summary>
		/// Removes all mountings of this <see cref="BrateTor.SimNCMachineApi.MachineNodeHolder"/>.
		/// </summary>
		public void XRemoveAllMountings()
		{
            // Clears all mountings on this holder. Any non-SUCCESS code throws.
            EResult res = this.RemoveAllMountings();
            if (res != EResult.SUCCESS)
            {
                throw new SimNCException(new BSInfo(res));
            }
        }

		/// <summary>
		/// Removes all mountings of this <see cref="BrateTor.SimNCMachineApi.MachineNodeHolder"/>.
		/// </summary>
		public EResult RemoveAllMountings()
		{
			return base.RemoveAllMountings();
		}

		/// <summary>
		/// Removes the mounting with the given key of this <see cref="BrateTor.SimNCMachineApi.MachineNodeHolder"/>.
		/// </summary>
		/// <param name="i_mountingKey"></param>
		public void XRemoveMounting(String i_mountingKey)
		{
            // Removes a single key. A non-SUCCESS result becomes an exception.
            EResult res = this.RemoveMounting(i_mountingKey);
            if (res != EResult.SUCCESS)
            {
                throw new SimNCException(new BSInfo(res));
            }
        }

		/// <summary>
		/// Removes the mounting with the given key of this <see cref="BrateTor.SimNCMachineApi.MachineNodeHolder"/>.
		/// </summary>
		/// <param name="i_mountingKey"></param>
		public EResult RemoveMounting(String i_mountingKey)
		{
			return base.RemoveMounting(i_mountingKey);
		}

        #endregion
    }

	/// <summary>
	/// Supports listing mounting information of the <see cref="MachineNodeHolder"/> type.
	/// </summary>
	public partial class MachineNodeHolderAdapter : MachineNodeAdapterBase
	{
		#region IHandle

		/// <summary>
		/// Refer to the <see cref="IHandle"/> interface
		/// </summary>
		override public EHandleType HandleType { get { return EHandleType.MACHINE_NODE; } }

		#endregion

		#region MachineNodeHolderAdapter

		/// <summary>
		/// Refer to the DLL function <see cref="BrateTor.SimNCMachineApi.Module1.bsMachine_MachineNodeHolderAddMounting"/> and how it applies to the API object <see cref="BrateTor.SimNCMachineApi.MachineNodeHolderAdapter"/>.
		/// </summary>
		/// <param name="i_mountingKey">
        /// Refer to the parameter description of <see cref="BrateTor.SimNCMachineApi.Module1.bsMachine_MachineNodeHolderAddMounting"/>.
		/// </param>
		/// <param name="i_mountingValue">
        /// Refer to the parameter description of <see cref="BrateTor.SimNCMachineApi.Module1.bsMachine_MachineNodeHolderAddMounting"/>.
		/// </param>
		public void XAddMounting(String i_mountingKey,
								String i_mountingValue)
		{
            // A null value removes an existing key instead of storing null. A null key is not
            // allowed.
            EResult res = this.AddMounting(i_mountingKey,
                                            i_mountingValue);
            if (res != EResult.SUCCESS)
            {
                throw new SimNCException(new BSInfo(res));
            }
	   	}

		/// <summary>
		/// Refer to the DLL function <see cref="BrateTor.SimNCMachineApi.Module1.bsMachine_MachineNodeHolderAddMounting"/>, used for this <see cref="BrateTor.SimNCMachineApi.MachineNodeHolderAdapter"/>.
		/// To add or modify an existing entry, the <paramref name="i_mountingKey"/> may not be null, but <paramref name="i_mountingValue"/> may be null.
		/// </summary>
		/// <param name="i_mountingKey">
		/// The key to a previously added mounting, or a new key to add a new mounting to this <see cref="MachineNodeHolderAdapter"/> object.
		/// All keys have to be unique.
		/// </param>
		/// <param name="i_mountingValue">
		/// If <paramref name="i_mountingValue"/> is NULL, then the <paramref name="i_mountingKey"/> must represent an existing mounting and that mounting shall be removed.
		/// Otherwise if valid strings are passed: if both strings <paramref name="i_mountingKey"/> and <paramref name="i_mountingValue"/> are present, either a new mounting is added, 
		/// or an existing mounting will be modified  (overwrites value).
		/// </param>
		public EResult AddMounting(String i_mountingKey,
								String i_mountingValue)
		{
			// The holder adapter delegates to MachineNodeAdapterBase and adds no logic of its own.
			return base.AddMounting(i_mountingKey,
                                      i_mountingValue);
		}

		/// <summary>
		/// Refer to the DLL function <see cref="BrateTor.SimNCMachineApi.Module1.bsMachine_MachineNodeHolderAdapterCreate"/>, used for this <see cref="BrateTor.SimNCMachineApi.MachineNodeHolderAdapter"/>.
		/// </summary>
		/// <returns>
		/// A newly created object of type <see cref="BrateTor.SimNCMachineApi.MachineNodeHolderAdapter"/>.
		/// </returns>
		static public MachineNodeHolderAdapter XCreate()
		{
            EResult res = EResult.SUCCESS;
            MachineNodeHolderAdapter o_machineNodeHolderAdapter = null;
            // Any non-SUCCESS code from Create becomes an exception, so null is never returned.
            res = MachineNodeHolderAdapter.Create(out o_machineNodeHolderAdapter);
            if (res != EResult.SUCCESS)
            {
                throw new SimNCException(new BSInfo(res));
            }
            return o_machineNodeHolderAdapter;
        }

		/// <summary>
		/// Refer to the DLL function <see cref="BrateTor.SimNCMachineApi.Module1.bsMachine_MachineNodeHolderAdapterExistMountingKey"/> and how it applies to the API object <see cref="BrateTor.SimNCMachineApi.MachineNodeHolderAdapter"/>.
		/// </summary>
		/// <param name="i_mountingKey">
        /// Refer to the parameter description of <see cref="BrateTor.SimNCMachineApi.Module1.bsMachine_MachineNodeHolderAdapterExistMountingKey"/>.
		/// </param>
		/// <returns>
        /// Refer to the return type description of <see cref="BrateTor.SimNCMachineApi.Module1.bsMachine_MachineNodeHolderAdapterExistMountingKey"/>.
		/// </returns>
		public Boolean XExistMountingKey(String i_mountingKey)
		{
            EResult res = EResult.SUCCESS;
            Boolean o_exists = false;
            // o_exists is returned only when the call returns SUCCESS.
            res = this.ExistMountingKey(i_mountingKey, out o_exists);
            if (res != EResult.SUCCESS)
            {
                throw new SimNCException(new BSInfo(res));
            }
            return o_exists;
        }

		/// <summary>
		/// Refer to the DLL function <see cref="BrateTor.SimNCMachineApi.Module1.bsMachine_MachineNodeHolderAdapterExistMountingKey"/>, used for this <see cref="BrateTor.SimNCMachineApi.MachineNodeHolderAdapter"/>.
		/// </summary>
		/// <param name="i_mountingKey"></param>
		/// <param name="o_exists"></param>
		public EResult ExistMountingKey(String i_mountingKey, out Boolean o_exists)
		{
			return base.ExistMountingKey(i_mountingKey, out o_exists);
		}

		/// <summary>
		/// Allows getting the FirstMountingKey property of the <see cref="MachineNodeHolderAdapter"/> type instead of using <see cref="XGetFirstMountingKey"/>.
		/// </summary>
		public String FirstMountingKey
		{
			// Each read is a native call. It starts the key walk that XGetNextMountingKey
			// continues.
			get { return this.XGetFirstMountingKey(); }
		}

		/// <summary>
		/// Refer to the DLL function <see cref="BrateTor.SimNCMachineApi.Module1.bsMachine_MachineNodeHolderAdapterGetFirstMountingKey"/> and how it applies to the API object <see cref="BrateTor.SimNCMachineApi.MachineNodeHolderAdapter"/>.
		/// </summary>
		/// <returns>
        /// Refer to the return type description of <see cref="BrateTor.SimNCMachineApi.Module1.bsMachine_MachineNodeHolderAdapterGetFirstMountingKey"/>.
		/// </returns>
		public String XGetFirstMountingKey()
		{
            EResult res = EResult.SUCCESS;
            String o_mountingKey = null;
            res = this.GetFirstMountingKey(out o_mountingKey);
            if (res != EResult.SUCCESS)
            {
                throw new SimNCException(new BSInfo(res));
            }
            return o_mountingKey;
        }

		/// <summary>
		/// Refer to the DLL function <see cref="BrateTor.SimNCMachineApi.Module1.bsMachine_MachineNodeHolderAdapterGetFirstMountingKey"/>, used for this <see cref="BrateTor.SimNCMachineApi.MachineNodeHolderAdapter"/>.
		/// </summary>
		/// <param name="o_mountingKey"></param>
		public EResult GetFirstMountingKey(out String o_mountingKey)
		{
			return base.GetFirstMountingKey(out o_mountingKey);
		}

		/// <summary>
		/// Refer to the DLL function <see cref="BrateTor.SimNCMachineApi.Module1.bsMachine_MachineNodeHolderAdapterGetMountingValue"/> and how it applies to the API object <see cref="BrateTor.SimNCMachineApi.MachineNodeHolderAdapter"/>.
		/// </summary>
		/// <param name="i_mountingKey"></param>
		/// <returns></returns>
		public String XGetMountingValue(String i_mountingKey)
		{
            EResult res = EResult.SUCCESS;
            String o_mountingValue = null;
            res = this.GetMountingValue(i_mountingKey, out o_mountingValue);
            if (res != EResult.SUCCESS)
            {
                throw new SimNCException(new BSInfo(res));
            }
            return o_mountingValue;
        }

		/// <summary>
		/// Refer to the DLL function <see cref="BrateTor.SimNCMachineApi.Module1.bsMachine_MachineNodeHolderAdapterGetMountingValue"/>, used for this <see cref="BrateTor.SimNCMachineApi.MachineNodeHolderAdapter"/>.
		/// </summary>
		/// <param name="i_mountingKey"></param>
		/// <param name="o_mountingValue"></param>
		public EResult GetMountingValue(String i_mountingKey, out String o_mountingValue)
		{
			return base.GetMountingValue(i_mountingKey,
                                            out o_mountingValue);
		}

		/// <summary>
		/// Refer to the DLL function <see cref="BrateTor.SimNCMachineApi.Module1.bsMachine_MachineNodeHolderAdapterGetNextMountingKey"/> and how it applies to the API object <see cref="BrateTor.SimNCMachineApi.MachineNodeHolderAdapter"/>.
		/// </summary>
		/// <param name="i_currentMountingKey"></param>
		/// <returns></returns>
		public String XGetNextMountingKey(String i_currentMountingKey)
		{
            EResult res = EResult.SUCCESS;
            String o_nextMountingKey = null;
            // The caller must pass the previously returned key to advance the iteration.
            res = this.GetNextMountingKey(i_currentMountingKey, out o_nextMountingKey);
            if (res != EResult.SUCCESS)
            {
                throw new SimNCException(new BSInfo(res));
            }
            return o_nextMountingKey;
        }

		/// <summary>
		/// Refer to the DLL function <see cref="BrateTor.SimNCMachineApi.Module1.bsMachine_MachineNodeHolderAdapterGetNextMountingKey"/>, used for this <see cref="BrateTor.SimNCMachineApi.MachineNodeHolderAdapter"/>.
		/// </summary>
		/// <param name="i_currentMountingKey"></param>
		/// <param name="o_nextMountingKey"></param>
		public EResult GetNextMountingKey(String i_currentMountingKey, out String o_nextMountingKey)
		{
			return base.GetNextMountingKey(i_currentMountingKey,
                                            out o_nextMountingKey);
		}

		/// <summary>
		/// Allows getting the NumberOfMountings property of the <see cref="MachineNodeHolderAdapter"/> type instead of using <see cref="XGetNumberOfMountings"/>.
		/// </summary>
		public UInt32 NumberOfMountings
		{
			// The count is read from the native library on every access.
			get { return this.XGetNumberOfMountings(); }
		}

		/// <summary>
		/// Refer to the DLL function <see cref="BrateTor.SimNCMachineApi.Module1.bsMachine_MachineNodeHolderAdapterGetNumberOfMountings"/> and how it applies to the API object <see cref="BrateTor.SimNCMachineApi.MachineNodeHolderAdapter"/>.
		/// </summary>
		/// <returns></returns>
		public UInt32 XGetNumberOfMountings()
		{
            EResult res = EResult.SUCCESS;
            UInt32 o_numberOfMountings = 0;
            res = this.GetNumberOfMountings(out o_numberOfMountings);
            if (res != EResult.SUCCESS)
            {
                throw new SimNCException(new BSInfo(res));
            }
            return o_numberOfMountings;
        }

		/// <summary>
		/// Refer to the DLL function <see cref="BrateTor.SimNCMachineApi.Module1.bsMachine_MachineNodeHolderAdapterGetNumberOfMountings"/>, used for this <see cref="BrateTor.SimNCMachineApi.MachineNodeHolderAdapter"/>.
		/// </summary>
		/// <param name="o_numberOfMountings"></param>
		public EResult GetNumberOfMountings(out UInt32 o_numberOfMountings)
		{
			return base.GetNumberOfMountings(out o_numberOfMountings);
		}

		/// <summary>
		/// Refer to the DLL function <see cref="BrateTor.SimNCMachineApi.Module1.bsMachine_MachineNodeHolderAdapterRemoveAllMountings"/>, used for this <see cref="BrateTor.SimNCMachineApi.MachineNodeHolderAdapter"/>.
		/// </summary>
		public void XRemoveAllMountings()
		{
            // Clears all mountings on this adapter. Any non-SUCCESS code throws.
            EResult res = this.RemoveAllMountings();
            if (res != EResult.SUCCESS)
            {
                throw new SimNCException(new BSInfo(res));
            }
        }

		/// <summary>
		/// Refer to the DLL function <see cref="BrateTor.SimNCMachineApi.Module1.bsMachine_MachineNodeHolderAdapterRemoveAllMountings"/>, used for this <see cref="BrateTor.SimNCMachineApi.MachineNodeHolderAdapter"/>.
		/// </summary>
		public EResult RemoveAllMountings()
		{
			return base.RemoveAllMountings();
		}

		/// <summary>
		/// Refer to the DLL function <see cref="BrateTor.SimNCMachineApi.Module1.bsMachine_MachineNodeHolderAdapterRemoveMounting"/> and how it applies to the API object <see cref="BrateTor.SimNCMachineApi.MachineNodeHolderAdapter"/>.
		/// </summary>
		/// <param name="i_mountingKey"></param>
		public void XRemoveMounting(String i_mountingKey)
		{
            EResult res = this.RemoveMounting(i_mountingKey);
            if (res != EResult.SUCCESS)
            {
                throw new SimNCException(new BSInfo(res));
            }
        }

		/// <summary>
		/// Refer to the DLL function <see cref="BrateTor.SimNCMachineApi.Module1.bsMachine_MachineNodeHolderAdapterRemoveMounting"/>, used for this <see cref="BrateTor.SimNCMachineApi.MachineNodeHolderAdapter"/>.
		/// </summary>
		/// <param name="i_mountingKey"></param>
		public EResult RemoveMounting(String i_mountingKey)
		{
			return base.RemoveMounting(i_mountingKey);
		}
		#endregion
	}

	/// <summary>
	/// Represents a part of a <see cref="BrateTor.SimNCMachineApi.Machine"/> definition which is a clamping jaw.
	/// </summary>
	public partial class MachineNodeJaw : MachineNodeTransformationBase
	{
		#region IHandle

		/// <summary>
		/// Refer to the <see cref="IHandle"/> interface
		/// </summary>
		override public EHandleType HandleType { get { return EHandleType.MACHINE_NODE; } }

		#endregion

		#region MachineNodeJaw

        /// <summary>
        /// Refer to the DLL function <see cref="BrateTor.SimNCMachineApi.Module1.bsMachine_CreateMachineNodeJaw"/>, used for this <see cref="BrateTor.SimNCMachineApi.MachineNodeJaw"/>.
        /// </summary>
        /// <returns>
        /// A newly created object of type <see cref="BrateTor.SimNCMachineApi.MachineNodeJaw"/>.
        /// </returns>
        static public MachineNodeJaw XCreate()
        {
            EResult res = EResult.SUCCESS;
            MachineNodeJaw o_machineNode = null;
            // Any non-SUCCESS code from Create becomes an exception, so null is never returned.
            res = MachineNodeJaw.Create(out o_machineNode);
            if (res != EResult.SUCCESS)
            {
                throw new SimNCException(new BSInfo(res));
            }
            return o_machineNode;
        }

		/// <summary>
		/// Allows setting or getting the ClampDistance property of the <see cref="MachineBase"/> type instead of using <see cref="XSetClampDistance"/> and <see cref="XGetClampDistance"/>.
		/// </summary>
		public double ClampDistance
		{
			// Each access is a separate native call through the jaw-specific functions and can
			// throw SimNCException.
			get { return this.XGetClampDistance(); }
			set { this.XSetClampDistance(value); }
		}

		/// <summary>
		/// Refer to the DLL function <see cref="BrateTor.SimNCMachineApi.Module1.bsMachine_MachineNodeJawGetClampDistance"/> and how it applies to the API object <see cref="BrateTor.SimNCMachineApi.MachineNodeJaw"/>.
		/// </summary>
		/// <returns></returns>
		public double XGetClampDistance()
		{
            EResult res = EResult.SUCCESS;
            double o_clampDistance = 0.0;
            res = this.GetClampDistance(out o_clampDistance);
            if (res != EResult.SUCCESS)
            {
                throw new SimNCException(new BSInfo(res));
            }
            return o_clampDistance;
		}

		/// <summary>
		/// Refer to the DLL function <see cref="BrateTor.SimNCMachineApi.Module1.bsMachine_MachineNodeJawGetClampRange"/> and how it applies to the API object <see cref="BrateTor.SimNCMachineApi.MachineNodeJaw"/>.
		/// </summary>
		/// <param name="o_clampOpen"></param>
		/// <param name="o_clampClosed"></param>
		public void XGetClampRange(out double o_clampOpen, out double o_clampClosed)
		{
            // When the native call fails, this method throws. Callers must not rely on the out
            // values after an exception.
            EResult res = this.GetClampRange(out o_clampOpen,
                                              out o_clampClosed);
            if (res != EResult.SUCCESS)
            {
                throw new SimNCException(new BSInfo(res));
            }
        }

		/// <summary>
		/// Refer to the DLL function <see cref="BrateTor.SimNCMachineApi.Module1.bsMachine_MachineNodeJawSetClampDistance"/>, used for this <see cref="BrateTor.SimNCMachineApi.MachineNodeJaw"/>.
		/// </summary>
        /// <param name="i_clampDistance">
        /// Refer to the parameter description of <see cref="BrateTor.SimNCMachineApi.Module1.bsMachine_MachineNodeJawSetClampDistance"/>
        /// </param>
		public void XSetClampDistance(double i_clampDistance)
		{
            EResult res = this.SetClampDistance(i_clampDistance);
            if (res != EResult.SUCCESS)
            {
                throw new SimNCException(new BSInfo(res));
            }
        }

		/// <summary>
		/// Refer to the DLL function <see cref="BrateTor.SimNCMachineApi.Module1.bsMachine_MachineNodeJawSetClampDistance"/>, used for this <see cref="BrateTor.SimNCMachineApi.MachineNodeJaw"/>.
		/// </summary>
		/// <param name="i_clampDistance"></param>
		/// <returns></returns>
		public EResult SetClampDistance(double i_clampDistance)
		{
            EResult res = EResult.SUCCESS;
            {
                // The jaw distance goes straight to the native call with no managed validation.
                // Rejection shows up only as a non-SUCCESS code.
                res = (EResult)Module1.bsMachine_MachineNodeJawSetClampDistance(this.Handle,
                                              i_clampDistance);
                // Any result with the ERROR_TBB_NOT_UP_TO_DATE bit is returned unchanged to the
                // caller.
                if ((res & EResult.ERROR_TBB_NOT_UP_TO_DATE) != 0) { return res; }
            }
            return res;
        }

		/// <summary>
		/// Refer to the DLL function <see cref="BrateTor.SimNCMachineApi.Module1.bsMachine_MachineNodeJawSetClampRange"/>, used for this <see cref="BrateTor.SimNCMachineApi.MachineNodeJaw"/>.
		/// </summary>
        /// <param name="i_clampOpen">
        /// Refer to the parameter description of <see cref="BrateTor.SimNCMachineApi.Module1.bsMachine_MachineNodeJawSetClampRange"/>
        /// </param>
        /// <param name="i_clampClosed">
        /// Refer to the parameter description of <see cref="BrateTor.SimNCMachineApi.Module1.bsMachine_MachineNodeJawSetClampRange"/>
        /// </param>
		public void XSetClampRange(double i_clampOpen,
									double i_clampClosed)
		{
            // The open and closed values are forwarded in this order. Any non-SUCCESS result
            // throws.
            EResult res = this.SetClampRange(i_clampOpen,
                                                     i_clampClosed);
            if (res != EResult.SUCCESS)
            {
                throw new SimNCException(new BSInfo(res));
            }
        }

		/// <summary>
		/// Refer to the DLL function <see cref="BrateTor.SimNCMachineApi.Module1.bsMachine_MachineNodeJawSetClampRange"/>, used for this <see cref="BrateTor.SimNCMachineApi.MachineNodeJaw"/>.
		/// </summary>
		/// <param name="i_clampOpen"></param>
		/// <param name="i_clampClosed"></param>
		/// <returns></returns>
		public EResult SetClampRange(double i_clampOpen,
									double i_clampClosed)
		{
            EResult res = EResult.SUCCESS;
            {
                // The open and closed values are passed in this order, matching the native
                // parameter order. Swapping the arguments would silently swap the range ends.
                res = (EResult)Module1.bsMachine_MachineNodeJawSetClampRange(this.Handle,
                                              i_clampOpen,
                                              i_clampClosed);
                // Any result with the ERROR_TBB_NOT_UP_TO_DATE bit is handed back unchanged, as in
                // the other setters.
                if ((res & EResult.ERROR_TBB_NOT_UP_TO_DATE) != 0) { return res; }
            }
            return res;
        }
		#endregion
	}

	/// <summary>
	/// Supports listing mounting information of the <see cref="MachineNodeJaw"/> type.
	/// </summary>
	public partial class MachineNodeJawAdapter : MachineNodeAdapterBase
	{
		#region IHandle

		/// <summary>
		/// Refer to the <see cref="IHandle"/> interface
		/// </summary>
		override public EHandleType HandleType { get { return EHandleType.MACHINE_NODE; } }

		#endregion

		#region MachineNodeJawAdapter

		/// <summary>
		/// Refer to the DLL function <see cref="BrateTor.SimNCMachineApi.Module1.bsMachine_MachineNodeJawAddMounting"/> and how it applies to the API object <see cref="BrateTor.SimNCMachineApi.MachineNodeJawAdapter"/>.
		/// </summary>
		/// <param name="i_mountingKey">
        /// Refer to the parameter description of <see cref="BrateTor.SimNCMachineApi.Module1.bsMachine_MachineNodeJawAddMounting"/>.
		/// </param>
		/// <param name="i_mountingValue">
        /// Refer to the parameter description of <see cref="BrateTor.SimNCMachineApi.Module1.bsMachine_MachineNodeJawAddMounting"/>.
		/// </param>
		public void XAddMounting(String i_mountingKey,
								String i_mountingValue)
		{
            // A null value removes an existing key instead of storing null. A null key is not
            // allowed.
            EResult res = this.AddMounting(i_mountingKey,
                                            i_mountingValue);
            if (res != EResult.SUCCESS)
            {
                throw new SimNCException(new BSInfo(res));
            }
	   	}

		/// <summary>
		/// Refer to the DLL function <see cref="BrateTor.SimNCMachineApi.Module1.bsMachine_MachineNodeJawAddMounting"/>, used for this <see cref="BrateTor.SimNCMachineApi.MachineNodeJawAdapter"/>.
		/// To add or modify an existing entry, the <paramref name="i_mountingKey"/> may not be null, but <paramref name="i_mountingValue"/> may be null.
		/// </summary>
		/// <param name="i_mountingKey">
		/// The key to a previously added mounting, or a new key to add a new mounting to this <see cref="MachineNodeJawAdapter"/> object.
		/// All keys have to be unique.
		/// </param>
		/// <param name="i_mountingValue">
		/// If <paramref name="i_mountingValue"/> is NULL, then the <paramref name="i_mountingKey"/> must represent an existing mounting and that mounting shall be removed.
		/// Otherwise if valid strings are passed: if both strings <paramref name="i_mountingKey"/> and <paramref name="i_mountingValue"/> are present, either a new mounting is added, 
		/// or an existing mounting will be modified  (overwrites value).
		/// </param>
		public EResult AddMounting(String i_mountingKey,
								String i_mountingValue)
		{
			// The jaw adapter delegates to MachineNodeAdapterBase and adds no logic of its own.
			return base.AddMounting(i_mountingKey,
                                      i_mountingValue);
		}

		/// <summary>
		/// Refer to the DLL function <see cref="BrateTor.SimNCMachineApi.Module1.bsMachine_MachineNodeJawAdapterCreate"/>, used for this <see cref="BrateTor.SimNCMachineApi.MachineNodeJawAdapter"/>.
		/// </summary>
		/// <returns>
		/// A newly created object of type <see cref="BrateTor.SimNCMachineApi.MachineNodeJawAdapter"/>.
		/// </returns>
		static public MachineNodeJawAdapter XCreate()
		{
            EResult res = EResult.SUCCESS;
            MachineNodeJawAdapter o_machineNodeJawAdapter = null;
            // Any non-SUCCESS code from Create becomes an exception, so null is never returned.
            res = MachineNodeJawAdapter.Create(out o_machineNodeJawAdapter);
            if (res != EResult.SUCCESS)
            {
                throw new SimNCException(new BSInfo(res));
            }
            return o_machineNodeJawAdapter;
        }

		/// <summary>
		/// Refer to the DLL function <see cref="BrateTor.SimNCMachineApi.Module1.bsMachine_MachineNodeJawAdapterExistMountingKey"/> and how it applies to the API object <see cref="BrateTor.SimNCMachineApi.MachineNodeJawAdapter"/>.
		/// </summary>
		/// <param name="i_mountingKey">
        /// Refer to the parameter description of <see cref="BrateTor.SimNCMachineApi.Module1.bsMachine_MachineNodeJawAdapterExistMountingKey"/>.
		/// </param>
		/// <returns>
        /// Refer to the return type description of <see cref="BrateTor.SimNCMachineApi.Module1.bsMachine_MachineNodeJawAdapterExistMountingKey"/>.
		/// </returns>
		public Boolean XExistMountingKey(String i_mountingKey)
		{
            EResult res = EResult.SUCCESS;
            Boolean o_exists = false;
            // o_exists is returned only when the call returns SUCCESS.
            res = this.ExistMountingKey(i_mountingKey, out o_exists);
            if (res != EResult.SUCCESS)
            {
                throw new SimNCException(new BSInfo(res));
            }
            return o_exists;
        }

		/// <summary>
		/// Refer to the DLL function <see cref="BrateTor.SimNCMachineApi.Module1.bsMachine_MachineNodeJawAdapterExistMountingKey"/>, used for this <see cref="BrateTor.SimNCMachineApi.MachineNodeJawAdapter"/>.
		/// </summary>
		/// <param name="i_mountingKey"></param>
		/// <param name="o_exists"></param>
		public EResult ExistMountingKey(String i_mountingKey, out Boolean o_exists)
		{
			return base.ExistMountingKey(i_mountingKey, out o_exists);
		}

		/// <summary>
		/// Allows getting the FirstMountingKey property of the <see cref="MachineNodeJawAdapter"/> type instead of using <see cref="XGetFirstMountingKey"/>.
		/// </summary>
		public String FirstMountingKey
		{
			// Each read is a native call. It starts the key walk that XGetNextMountingKey
			// continues.
			get { return this.XGetFirstMountingKey(); }
		}

		/// <summary>
		/// Refer to the DLL function <see cref="BrateTor.SimNCMachineApi.Module1.bsMachine_MachineNodeJawAdapterGetFirstMountingKey"/> and how it applies to the API object <see cref="BrateTor.SimNCMachineApi.MachineNodeJawAdapter"/>.
		/// </summary>
		/// <returns>
        /// Refer to the return type description of <see cref="BrateTor.SimNCMachineApi.Module1.bsMachine_MachineNodeJawAdapterGetFirstMountingKey"/>.
		/// </returns>
		public String XGetFirstMountingKey()
		{
            EResult res = EResult.SUCCESS;
            String o_mountingKey = null;
            res = this.GetFirstMountingKey(out o_mountingKey);
            if (res != EResult.SUCCESS)
            {
                throw new SimNCException(new BSInfo(res));
            }
            return o_mountingKey;
        }

		/// <summary>
		/// Refer to the DLL function <see cref="BrateTor.SimNCMachineApi.Module1.bsMachine_MachineNodeJawAdapterGetFirstMountingKey"/>, used for this <see cref="BrateTor.SimNCMachineApi.MachineNodeJawAdapter"/>.
		/// </summary>
		/// <param name="o_mountingKey"></param>
		public EResult GetFirstMountingKey(out String o_mountingKey)
		{
			return base.GetFirstMountingKey(out o_mountingKey);
		}

		/// <summary>
		/// Refer to the DLL function <see cref="BrateTor.SimNCMachineApi.Module1.bsMachine_MachineNodeJawAdapterGetMountingValue"/> and how it applies to the API object <see cref="BrateTor.SimNCMachineApi.MachineNodeJawAdapter"/>.
		/// </summary>
		/// <param name="i_mountingKey"></param>
		/// <returns></returns>
		public String XGetMountingValue(String i_mountingKey)
		{
            EResult res = EResult.SUCCESS;
            String o_mountingValue = null;
            res = this.GetMountingValue(i_mountingKey, out o_mountingValue);
            if (res != EResult.SUCCESS)
            {
                throw new SimNCException(new BSInfo(res));
            }
            return o_mountingValue;
        }

		/// <summary>
		/// Refer to the DLL function <see cref="BrateTor.SimNCMachineApi.Module1.bsMachine_MachineNodeJawAdapterGetMountingValue"/>, used for this <see cref="BrateTor.SimNCMachineApi.MachineNodeJawAdapter"/>.
		/// </summary>
		/// <param name="i_mountingKey"></param>
		/// <param name="o_mountingValue"></param>
		public EResult GetMountingValue(String i_mountingKey, out String o_mountingValue)
		{
			return base.GetMountingValue(i_mountingKey,
                                            out o_mountingValue);
		}

		/// <summary>
		/// Refer to the DLL function <see cref="BrateTor.SimNCMachineApi.Module1.bsMachine_MachineNodeJawAdapterGetNextMountingKey"/> and how it applies to the API object <see cref="BrateTor.SimNCMachineApi.MachineNodeJawAdapter"/>.
		/// </summary>
		/// <param name="i_currentMountingKey"></param>
		/// <returns></returns>
		public String XGetNextMountingKey(String i_currentMountingKey)
		{
            EResult res = EResult.SUCCESS;
            String o_nextMountingKey = null;
            // The caller must pass the previously returned key to advance the iteration.
            res = this.GetNextMountingKey(i_currentMountingKey, out o_nextMountingKey);
            if (res != EResult.SUCCESS)
            {
                throw new SimNCException(new BSInfo(res));
            }
            return o_nextMountingKey;
        }

		/// <summary>
		/// Refer to the DLL function <see cref="BrateTor.SimNCMachineApi.Module1.bsMachine_MachineNodeJawAdapterGetNextMountingKey"/>, used for this <see cref="BrateTor.SimNCMachineApi.MachineNodeJawAdapter"/>.
		/// </summary>
		/// <param name="i_currentMountingKey"></param>
		/// <param name="o_nextMountingKey"></param>
		public EResult GetNextMountingKey(String i_currentMountingKey, out String o_nextMountingKey)
		{
			return base.GetNextMountingKey(i_currentMountingKey,
                                            out o_nextMountingKey);
		}

		/// <summary>
		/// Allows getting the NumberOfMountings property of the <see cref="MachineNodeJawAdapter"/> type instead of using <see cref="XGetNumberOfMountings"/>.
		/// </summary>
		public UInt32 NumberOfMountings
		{
			// The count is read from the native library on every access.
			get { return this.XGetNumberOfMountings(); }
		}

		/// <summary>
		/// Refer to the DLL function <see cref="BrateTor.SimNCMachineApi.Module1.bsMachine_MachineNodeJawAdapterGetNumberOfMountings"/> and how it applies to the API object <see cref="BrateTor.SimNCMachineApi.MachineNodeJawAdapter"/>.
		/// </summary>
		/// <returns></returns>
		public UInt32 XGetNumberOfMountings()
		{
            EResult res = EResult.SUCCESS;
            UInt32 o_numberOfMountings = 0;
            res = this.GetNumberOfMountings(out o_numberOfMountings);
            if (res != EResult.SUCCESS)
            {
                throw new SimNCException(new BSInfo(res));
            }
            return o_numberOfMountings;
        }

		/// <summary>
		/// Refer to the DLL function <see cref="BrateTor.SimNCMachineApi.Module1.bsMachine_MachineNodeJawAdapterGetNumberOfMountings"/>, used for this <see cref="BrateTor.SimNCMachineApi.MachineNodeJawAdapter"/>.
		/// </summary>
		/// <param name="o_numberOfMountings"></param>
		public EResult GetNumberOfMountings(out UInt32 o_numberOfMountings)
		{
			return base.GetNumberOfMountings(out o_numberOfMountings);
		}

		/// <summary>
		/// Refer to the DLL function <see cref="BrateTor.SimNCMachineApi.Module1.bsMachine_MachineNodeJawAdapterRemoveAllMountings"/>, used for this <see cref="BrateTor.SimNCMachineApi.MachineNodeJawAdapter"/>.
		/// </summary>
		public void XRemoveAllMountings()
		{
            // Clears all mountings on this adapter. Any non-SUCCESS code throws.
            EResult res = this.RemoveAllMountings();
            if (res != EResult.SUCCESS)
            {
                throw new SimNCException(new BSInfo(res));
            }
        }

		/// <summary>
		/// Refer to the DLL function <see cref="BrateTor.SimNCMachineApi.Module1.bsMachine_MachineNodeJawAdapterRemoveAllMountings"/>, used for this <see cref="BrateTor.SimNCMachineApi.MachineNodeJawAdapter"/>.
		/// </summary>
		public EResult RemoveAllMountings()
		{
			return base.RemoveAllMountings();
		}

		/// <summary>
		/// Refer to the DLL function <see cref="BrateTor.SimNCMachineApi.Module1.bsMachine_MachineNodeJawAdapterRemoveMounting"/> and how it applies to the API object <see cref="BrateTor.SimNCMachineApi.MachineNodeJawAdapter"/>.
		/// </summary>
		/// <param name="i_mountingKey"></param>
		public void XRemoveMounting(String i_mountingKey)
		{
            // Removes a single key. A non-SUCCESS result becomes an exception.
            EResult res = this.RemoveMounting(i_mountingKey);
            if (res != EResult.SUCCESS)
            {
                throw new SimNCException(new BSInfo(res));
            }
        }

		/// <summary>
		/// Refer to the DLL function <see cref="BrateTor.SimNCMachineApi.Module1.bsMachine_MachineNodeJawAdapterRemoveMounting"/>, used for this <see cref="BrateTor.SimNCMachineApi.MachineNodeJawAdapter"/>.
		/// </summary>
		/// <param name="i_mountingKey"></param>
		public EResult RemoveMounting(String i_mountingKey)
		{
			return base.RemoveMounting(i_mountingKey);
		}
		#endregion
	}

	/// <summary>
	/// Represents a <see cref="BrateTor.SimNCMachineApi.Machine"/> kinematic with the ability to move a <see cref="BrateTor.SimNCMachineApi.MachineElement"/> in one direction.
	/// </summary>
	public partial class MachineNodeLinearAxis : MachineNodeAxisBase
	{
		#region IHandle

		/// <summary>
		/// Refer to the <see cref="IHandle"/> interface
		/// </summary>
		override public EHandleType HandleType { get { return EHandleType.MACHINE_NODE; } }
        #endregion

        #region MachineNodeLinearAxis

        /// <summary>
        /// Refer to the DLL function <see cref="BrateTor.SimNCMachineApi.Module1.bsMachine_CreateMachineNodeLinearAxis"/>, used for this <see cref="BrateTor.SimNCMachineApi.MachineNodeLinearAxis"/>.
        /// </summary>
        /// <returns>
        /// A newly created object of type <see cref="BrateTor.SimNCMachineApi.MachineNodeLinearAxis"/>.
        /// </returns>
        static public MachineNodeLinearAxis XCreate()
        {
            EResult res = EResult.SUCCESS;
            MachineNodeLinearAxis o_machineNode = null;
            // Any non-SUCCESS code from Create becomes an exception, so null is never returned.
            res = MachineNodeLinearAxis.Create(out o_machineNode);
            if (res != EResult.SUCCESS)
            {
                throw new SimNCException(new BSInfo(res));
            }
            return o_machineNode;
        }

        #endregion
    }
}
