namespace BrateTor
{
	namespace SimNCCoreApi
	{
		/// <summary>
		/// Description of a PolygonCuttingTool, made of a shank and a cutter.
		/// </summary>
		public partial class PolygonCuttingToolDescription : ToolDescription
		{
			/// <summary>
			/// Overridden so that code holding this object as a ToolDescription still sees it as
			/// the polygon cutting tool description handle type.
			/// </summary>
			public override BrateTor.SimNCApiBasics.EHandleType HandleType
			{
				get
				{
					return BrateTor.SimNCApiBasics.EHandleType.POLYGON_CUTTING_TOOL_DESCRIPTION;
				}
			}

			/// <summary>
			/// <para>Sets the material of all models of the shank.</para>
			/// </summary>
			/// <param name="i_material">Material information.</param>
			/// <returns>Result code (see enum EResult).</returns>
			public BrateTor.SimNCApiBasics.EResult SetMaterial(BrateTor.SimNCApiBasics.SMaterial i_material)
			{
				// Without a ToolPart argument the shank is chosen, and all three models receive
				// the material.
				return SetMaterial(EToolPart.CUTTER_SHANK, i_material);
			}

			/// <summary>
			/// <para>Sets the material of the Collision, Render and MaterialRemoval models of the named ToolPart.</para>
			/// <para>Stops at the first model that fails.</para>
			/// </summary>
			/// <param name="i_toolPart">Specifies the ToolPart.</param>
			/// <param name="i_material">Material information.</param>
			/// <returns>Result code (see enum EResult).</returns>
			public BrateTor.SimNCApiBasics.EResult SetMaterial(EToolPart i_toolPart, BrateTor.SimNCApiBasics.SMaterial i_material)
			{
				// The models are set in the order Collision, Render, then MaterialRemoval. After a
				// failure the models already set keep the new material, and the later ones keep
				// their old material.
				BrateTor.SimNCApiBasics.EResult l_result;

				l_result = SetMaterial(i_toolPart, EModel.COLLISION, i_material);
				if(BrateTor.SimNCApiBasics.EResult.SUCCESS != l_result)
				{
					return l_result;
				}
				l_result = SetMaterial(i_toolPart, EModel.RENDER, i_material);
				if(BrateTor.SimNCApiBasics.EResult.SUCCESS != l_result)
				{
					return l_result;
				}
				l_result = SetMaterial(i_toolPart, EModel.MATERIAL_REMOVAL, i_material);
				// The MaterialRemoval result is returned as is, so SUCCESS means all three models
				// accepted the material.
				return l_result;
			}

			/// <summary>
			/// <para>Sets the material of the named model of the shank.</para>
			/// </summary>
			/// <param name="i_model">Specifies the ModelType.</param>
			/// <param name="i_material">Material information.</param>
			/// <returns>Result code (see enum EResult).</returns>
			public BrateTor.SimNCApiBasics.EResult SetMaterial(EModel i_model, BrateTor.SimNCApiBasics.SMaterial i_material)
			{
				// This overload defaults the ToolPart to CUTTER_SHANK. Use the overload that takes
				// a ToolPart for any other part.
				return SetMaterial(EToolPart.CUTTER_SHANK, i_model, i_material);
			}

			/// <summary>
			/// <para>Sets the shank from the collision and render representations.</para>
			/// </summary>
			/// <param name="i_collision">The shank of the collision model.</param>
			/// <param name="i_render">The shank of the render model.</param>
			/// <returns>Result code (see enum EResult).</returns>
			private BrateTor.SimNCApiBasics.EResult __SetShank(BrateTor.SimNCApiBasics.BaseClass i_collision, BrateTor.SimNCApiBasics.BaseClass i_render)
			{
				// The value starts as SUCCESS, but the native call always overwrites it.
				BrateTor.SimNCApiBasics.EResult l_result = BrateTor.SimNCApiBasics.EResult.SUCCESS;
				try
				{
					// The arguments are typed as BaseClass, so both Profile and SolidDescription
					// reach this one native call. A null argument throws NullReferenceException
					// when .Handle is read.
					l_result = (BrateTor.SimNCApiBasics.EResult)BrateTor.SimNCCoreApi.ExternalDeclarations.bsCore_PolygonCuttingToolDescriptionSetShank(Handle, i_collision.Handle, i_render.Handle);
					if(0 != (BrateTor.SimNCApiBasics.EResult.ERROR_TBB_NOT_UP_TO_DATE & l_result))
					{
						return l_result;
					}
				}
				finally
				{
				}
				return l_result;
			}

