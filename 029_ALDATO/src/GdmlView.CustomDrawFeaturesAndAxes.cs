/*
 * Draws OpenGL markers for mating features, feature pairs, machine rotation and linear axes, and a
 * two-pass tripod on a node's bounding box. Each routine saves the modelview matrix, moves into
 * the object's frame, and draws spheres, tori, cylinders or lines sized by a unit value. That unit
 * comes either from CalculateUnit or from the caller's u parameter. When not opaque, features and
 * pairs get alpha 128 of 255 and axes get 0.3. Feature-pair drawing also turns off lighting and
 * depth testing and restores them when it finishes.
 */
using System;
using System.Windows.Forms;
using Aga.Controls.Tree;
using BrateTor.OpenGL;
using BrateTor.SimNCApiBasics;
using BrateTor.SimNCMachineApi;
using ALDATO.TreeNodes;
using ALDATO.MDI;
using gdml.Nodes;
using gdml;
using DPTechnology.SecurityGUI;
using BrateTor.SimNCControllerApi;
using BrateTor.SimNCCoreApi;
using Global = BrateTor.SimNCApiBasics.Global;
using ERotationDirection = BrateTor.SimNCCoreApi.ERotationDirection;
using MatingLib;
using ALDATO.PluginDefs;
using ALDATO.Document_Panels;
using ALDATO.Document_Panels.Measurement;
using ALDATO.Design;