			/// <summary>
			/// <para>Sets the cutter in the description of the PolygonCuttingTool.</para>
			/// </summary>
			/// <param name="i_materialRemoval">The Profile of the cuttingPart's material removal model.</param>
			/// <param name="i_bladeAnglesArray">The array of angle values.</param>
			/// <param name="i_collision">The Profile of the cuttingPart's collision model.</param>
			/// <param name="i_render">The Profile of the cuttingPart's render model.</param>
			/// <returns>Result code (see enum EResult).</returns>
			public BrateTor.SimNCApiBasics.EResult SetCutter(Profile i_materialRemoval, double[] i_bladeAnglesArray, Profile i_collision, Profile i_render)
			{
					// All four SetCutter overloads only fix the compile-time type mix of collision
					// and render geometry. Each one funnels into the same private setter.
					return __SetCutter(i_materialRemoval, i_bladeAnglesArray, i_collision, i_render);
			}

			/// <summary>
			/// <para>Sets the cutter in the description of the PolygonCuttingTool.</para>
			/// </summary>
			/// <param name="i_materialRemoval">The Profile of the cuttingPart's material removal model.</param>
			/// <param name="i_bladeAnglesArray">The array of angle values.</param>
			/// <param name="i_collision">The Solid of the cuttingPart's collision model.</param>
			/// <param name="i_render">The Profile of the cuttingPart's render model.</param>
			/// <returns>Result code (see enum EResult).</returns>
			public BrateTor.SimNCApiBasics.EResult SetCutter(Profile i_materialRemoval, double[] i_bladeAnglesArray, SolidDescription i_collision, Profile i_render)
			{
					return __SetCutter(i_materialRemoval, i_bladeAnglesArray, i_collision, i_render);
			}

			/// <summary>
			/// <para>Sets the cutter in the description of the PolygonCuttingTool.</para>
			/// </summary>
			/// <param name="i_materialRemoval">The Profile of the cuttingPart's material removal model.</param>
			/// <param name="i_bladeAnglesArray">The array of angle values.</param>
			/// <param name="i_collision">The Profile of the cuttingPart's collision model.</param>
			/// <param name="i_render">The Solid of the cuttingPart's render model.</param>
			/// <returns>Result code (see enum EResult).</returns>
			public BrateTor.SimNCApiBasics.EResult SetCutter(Profile i_materialRemoval, double[] i_bladeAnglesArray, Profile i_collision, SolidDescription i_render)
			{
					return __SetCutter(i_materialRemoval, i_bladeAnglesArray, i_collision, i_render);
			}

			/// <summary>
			/// <para>Sets the cutter in the description of the PolygonCuttingTool.</para>
			/// </summary>
			/// <param name="i_materialRemoval">The Profile of the cuttingPart's material removal model.</param>
			/// <param name="i_bladeAnglesArray">The array of angle values.</param>
			/// <param name="i_collision">The Solid of the cuttingPart's collision model.</param>
			/// <param name="i_render">The Solid of the cuttingPart's render model.</param>
			/// <returns>Result code (see enum EResult).</returns>
			public BrateTor.SimNCApiBasics.EResult SetCutter(Profile i_materialRemoval, double[] i_bladeAnglesArray, SolidDescription i_collision, SolidDescription i_render)
			{
					return __SetCutter(i_materialRemoval, i_bladeAnglesArray, i_collision, i_render);
			}

			/// <summary>
			/// <para>Sets the shank by Profiles for the collision and render models.</para>
			/// </summary>
			/// <param name="i_collision">The ShankProfile of the collision model.</param>
			/// <param name="i_render">The ShankProfile of the render model.</param>
			/// <returns>Result code (see enum EResult).</returns>
			public BrateTor.SimNCApiBasics.EResult SetShank(Profile i_collision, Profile i_render)
			{
					// All four SetShank overloads differ only in whether collision and render are
					// a Profile or a SolidDescription. Each passes straight to __SetShank.
					return __SetShank(i_collision, i_render);
			}

			/// <summary>
			/// <para>Sets the shank by a Solid for the collision model and a Profile for the render model.</para>
			/// </summary>
			/// <param name="i_collision">The shank's Solid of the collision model.</param>
			/// <param name="i_render">The shank's Profile of the render model.</param>
			/// <returns>Result code (see enum EResult).</returns>
			public BrateTor.SimNCApiBasics.EResult SetShank(SolidDescription i_collision, Profile i_render)
			{
					return __SetShank(i_collision, i_render);
			}

			/// <summary>
			/// <para>Sets the shank by a Profile for the collision model and a Solid for the render model.</para>
			/// </summary>
			/// <param name="i_collision">The shank's Profile of the collision model.</param>
			/// <param name="i_render">The shank's Solid of the render model.</param>
			/// <returns>Result code (see enum EResult).</returns>
			public BrateTor.SimNCApiBasics.EResult SetShank(Profile i_collision, SolidDescription i_render)
			{
					return __SetShank(i_collision, i_render);
			}

			/// <summary>
			/// <para>Sets the shank by Solids for the collision and render models.</para>
			/// </summary>
			/// <param name="i_collision">The shank's Solid of the collision model.</param>
			/// <param name="i_render">The shank's Solid of the render model.</param>
			/// <returns>Result code (see enum EResult).</returns>
			public BrateTor.SimNCApiBasics.EResult SetShank(SolidDescription i_collision, SolidDescription i_render)
			{
					return __SetShank(i_collision, i_render);
			}

			/// <summary>
			/// <para>Calculates the offset of the named ToolPart.</para>
			/// </summary>
			/// <param name="i_toolPart">Specifies the ToolPart.</param>
			/// <returns>(double) The offset of the tool-part.</returns>
			public double XCalcOffset(EToolPart i_toolPart)
			{
				BrateTor.SimNCApiBasics.EResult l_result;
				double l_o_Offset;

				// This calculates the offset from the part's geometry. XGetOffset reads the value
				// that is stored instead.
				l_result = CalcOffset(i_toolPart, out l_o_Offset);
				if(BrateTor.SimNCApiBasics.EResult.SUCCESS != l_result)
				{
					throw new SimNCException(new BSInfo(l_result));
				}
				return l_o_Offset;
			}

			/// <summary>
			/// <para>Creates a copy of the PolygonCuttingToolDescription.</para>
			/// </summary>
			/// <returns>Created element.</returns>
			public PolygonCuttingToolDescription XClone()
			{
				BrateTor.SimNCApiBasics.EResult l_result;
				BrateTor.SimNCCoreApi.PolygonCuttingToolDescription l_o_PolygonCuttingToolDescriptionCommon = null;

				l_result = Clone(out l_o_PolygonCuttingToolDescriptionCommon);
				if(BrateTor.SimNCApiBasics.EResult.SUCCESS != l_result)
				{
					throw new SimNCException(new BSInfo(l_result));
				}
				return l_o_PolygonCuttingToolDescriptionCommon;
			}

			/// <summary>
			/// <para>Creates an empty ToolDescription for a PolygonCuttingTool.</para>
			/// </summary>
			/// <returns>Created element.</returns>
			public new static PolygonCuttingToolDescription XCreate()
			{
				BrateTor.SimNCApiBasics.EResult l_result;
				BrateTor.SimNCCoreApi.PolygonCuttingToolDescription l_o_PolygonCuttingToolDescriptionCommon = null;

				// The description comes back empty. Shank and cutter must be set on it before it
				// is passed to PolygonCuttingTool.XCreate.
				l_result = Create(out l_o_PolygonCuttingToolDescriptionCommon);
				if(BrateTor.SimNCApiBasics.EResult.SUCCESS != l_result)
				{
					throw new SimNCException(new BSInfo(l_result));
				}
				return l_o_PolygonCuttingToolDescriptionCommon;
			}

			/// <summary>
			/// <para>Gets the accuracy for a named ToolPart type.</para>
			/// </summary>
			/// <param name="i_toolPart">Specifies the ToolPart.</param>
			/// <param name="i_model">Specifies the ModelType.</param>
			/// <returns>Accuracy for a named ToolPart type.</returns>
			public double XGetAccuracy(EToolPart i_toolPart, EModel i_model)
			{
				BrateTor.SimNCApiBasics.EResult l_result;
				double l_o_Accuracy;

				l_result = GetAccuracy(i_toolPart, i_model, out l_o_Accuracy);
				if(BrateTor.SimNCApiBasics.EResult.SUCCESS != l_result)
				{
					throw new SimNCException(new BSInfo(l_result));
				}
				return l_o_Accuracy;
			}