namespace ALDATO
{
	public partial class GdmlView : MDIView,
		ITreeModelImplementation, ITreeModel, IGdmlView,
		IVirtualALDATOView, ISelectItem
	{
		/// <summary>
		/// Draws one feature in its own frame. A vertex becomes a single sphere. Edges, arcs and
		/// circles get a black center sphere and then their own glyph, and faces are drawn as
		/// polygons. Each typed branch returns, so only the first matching type is drawn.
		/// </summary>
		private void CustomDrawFeature(
			bool opaque,MatingLib.Feature feature,
			System.Drawing.Color clr)
		{
			var colBlack= System.Drawing.Color.Black;
			if(!opaque)
			{
				// Keeps the RGB values and sets alpha to 128, so translucent features blend at
				// about half strength.
				clr= System.Drawing.Color.FromArgb(128,clr);
				colBlack= System.Drawing.Color.FromArgb(128,colBlack);
			}

			Matrix mm= Matrix.ModelView;
			gl.MatrixMode(mm);
			// This push is paired with the PopMatrix in the finally block, so the stack is
			// rebalanced even if a scope or draw call throws.
			gl.PushMatrix();
			try
			{
				using(new TransformationScope(
					feature.Transformation,false,mm))
				{
					// All glyph radii below are multiples of this unit. Vertex, center and arc
					// markers use 2 units, and edge and arc tubes use 1 unit.
					double unitSize= CalculateUnit(
						(SVector3)feature.PickedPointLocal);

					gl.Material(
						FaceSide.FrontAndBack,
						MaterialMode.Diffuse,
						clr);

					FeatureVertex feaVtx;
					// A vertex is drawn in profile coordinates at Z = 0 and returns before the
					// black center sphere below is drawn.
					if((feaVtx= feature as FeatureVertex)!=null)
					{
						using(new TransformationScope(
							feaVtx.ProfileTransformation,
							false,mm))
						{
							SVector2 v2d= (SVector2)feaVtx.Vertex2d;
							gl.Translate(v2d.X,v2d.Y,0);
							glu.Sphere(
								2*unitSize,
								24,
								12);
						}
						return;
					}

					// Every non-vertex feature gets a black sphere at GetCenter. The negative
					// translate afterwards returns drawing to the feature frame origin.
					gl.Material(
						FaceSide.FrontAndBack,
						MaterialMode.Diffuse,
						colBlack);
					var c=feature.GetCenter();
					gl.Translate(c.X,c.Y,c.Z);

					glu.Sphere(
						2*unitSize,
						24,
						12);

					gl.Translate(-c.X,-c.Y,-c.Z);

					gl.Material(
						FaceSide.FrontAndBack,
						MaterialMode.Diffuse,
						clr);

					FeatureEdge feaEdge;
					if((feaEdge=feature as FeatureEdge)!=null)
					{
						using(new TransformationScope(
							feaEdge.ProfileTransformation,
							false,mm))
						{
							// The endpoint spheres are placed in profile-plane coordinates, inside
							// the profile transformation.
							SPoint2 sp2= feaEdge.StartVertex2d;
							SPoint2 ep2= feaEdge.EndVertex2d;

							gl.PushMatrix();
							gl.Translate(sp2.X,sp2.Y,0);
							glu.Sphere(
								1*unitSize,
								24,
								12);
							gl.PopMatrix();

							gl.PushMatrix();
							gl.Translate(ep2.X,ep2.Y,0);
							glu.Sphere(
								1*unitSize,
								24,
								12);
							gl.PopMatrix();
						}
						// The cylinder uses 3D start and end points outside the profile scope. The
						// computed transformation maps the origin and +Z onto sp and v, so glu's
						// +Z cylinder of length len runs from the start vertex to the end vertex.
						// With 3 slices it is drawn as a thin triangular prism.
						var sp= feaEdge.StartVertex;
						var v= (SVector3)(feaEdge.EndVertex-sp);
						var len= v.Norm;
						v.Normalize();
						STransformation3 t;
						Global.CalcTransformation(
							SPoint3.ORIGIN,
							SVector3.Z_AXIS_POS,
							SVector3.Z_AXIS_POS.CalcONB(),
							sp,v,v.CalcONB(),
							out t);

						using(new TransformationScope(t,false,mm))
						{
							glu.Cylinder(
								1*unitSize,1*unitSize,
								len,
								3,
								12);
						}
						return;
					}

					FeatureArc feaArc;
					if((feaArc=feature as FeatureArc)!=null)
					{
						using(new TransformationScope(
							feaArc.ProfileTransformation,
							false,mm))
						{
							SPoint2 c2d= feaArc.Center2d;
							SPoint2 sp2= feaArc.StartVertex2d;
							SPoint2 ep2= feaArc.EndVertex2d;
							// Swapping the endpoints for CW arcs lets the sweep below always run
							// counterclockwise from sp2 to ep2.
							if(feaArc.Orientation==ERotationDirection.CW)
							{
								sp2= feaArc.EndVertex2d;
								ep2= feaArc.StartVertex2d;
							}
							// Adding π shifts Atan2's range to [0, 2π], and ad is wrapped to be
							// non-negative. For example, with center (0,0), start (0,1) and end
							// (1,0), a1 = 3π/2 and raw ad = -π/2, which wraps to 3π/2.
							var a1=Math.Atan2(sp2.Y-c2d.Y,sp2.X-c2d.X)+
								Math.PI;
							var ad=
								Math.Atan2(
									ep2.Y-c2d.Y,ep2.X-c2d.X)+
								Math.PI-a1;
							if(ad<0)
								ad+=2*Math.PI;
							
							gl.PushMatrix();
							gl.Translate(c2d.X,c2d.Y,0);
							glu.Sphere(
								2*unitSize,
								24,
								12);
							// The start angle a1 - π is the raw Atan2 angle of the start point.
							// The cone drawn after it has radius 2 units tapering to 0 over 20
							// units along local +Z, which marks the profile normal at the center.
							glu.PartialTorus(
								feaArc.Radius,
								1*unitSize,
								48,
								12,
								a1-Math.PI,ad);
							glu.Cylinder(
								2*unitSize,0,
								20*unitSize,
								24,
								12);
							gl.PopMatrix();

							gl.PushMatrix();
							gl.Translate(sp2.X,sp2.Y,0);
							glu.Sphere(
								2*unitSize,
								24,
								12);
							gl.PopMatrix();

							gl.PushMatrix();
							gl.Translate(ep2.X,ep2.Y,0);
							glu.Sphere(
								2*unitSize,
								24,
								12);
							gl.PopMatrix();
						}
						return;
					}

					FeatureCircle feaCircle;
					if((feaCircle=feature as FeatureCircle)!=null)
					{
						using(new TransformationScope(
							feaCircle.ProfileTransformation,
							false,mm))
						{
							SPoint2 c2d= feaCircle.Center2d;

							gl.PushMatrix();
							gl.Translate(c2d.X,c2d.Y,0);
							glu.Sphere(
								2*unitSize,
								24,
								12);
							// A full circle uses a complete torus of the feature radius, with the
							// same center sphere and cone as an arc.
							glu.Torus(
								feaCircle.Radius,
								1*unitSize,
								48,
								12);
							glu.Cylinder(
								2*unitSize,0,
								20*unitSize,
								24,
								12);
							gl.PopMatrix();
						}
						return;
					}

					FeatureFace feaFace;
					if((feaFace=feature as FeatureFace)!=null)
					{
						// Each sub-face is emitted as a separate polygon with per-vertex normals.
						// GetVertexNormals must return at least as many entries as GetFaceVertices
						// for the same index.
						for(uint fi=0;fi<feaFace.NumberOfFaces;fi++)
						{
							gl.Begin(PrimitiveType.Polygon);

							SPoint3[] verts= feaFace.GetFaceVertices(fi);
							SVector3[] nmls= feaFace.GetVertexNormals(fi);
							for(int i=0;i<verts.Length;i++)
							{
								gl.Normal3(nmls[i].X,nmls[i].Y,nmls[i].Z);
								gl.Vertex3(verts[i].X,verts[i].Y,verts[i].Z);
							}
							gl.End();
						}
					}
				} // Using transformation
			}
			finally
			{
				gl.PopMatrix();
			}
		}

		/// <summary>
		/// Draws a black line between the two transformed pair centers. It then draws a staircase
		/// of Z, Y and X component legs in blue, green and red, chained end to end from the first
		/// center.
		/// </summary>
		private void CustomDrawFeaturePair(
			bool opaque,
			FeaturePair featurePair)
		{
			Matrix mm= Matrix.ModelView;
			gl.MatrixMode(mm);
			var col0= System.Drawing.Color.Black;
			var colx= System.Drawing.Color.Red;
			var colY= System.Drawing.Color.Green;
			var colZ= System.Drawing.Color.Blue;
			if(!opaque)
			{
				col0= System.Drawing.Color.FromArgb(128,col0);
				colx= System.Drawing.Color.FromArgb(128,colx);
				colY= System.Drawing.Color.FromArgb(128,colY);
				colZ= System.Drawing.Color.FromArgb(128,colZ);
			}

			SPoint3 p0x;
			SVector3 txn, _;
			Global.ApplyTransformation(featurePair.Transformation1,
				featurePair.Center1,
				SVector3.X_AXIS_POS,
				SVector3.Y_AXIS_POS,
				out p0x,
				out txn,
				out _);

			SPoint3 p01;
			SVector3 tyn, tzn;
			Global.ApplyTransformation(featurePair.Transformation2,
				featurePair.Center2,
				SVector3.X_AXIS_POS,
				SVector3.Y_AXIS_POS,
				out p01,
				out tyn,
				out tzn);

			SVector3 d=(SVector3)(p01-p0x);
			double dx = p01.X-p0x.X;
			double dxa= Math.Abs(dx);
			double dy = p01.Y-p0x.Y;
			double dya= Math.Abs(dy);
			double dz = p01.Z-p0x.Z;
			double dza= Math.Abs(dz);
			double len= d.Norm;
			// Coincident centers give a zero length and skip the division. In that case d stays
			// zero and the black line has zero length.
			if(!BS.IsZero(len))
				d/=len;

			// twzd rotates +Z onto d, so a line from the origin to (0,0,len) in the rotated frame
			// ends at p01.
			STransformation3 twzd;
			Global.CalcTransformation(
				p0x,
				SVector3.Z_AXIS_POS,SVector3.Z_AXIS_POS.CalcONB(),
				p0x,d,d.CalcONB(),
				out twzd);

			float lw;
			// The current line width is saved so it can be restored at the end. Lighting and depth
			// testing are switched off so the lines stay visible through geometry.
			gl.Get(Parameter.LineWidth,out lw);
			gl.LineWidth(5);
			gl.Disable(State.Lighting);
			gl.Disable(State.DepthTest);

			gl.PushMatrix();
			gl.Color(col0);
			gl.Translate(
				p0x.X,p0x.Y,
				p0x.Z);
			gl.Rotate(
				twzd.RotationAngle,
				twzd.RotationAxisDirection.X,
				twzd.RotationAxisDirection.Y,
				twzd.RotationAxisDirection.Z);
			gl.Begin(PrimitiveType.Lines);
			gl.Vertex3(0,0,0);
			gl.Vertex3(0,0,len);
			gl.End();
			gl.PopMatrix();

			gl.PushMatrix();
			gl.Translate(
				p0x.X,p0x.Y,
				p0x.Z);

			// Each leg rotates +Z onto the signed axis direction, draws the absolute length, moves
			// to the leg's end, and undoes the rotation so the next leg starts there. For d =
			// (3,0,-4), the Z leg goes 4 units down, the Y leg is skipped, and the X leg goes 3
			// units along +X, ending at p01.
			if(!BS.IsZero(dz))
			{
				SVector3 dxnz= new SVector3(0,0,dz).Normalized;
				STransformation3 twnxnz;
				Global.CalcTransformation(
					p0x,
					SVector3.Z_AXIS_POS,SVector3.Z_AXIS_POS.CalcONB(),
					p0x,dxnz,dxnz.CalcONB(),
					out twnxnz);
				gl.Rotate(
					twnxnz.RotationAngle,
					twnxnz.RotationAxisDirection.X,
					twnxnz.RotationAxisDirection.Y,
					twnxnz.RotationAxisDirection.Z);
				gl.Color(colZ);
				gl.Begin(PrimitiveType.Lines);
				gl.Vertex3(0,0,0);
				gl.Vertex3(0,0,dza);
				gl.End();
				gl.Translate(0,0,dza);
				gl.Rotate(
					-twnxnz.RotationAngle,
					twnxnz.RotationAxisDirection.X,
					twnxnz.RotationAxisDirection.Y,
					twnxnz.RotationAxisDirection.Z);
			}

			if(!BS.IsZero(dy))
			{
				SVector3 dxny= new SVector3(0,dy,0).Normalized;
				STransformation3 twnxny;
				Global.CalcTransformation(
					p0x,
					SVector3.Z_AXIS_POS,SVector3.Z_AXIS_POS.CalcONB(),
					p0x,dxny,dxny.CalcONB(),
					out twnxny);
				gl.Rotate(
					twnxny.RotationAngle,
					twnxny.RotationAxisDirection.X,
					twnxny.RotationAxisDirection.Y,
					twnxny.RotationAxisDirection.Z);
				gl.Color(colY);
				gl.Begin(PrimitiveType.Lines);
				gl.Vertex3(0,0,0);
				gl.Vertex3(0,0,dya);
				gl.End();
				gl.Translate(0,0,dya);
				gl.Rotate(
					-twnxny.RotationAngle,
					twnxny.RotationAxisDirection.X,
					twnxny.RotationAxisDirection.Y,
					twnxny.RotationAxisDirection.Z);
			}

			if(!BS.IsZero(dx))
			{
				SVector3 dxnx= new SVector3(dx,0,0).Normalized;
				STransformation3 twnxnx;
				Global.CalcTransformation(
					p0x,
					SVector3.Z_AXIS_POS,SVector3.Z_AXIS_POS.CalcONB(),
					p0x,dxnx,dxnx.CalcONB(),
					out twnxnx);
				gl.Rotate(
					twnxnx.RotationAngle,
					twnxnx.RotationAxisDirection.X,
					twnxnx.RotationAxisDirection.Y,
					twnxnx.RotationAxisDirection.Z);
				gl.Color(colx);
				gl.Begin(PrimitiveType.Lines);
				gl.Vertex3(0,0,0);
				gl.Vertex3(0,0,dxa);
				gl.End();
				gl.Translate(0,0,dxa);
				gl.Rotate(
					-twnxnx.RotationAngle,
					twnxnx.RotationAxisDirection.X,
					twnxnx.RotationAxisDirection.Y,
					twnxnx.RotationAxisDirection.Z);
			}

			gl.Enable(State.DepthTest);
			gl.Enable(State.Lighting);
			gl.LineWidth(lw);

			gl.PopMatrix();
		}

		/// <summary>
		/// Draws a yellow ring of radius 30u around the rotation axis, which is partial when the
		/// axis is limited. A green sphere on the ring marks the current axis value.
		/// </summary>
		private void CustomDrawRotationAxis(
			double u, bool opaque,
			MachineNodeRotationAxis axis)
		{
			var alpha= opaque?1.0f:0.3f;
			var av= axis.AxisValue;
			var v= axis.XGetAxisDirection().Normalized;

			STransformation3 t;
			// The frame is built from the parents' accumulated transformation, then the axis
			// transformation, then an offset to the rotation center. It is then reoriented from +Z
			// to the axis direction, the axis around which glu builds the torus.
			var res= MachineNodeBase.GetAccumulatedTransformation(
				null,true,
				axis,false,
				null,null,
				out t);
			t= t.Mult(axis.Transformation);
			// Add the rotation center to the translation part
			t= t.Mult(new STransformation3((SVector3)axis.RotationCenter));
			t= t.Reorient(SVector3.Z_AXIS_POS,v);
			gl.PushMatrix();
			gl.Translate(t.Translation.X,t.Translation.Y,t.Translation.Z);
			gl.Rotate(t.RotationAngle,
				t.RotationAxisDirection.X,
				t.RotationAxisDirection.Y,
				t.RotationAxisDirection.Z);
			gl.Material(
				FaceSide.FrontAndBack,
				MaterialMode.Diffuse,
				new float[]{1,1,0,alpha});
			bool isLimited;
			double min;
			double max;
			var res1=axis.GetLimits(
				out isLimited,
				out min,
				out max);
			if(isLimited)
			{
				var l=max-min;

				// The limits are in degrees and are converted to radians. For example, min -90 and
				// max 90 start the torus at -π/2 with a sweep of π.
				glu.PartialTorus(
					30*u,
					1*u,
					48,
					24,
					min/180*Math.PI,
					l/180*Math.PI);
			}
			else
			{
				glu.Torus(30*u,1*u,48,24);
			}
			// gl.Rotate takes degrees, so the green marker sits on the ring at angle av around
			// local Z.
			gl.Rotate(av,0,0,1);
			gl.Translate(30*u,0,0);
			gl.Material(
				FaceSide.FrontAndBack,
				MaterialMode.Diffuse,
				new float[]{0,1,0,alpha});
			glu.Sphere(2*u,6,6);
			gl.PopMatrix();
		}

		/// <summary>
		/// Draws a yellow cylinder along the axis direction covering the travel limits, plus a
		/// green sphere at the current value. Both are offset from DesignValue, because the
		/// accumulated frame corresponds to the design position.
		/// </summary>
		private static void CustomDrawLinearAxis(
			double u,
			bool opaque,
			MachineNodeLinearAxis axis)
		{
			var alpha= opaque?1.0f:0.3f;
			var v= axis.XGetAxisDirection();

			STransformation3 taxb;
			var res= MachineNodeBase.GetAccumulatedTransformation(
				null,true,
				axis,false,
				null,null,
				out taxb);
			taxb= taxb.Reorient(SVector3.Z_AXIS_POS,v);
			bool isLimited;
			double min;
			double max;
			var res1=
				axis.GetLimits(
					out isLimited,
					out min,
					out max);
			gl.PushMatrix();
			gl.Translate(
				taxb.Translation.X,
				taxb.Translation.Y,
				taxb.Translation.Z);
			gl.Rotate(taxb.RotationAngle,
				taxb.RotationAxisDirection.X,
				taxb.RotationAxisDirection.Y,
				taxb.RotationAxisDirection.Z);

			// Cylinder
			if(isLimited)
			{
				gl.PushMatrix();

				// For example, with min 0, max 500 and design value 100, the cylinder starts at
				// -100 and is 500 long. An axis value of 250 puts the sphere at 150.
				gl.Translate(
					0,0,
					min-axis.DesignValue);
				gl.Material(
					FaceSide.FrontAndBack,
					MaterialMode.Diffuse,
					new float[]{1,1,0,alpha});
				glu.Cylinder(1*u,1*u,max-min,24,10);

				gl.PopMatrix();
			}

			gl.PushMatrix();

			gl.Translate(
				0,0,
				axis.AxisValue-axis.DesignValue);
			gl.Material(
				FaceSide.FrontAndBack,
				MaterialMode.Diffuse,
				new float[]{0,1,0,alpha});
			glu.Sphere(2*u,24,24);
			gl.PopMatrix();

			gl.PopMatrix();
		}

		/// <summary>
		/// Runs two passes. Pass 0 uses the accumulated transformation with false and pass 1 with
		/// true. For a shape child, pass 1 also applies the solid's own transformation chosen by
		/// RenderTripodFor. CurrentNodes must contain at least one node.
		/// </summary>
		private void BoundingBoxTripod(
			ref gdml.Gfx.BoundingBox bb)
		{
			for(var build=0;build<2;build++)
			{
				gl.PushMatrix();

				STransformation3 t;
				var res= MachineNodeBase.GetAccumulatedTransformation(
					null,true,
					CurrentNodes[0],(build==1),
					null,null,
					out t);
				if(build==1)
				{
					if(CurrentNodes[0] is MachineNodeParentBase)
					{
						MachineNodeBase child;
						var res2=
							((MachineNodeParentBase)(
								CurrentNodes[0])).GetFirstChild<
									MachineNodeBase>(out child);
						MachineNodeShapeBase shape;
						if((shape= child as MachineNodeShapeBase)!=null)
						{
							TN__ShapeBase node= TN.FromMachineNode(shape)
								as TN__ShapeBase;
							if(node!=null)
							{
								gdml.Nodes.V01_00._Solid sol= null;
								// A kind with no matching case leaves sol null, so t is left
								// unchanged.
								switch(node.RenderTripodFor)
								{
								case GeometryKind.Render:
									sol= node.RenderSolid; break;
								case GeometryKind.Collision:
									sol= node.CollisionSolid; break;
								case GeometryKind.Cutter:
									sol= node.CutterSolid; break;
								}
								if(sol!=null)
								{
									var tshape=
										sol.Transformation.GetTransformation();
									Global.MultTransformation(
										t,tshape,out t);
								}
							}
						}
					}
				} // if(build==1)
				gl.Translate(
					t.Translation.X,
					t.Translation.Y,
					t.Translation.Z);
				gl.Rotate(t.RotationAngle,
					t.RotationAxisDirection.X,
					t.RotationAxisDirection.Y,
					t.RotationAxisDirection.Z);
				// The tripod size is based on the origin of the final frame, so each pass can get
				// a different unit.
				double unitSize=
					CalculateUnit(t.Translation);

				if(build==0)
				{
					BoundingBoxTripod0(
						unitSize,
						ref bb);
				}
				else
				{
					BoundingBoxTripod1(
						unitSize,
						ref bb);
				}
				gl.PopMatrix();
			} // Repeat
		} // BoundingBoxTripod()
	}
}