			/// <summary>
			/// <para>Gets the convexification accuracy for a named tool type.</para>
			/// </summary>
			/// <param name="i_toolPart">Specifies the ToolPart.</param>
			/// <param name="i_model">Specifies the ModelType.</param>
			/// <returns>Convexification accuracy for a named tool type.</returns>
			public double XGetConvexificationAccuracy(EToolPart i_toolPart, EModel i_model)
			{
				BrateTor.SimNCApiBasics.EResult l_result;
				double l_o_Accuracy;

				// This is a separate setting from XGetAccuracy, with its own getter and setter per
				// ToolPart and model.
				l_result = GetConvexificationAccuracy(i_toolPart, i_model, out l_o_Accuracy);
				if(BrateTor.SimNCApiBasics.EResult.SUCCESS != l_result)
				{
					throw new SimNCException(new BSInfo(l_result));
				}
				return l_o_Accuracy;
			}

			/// <summary>
			/// <para>Gets the face-angle threshold of the named ToolPart model.</para>
			/// </summary>
			/// <param name="i_toolPart">Specifies the ToolPart.</param>
			/// <param name="i_model">Specifies the ModelType.</param>
			/// <returns>(double) Face-angle threshold.</returns>
			public double XGetFaceAngle(EToolPart i_toolPart, EModel i_model)
			{
				BrateTor.SimNCApiBasics.EResult l_result;
				double l_o_FaceAngle;

				l_result = GetFaceAngle(i_toolPart, i_model, out l_o_FaceAngle);
				if(BrateTor.SimNCApiBasics.EResult.SUCCESS != l_result)
				{
					throw new SimNCException(new BSInfo(l_result));
				}
				return l_o_FaceAngle;
			}

			/// <summary>
			/// <para>Gets the face ID of the ToolPart of a named model type.</para>
			/// </summary>
			/// <param name="i_toolPart">Specifies the ToolPart.</param>
			/// <param name="i_model">Specifies the ModelType.</param>
			/// <returns>Face ID.</returns>
			public uint XGetFaceId(EToolPart i_toolPart, EModel i_model)
			{
				BrateTor.SimNCApiBasics.EResult l_result;
				uint l_o_FaceID;

				// Face IDs are stored per ToolPart and model, so each pair must be set separately.
				l_result = GetFaceId(i_toolPart, i_model, out l_o_FaceID);
				if(BrateTor.SimNCApiBasics.EResult.SUCCESS != l_result)
				{
					throw new SimNCException(new BSInfo(l_result));
				}
				return l_o_FaceID;
			}

			/// <summary>
			/// <para>Gets material information of a PolygonCuttingTool element.</para>
			/// </summary>
			/// <param name="i_toolPart">Specifies the ToolPart.</param>
			/// <param name="i_model">Specifies the ModelType.</param>
			/// <returns>Material information.</returns>
			public BrateTor.SimNCApiBasics.SMaterial XGetMaterial(EToolPart i_toolPart, EModel i_model)
			{
				BrateTor.SimNCApiBasics.EResult l_result;
				BrateTor.SimNCApiBasics.SMaterial l_o_Material;

				l_result = GetMaterial(i_toolPart, i_model, out l_o_Material);
				if(BrateTor.SimNCApiBasics.EResult.SUCCESS != l_result)
				{
					throw new SimNCException(new BSInfo(l_result));
				}
				return l_o_Material;
			}

			/// <summary>
			/// <para>Gets the number of blades of a PolygonCuttingTool element.</para>
			/// </summary>
			public uint NumberOfBlades
			{
				// Read-only property. It throws SimNCException on failure rather than returning a
				// code.
				get
				{
					return XGetNumberOfBlades();
				}
			}

			/// <summary>
			/// <para>Gets the number of blades of a PolygonCuttingTool element.</para>
			/// </summary>
			/// <returns>(uint) Number of blades.</returns>
			public uint XGetNumberOfBlades()
			{
				BrateTor.SimNCApiBasics.EResult l_result;
				uint l_o_NumberOfBlades;

				// The count is read from the core, not kept in this object, so it follows any
				// change made by SetCutter.
				l_result = GetNumberOfBlades(out l_o_NumberOfBlades);
				if(BrateTor.SimNCApiBasics.EResult.SUCCESS != l_result)
				{
					throw new SimNCException(new BSInfo(l_result));
				}
				return l_o_NumberOfBlades;
			}

			/// <summary>
			/// <para>Gets the offset of a named ToolPart model.</para>
			/// </summary>
			/// <param name="i_toolPart">Specifies the ToolPart.</param>
			/// <returns>(double) The offset value.</returns>
			public double XGetOffset(EToolPart i_toolPart)
			{
				BrateTor.SimNCApiBasics.EResult l_result;
				double l_o_Offset;

				l_result = GetOffset(i_toolPart, out l_o_Offset);
				if(BrateTor.SimNCApiBasics.EResult.SUCCESS != l_result)
				{
					throw new SimNCException(new BSInfo(l_result));
				}
				return l_o_Offset;
			}

			/// <summary>
			/// <para>Get ToolPart's tweaking parameter.</para>
			/// </summary>
			/// <param name="o_refPoint">Tweaking point.</param>
			/// <param name="o_axis0">Tweaking axis.</param>
			public void XGetTweakPos(out BrateTor.SimNCApiBasics.SPoint3 o_refPoint, out BrateTor.SimNCApiBasics.SVector3 o_axis0)
			{
				BrateTor.SimNCApiBasics.EResult l_result;

				// The tweak position is one point and one axis, unlike the tool position, which
				// has two axes.
				l_result = GetTweakPos(out o_refPoint, out o_axis0);
				if(BrateTor.SimNCApiBasics.EResult.SUCCESS != l_result)
				{
					throw new SimNCException(new BSInfo(l_result));
				}
			}

			/// <summary>
			/// <para>Sets a named ToolPart model an accuracy level.</para>
			/// </summary>
			/// <param name="i_toolPart">Specifies the ToolPart.</param>
			/// <param name="i_model">Specifies the ModelType.</param>
			/// <param name="i_accuracy">Accuracy.</param>
			public void XSetAccuracy(EToolPart i_toolPart, EModel i_model, double i_accuracy)
			{
				BrateTor.SimNCApiBasics.EResult l_result;

				l_result = SetAccuracy(i_toolPart, i_model, i_accuracy);
				if(BrateTor.SimNCApiBasics.EResult.SUCCESS != l_result)
				{
					throw new SimNCException(new BSInfo(l_result));
				}
			}

			/// <summary>
			/// <para>Sets a named ToolPart model an accuracy level.</para>
			/// </summary>
			/// <param name="i_toolPart">Specifies the ToolPart.</param>
			/// <param name="i_model">Specifies the ModelType.</param>
			/// <param name="i_accuracy">Accuracy.</param>
			/// <returns>Result code (see enum EResult).</returns>
			public BrateTor.SimNCApiBasics.EResult SetAccuracy(EToolPart i_toolPart, EModel i_model, double i_accuracy)
			{
				BrateTor.SimNCApiBasics.EResult l_result = BrateTor.SimNCApiBasics.EResult.SUCCESS;
				try
				{
					// The accuracy is stored for one ToolPart and model pair only. Other models
					// keep their own values.
					l_result = (BrateTor.SimNCApiBasics.EResult)BrateTor.SimNCCoreApi.ExternalDeclarations.bsCore_PolygonCuttingToolDescriptionSetAccuracy(Handle, (uint)i_toolPart, (uint)i_model, i_accuracy);
					if(0 != (BrateTor.SimNCApiBasics.EResult.ERROR_TBB_NOT_UP_TO_DATE & l_result))
					{
						return l_result;
					}
				}
				finally
				{
				}
				return l_result;
			}

			/// <summary>
			/// <para>Sets a named ToolPart model a convexification accuracy level.</para>
			/// </summary>
			/// <param name="i_toolPart">Specifies the ToolPart.</param>
			/// <param name="i_model">Specifies the ModelType.</param>
			/// <param name="i_accuracy">Accuracy.</param>
			public void XSetConvexificationAccuracy(EToolPart i_toolPart, EModel i_model, double i_accuracy)
			{
				BrateTor.SimNCApiBasics.EResult l_result;

				l_result = SetConvexificationAccuracy(i_toolPart, i_model, i_accuracy);
				if(BrateTor.SimNCApiBasics.EResult.SUCCESS != l_result)
				{
					throw new SimNCException(new BSInfo(l_result));
				}
			}

			/// <summary>
			/// <para>Sets a named ToolPart model a convexification accuracy level.</para>
			/// </summary>
			/// <param name="i_toolPart">Specifies the ToolPart.</param>
			/// <param name="i_model">Specifies the ModelType.</param>
			/// <param name="i_accuracy">Accuracy.</param>
			/// <returns>Result code (see enum EResult).</returns>
			public BrateTor.SimNCApiBasics.EResult SetConvexificationAccuracy(EToolPart i_toolPart, EModel i_model, double i_accuracy)
			{
				BrateTor.SimNCApiBasics.EResult l_result = BrateTor.SimNCApiBasics.EResult.SUCCESS;
				try
				{
					// Any check on the range of i_accuracy is done by the core. A rejected value
					// comes back as a failure code.
					l_result = (BrateTor.SimNCApiBasics.EResult)BrateTor.SimNCCoreApi.ExternalDeclarations.bsCore_PolygonCuttingToolDescriptionSetConvexificationAccuracy(Handle, (uint)i_toolPart, (uint)i_model, i_accuracy);
					if(0 != (BrateTor.SimNCApiBasics.EResult.ERROR_TBB_NOT_UP_TO_DATE & l_result))
					{
						return l_result;
					}
				}
				finally
				{
				}
				return l_result;
			}

			/// <summary>
			/// <para>Sets the face-angle threshold of the named ToolPart model.</para>
			/// </summary>
			/// <param name="i_toolPart">Specifies the ToolPart.</param>
			/// <param name="i_model">Specifies the ModelType.</param>
			/// <param name="i_faceAngle">Face-angle threshold.</param>
			public void XSetFaceAngle(EToolPart i_toolPart, EModel i_model, double i_faceAngle)
			{
				BrateTor.SimNCApiBasics.EResult l_result;

				l_result = SetFaceAngle(i_toolPart, i_model, i_faceAngle);
				if(BrateTor.SimNCApiBasics.EResult.SUCCESS != l_result)
				{
					throw new SimNCException(new BSInfo(l_result));
				}
			}

			/// <summary>
			/// <para>Sets the face-angle threshold of the named ToolPart model.</para>
			/// </summary>
			/// <param name="i_toolPart">Specifies the ToolPart.</param>
			/// <param name="i_model">Specifies the ModelType.</param>
			/// <param name="i_faceAngle">Face-angle threshold.</param>
			/// <returns>Result code (see enum EResult).</returns>
			public BrateTor.SimNCApiBasics.EResult SetFaceAngle(EToolPart i_toolPart, EModel i_model, double i_faceAngle)
			{
				BrateTor.SimNCApiBasics.EResult l_result = BrateTor.SimNCApiBasics.EResult.SUCCESS;
				try
				{
					l_result = (BrateTor.SimNCApiBasics.EResult)BrateTor.SimNCCoreApi.ExternalDeclarations.bsCore_PolygonCuttingToolDescriptionSetFaceAngle(Handle, (uint)i_toolPart, (uint)i_model, i_faceAngle);
					if(0 != (BrateTor.SimNCApiBasics.EResult.ERROR_TBB_NOT_UP_TO_DATE & l_result))
					{
						return l_result;
					}
				}
				finally
				{
				}
				return l_result;
			}

			/// <summary>
			/// <para>Sets the face ID of the named ToolPart model.</para>
			/// </summary>
			/// <param name="i_toolPart">Specifies the ToolPart.</param>
			/// <param name="i_model">Specifies the ModelType.</param>
			/// <param name="i_faceId">Face ID.</param>
			public void XSetFaceId(EToolPart i_toolPart, EModel i_model, uint i_faceId)
			{
				BrateTor.SimNCApiBasics.EResult l_result;

				l_result = SetFaceId(i_toolPart, i_model, i_faceId);
				if(BrateTor.SimNCApiBasics.EResult.SUCCESS != l_result)
				{
					throw new SimNCException(new BSInfo(l_result));
				}
			}

			/// <summary>
			/// <para>Sets the face ID of the named ToolPart model.</para>
			/// </summary>
			/// <param name="i_toolPart">Specifies the ToolPart.</param>
			/// <param name="i_model">Specifies the ModelType.</param>
			/// <param name="i_faceId">Face ID.</param>
			/// <returns>Result code (see enum EResult).</returns>
			public BrateTor.SimNCApiBasics.EResult SetFaceId(EToolPart i_toolPart, EModel i_model, uint i_faceId)
			{
				BrateTor.SimNCApiBasics.EResult l_result = BrateTor.SimNCApiBasics.EResult.SUCCESS;
				try
				{
					// The face ID is passed through unchanged. Whether duplicate IDs across parts
					// are allowed is decided by the core.
					l_result = (BrateTor.SimNCApiBasics.EResult)BrateTor.SimNCCoreApi.ExternalDeclarations.bsCore_PolygonCuttingToolDescriptionSetFaceId(Handle, (uint)i_toolPart, (uint)i_model, i_faceId);
					if(0 != (BrateTor.SimNCApiBasics.EResult.ERROR_TBB_NOT_UP_TO_DATE & l_result))
					{
						return l_result;
					}
				}
				finally
				{
				}
				return l_result;
			}

			/// <summary>
			/// <para>Sets the material of a named PolygonCuttingTool model.</para>
			/// </summary>
			/// <param name="i_toolPart">Specifies the ToolPart.</param>
			/// <param name="i_model">Specifies the ModelType.</param>
			/// <param name="i_material">Material information.</param>
			public void XSetMaterial(EToolPart i_toolPart, EModel i_model, BrateTor.SimNCApiBasics.SMaterial i_material)
			{
				BrateTor.SimNCApiBasics.EResult l_result;

				// This sets one model only. Use SetMaterial without a model to set Collision,
				// Render and MaterialRemoval together.
				l_result = SetMaterial(i_toolPart, i_model, i_material);
				if(BrateTor.SimNCApiBasics.EResult.SUCCESS != l_result)
				{
					throw new SimNCException(new BSInfo(l_result));
				}
			}

			/// <summary>
			/// <para>Sets the offset of a named tool type.</para>
			/// </summary>
			/// <param name="i_toolPart">Specifies the ToolPart.</param>
			/// <param name="i_offset">Offset value.</param>
			public void XSetOffset(EToolPart i_toolPart, double i_offset)
			{
				BrateTor.SimNCApiBasics.EResult l_result;

				l_result = SetOffset(i_toolPart, i_offset);
				if(BrateTor.SimNCApiBasics.EResult.SUCCESS != l_result)
				{
					throw new SimNCException(new BSInfo(l_result));
				}
			}

			/// <summary>
			/// <para>Sets the offset of a named tool type.</para>
			/// </summary>
			/// <param name="i_toolPart">Specifies the ToolPart.</param>
			/// <param name="i_offset">Offset value.</param>
			/// <returns>Result code (see enum EResult).</returns>
			public BrateTor.SimNCApiBasics.EResult SetOffset(EToolPart i_toolPart, double i_offset)
			{
				BrateTor.SimNCApiBasics.EResult l_result = BrateTor.SimNCApiBasics.EResult.SUCCESS;
				try
				{
					// No model argument is taken, so the offset applies to the whole ToolPart in
					// the description.
					l_result = (BrateTor.SimNCApiBasics.EResult)BrateTor.SimNCCoreApi.ExternalDeclarations.bsCore_PolygonCuttingToolDescriptionSetOffset(Handle, (uint)i_toolPart, i_offset);
					if(0 != (BrateTor.SimNCApiBasics.EResult.ERROR_TBB_NOT_UP_TO_DATE & l_result))
					{
						return l_result;
					}
				}
				finally
				{
				}
				return l_result;
			}

			/// <summary>
			/// <para>Sets ToolPart's tweaking parameter.</para>
			/// </summary>
			/// <param name="i_refPoint">Tweaking point.</param>
			/// <param name="i_axis0">Tweaking axis.</param>
			public void XSetTweakPos(BrateTor.SimNCApiBasics.SPoint3 i_refPoint, BrateTor.SimNCApiBasics.SVector3 i_axis0)
			{
				BrateTor.SimNCApiBasics.EResult l_result;

				// The tweak position is stored on the description, so it takes effect for tools
				// created from it afterwards.
				l_result = SetTweakPos(i_refPoint, i_axis0);
				if(BrateTor.SimNCApiBasics.EResult.SUCCESS != l_result)
				{
					throw new SimNCException(new BSInfo(l_result));
				}
			}

		}
	}
}
