/*
 * Provides GLU helpers: a projection setup, coordinate mapping between object and window space,
 * and quadric shapes. It also provides two torus shapes computed in C#. Every quadric method
 * creates its own quadric object, draws with it and deletes it in one call, so no quadric outlives
 * a call. Torus and PartialTorus emit quad strips directly with Begin/End, so they must be called
 * outside any other Begin/End pair. They draw into the matrix that MatrixMode selects, normally
 * the modelview. PartialTorus reuses Sphere and a push/pop of that matrix to cap its two open
 * ends.
 */
using System;
using System.Runtime.InteropServices;

namespace BrateTor.OpenGL
{
	public class glu
	{
        /// <summary>
        /// The private constructor means no instance can be made; every member is static.
        /// </summary>
        private glu()
        {
        }

        #region public static void Perspective(double fovy, double aspect, double zNear, double zFar)

        /// <summary>
        /// fovy is in degrees. The result multiplies the current matrix, so callers normally select
        /// the projection matrix and LoadIdentity first.
        /// </summary>
        public static void Perspective(double fovy, double aspect, double zNear, double zFar)
        {
            Module1.gluPerspective(fovy, aspect, zNear, zFar);
        }

        #endregion

        #region public static bool Project(double objX, double objY, double objZ, double[] modelMatrix, double[] projMatrix, int[] viewport, out double winX, out double winY, out double winZ)

        /// <summary>
        /// Maps object coordinates to window coordinates; the matrices are 16 values in GL's
        /// column order and viewport is x, y, width, height. False when the mapping fails.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        public static bool Project(double objX, double objY, double objZ, double[] modelMatrix, double[] projMatrix, int[] viewport, out double winX, out double winY, out double winZ)
        {
            // The native call fills the three out values; its nonzero result becomes true.
            return Module1.gluProject(objX, objY, objZ, modelMatrix, projMatrix, viewport, out winX, out winY, out winZ) != 0;
        }

        #endregion

        #region public static bool UnProject(double winX, double winY, double winZ, double[] modelMatrix, double[] projMatrix, int[] viewport, out double objX, out double objY, out double objZ)

        /// <summary>
        /// The inverse of Project; false when the matrices cannot be inverted.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        public static bool UnProject(double winX, double winY, double winZ, double[] modelMatrix, double[] projMatrix, int[] viewport, out double objX, out double objY, out double objZ)
        {
            // The matrices and viewport are usually read with gl.Get, as 16 doubles for each
            // matrix and 4 ints for the viewport.
            return Module1.gluUnProject(winX, winY, winZ, modelMatrix, projMatrix, viewport, out objX, out objY, out objZ) != 0;
        }

        #endregion

        #region public unsafe static void Cylinder(double baseRadius, double topRadius, double height, int loops, int stacks)

        public unsafe static void Cylinder(double baseRadius, double topRadius, double height, int loops, int stacks)
        {
            // A fresh quadric keeps its default draw settings, and deleting it straight after
            // drawing means no native object is held between calls.
            GLUquadric* quadObj = Module1.gluNewQuadric();
            Module1.gluCylinder(quadObj, baseRadius, topRadius, height, loops, stacks);
            Module1.gluDeleteQuadric(quadObj);
        }

        #endregion

        #region public unsafe static void Sphere(double radius, int slices, int stacks)

        public unsafe static void Sphere(double radius, int slices, int stacks)
        {
            GLUquadric* quadObj = Module1.gluNewQuadric();
            Module1.gluSphere(quadObj, radius, slices, stacks);
            Module1.gluDeleteQuadric(quadObj);
        }

        #endregion

        #region public unsafe static void Disk(double innerRadius, double outerRadius, int loops, int slices)

        public unsafe static void Disk(double innerRadius, double outerRadius, int loops, int slices)
        {
            GLUquadric* quadObj = Module1.gluNewQuadric();
            Module1.gluDisk(quadObj, innerRadius, outerRadius, loops, slices);
            Module1.gluDeleteQuadric(quadObj);
        }
        #endregion

        #region public unsafe static void PartialDisk(double innerRadius, double outerRadius, int loops, int slices, double startAngle, double sweepAngle)

        public unsafe static void PartialDisk(double innerRadius, double outerRadius,
            int loops, int slices, double startAngle, double sweepAngle)
        {
            GLUquadric* quadObj = Module1.gluNewQuadric();
            Module1.gluPartialDisk(quadObj, innerRadius, outerRadius, loops, slices, startAngle, sweepAngle);
            Module1.gluDeleteQuadric(quadObj);
        }

        #endregion

        #region public static void Torus(double bigRadius, double smallRadius, int slices, int loops)

        /// <summary>
        /// Draws a closed torus in the plane of the first two coordinates. bigRadius is the
        /// distance from the centre to the tube's core and smallRadius is the tube's radius. Each
        /// of the loops bands is one quad strip running all the way round the ring in slices steps.
        /// </summary>
        public static void Torus(double bigRadius, double smallRadius, int slices, int loops)
        {
            double phi;
            double theta;
            int i;
            int j;
            int lp;
            double s, t, x, y, z, twopi;
            double dotp, phip;
            double hmm, hmm2, hmm3, cosphi, dr;
            double hmm4;


            // dr is the angle step around the tube and dotp the step around the ring; for example
            // loops = 4 gives dr = π/2 and slices = 8 gives dotp = π/4.
            twopi = 2 * Math.PI;
            dr = twopi / loops;
            dotp = twopi / slices;

            for (lp = 0; lp < loops; lp++)
            {

                // The primitive mode is a quad strip; together with the loop below, each step
                // emits two vertices, one on each side of the strip.
                Module1.glBegin((uint)PrimitiveType.QuadStrip);
                // j runs to slices inclusive and j % slices folds the last step back to 0. The
                // strip therefore ends on exactly its first pair of vertices and closes the ring;
                // with slices = 8, j = 8 gives phi = 0. A slices of 0 makes the integer remainder
                // throw DivideByZeroException.
                for (j = 0; j <= slices; j++)
                {
                    i = 1;

                    hmm3 = j % slices;
                    phi = hmm3 * dotp;

                    // Emitting the i = 1 edge before the i = 0 edge sets the winding of every
                    // quad; swapping the order flips which side FrontFace and CullFace treat as
                    // front.
                    for (; i >= 0; i--)
                    {

                        // theta = ((i + lp) mod loops + 0.5) · dr. The remainder wraps the last
                        // band onto the first, so loops = 4, lp = 3, i = 1 gives 0.5 · π/2 = π/4,
                        // the same edge as lp = 0, i = 0.
                        hmm2 = (i + lp) % (loops);
                        hmm = hmm2 + 0.5;
                        theta = hmm * dr;

                        // The position is ((R + r·cosθ)·cosφ, (R + r·cosθ)·sinφ, r·sinθ), with R =
                        // bigRadius and r = smallRadius; hmm4 and cosphi hold the same value R +
                        // r·cosθ.
                        hmm4 = Math.Cos(theta) * smallRadius + bigRadius;
                        x = hmm4 * Math.Cos(phi);

                        // Subtracting the core point at the same phi leaves r·cosθ·cosφ; with phip
                        // and t this is the direction from the tube's core out to the vertex.
                        y = x - Math.Cos(phi) * bigRadius;

                        cosphi = Math.Cos(theta) * smallRadius + bigRadius;
                        z = cosphi * Math.Sin(phi);
                        phip = z - Math.Sin(phi) * bigRadius;
                        t = Math.Sin(theta) * smallRadius;

                        // This length works out to |smallRadius| for every vertex, and dividing by
                        // it turns the direction into the unit normal.
                        s = Math.Sqrt(phip * phip + y * y + t * t);

                        Module1.glNormal3d(y / s, phip / s, t / s);
                        // Components go out in the order x, z, t, matching the normal's y, phip,
                        // t; the variable names are not axis names.
                        Module1.glVertex3d(x, z, t);
                    }

                }
                // Each band closes its own strip, so a torus is sent as loops separate primitives.
                Module1.glEnd();

            }
        }


        #endregion

        #region public static void PartialTorus(double bigRadius, double smallRadius, int slices, int loops, double startAngle, double sweepAngle)
        /// <summary>
        /// Draws the torus only from startAngle through startAngle + sweepAngle around the ring,
        /// both in radians. It then caps each open end with a sphere of the tube's radius.
        /// </summary>
        public static void PartialTorus(double bigRadius, double smallRadius, int slices, int loops, double startAngle, double sweepAngle)
        {
            double phi;
            double theta;
            int i;
            int j;
            int lp;
            double s, t, x, y, z, twopi, xc, sc;
            double dotp, phip;
            double hmm, hmm2, hmm3, cosphi, dr;
            double hmm4;
            double k;


            twopi = 2 * Math.PI;
            dr = twopi / loops;
            k = slices;
            // dotp spreads the sweep over slices steps; for example startAngle 0, sweepAngle π/2
            // and slices 2 give phi = 0, π/4 and π/2.
            dotp = sweepAngle / k;

            for (lp = 0; lp < loops; lp++)
            {

                Module1.glBegin((uint)PrimitiveType.QuadStrip);
                for (j = 0; j <= slices; j++)
                {
                    i = 1;

                    hmm3 = j;
                    // There is no remainder here, because the strip is open: j = slices lands
                    // exactly on startAngle + sweepAngle.
                    phi = hmm3 * dotp + startAngle;

                    for (; i >= 0; i--)
                    {

                        hmm2 = (i + lp) % (loops);
                        hmm = hmm2 + 0.5;
                        theta = hmm * dr;

                        hmm4 = Math.Cos(theta) * smallRadius + bigRadius;
                        x = hmm4 * Math.Cos(phi);

                        y = x - Math.Cos(phi) * bigRadius;

                        cosphi = Math.Cos(theta) * smallRadius + bigRadius;
                        z = cosphi * Math.Sin(phi);
                        phip = z - Math.Sin(phi) * bigRadius;
                        t = Math.Sin(theta) * smallRadius;

                        s = Math.Sqrt(phip * phip + y * y + t * t);

                        Module1.glNormal3d(y / s, phip / s, t / s);
                        Module1.glVertex3d(x, z, t);
                    }

                }
                Module1.glEnd();

            }
            // xc is the end angle. y and x hold its cosine and sine times bigRadius, so the
            // translation to (y, x, 0) puts the cap on the ring's core in the same coordinate
            // order the vertices use.
            xc = k * dotp + startAngle;
            y = Math.Cos(xc) * bigRadius;
            x = Math.Sin(xc) * bigRadius;
            // The push and pop keep the cap's translation from changing the matrix left for the
            // caller; the sphere uses loops for both its slices and stacks.
            Module1.glPushMatrix();
            Module1.glTranslated(y, x, 0.0);
            BrateTor.OpenGL.glu.Sphere(smallRadius, loops, loops);
            Module1.glPopMatrix();

            // The second cap sits at the start angle, placed the same way.
            sc = Math.Cos(startAngle) * bigRadius;
            s = Math.Sin(startAngle) * bigRadius;
            Module1.glPushMatrix();
            Module1.glTranslated(sc, s, 0);
            BrateTor.OpenGL.glu.Sphere(smallRadius, loops, loops);
            Module1.glPopMatrix();
        }

        #endregion
    }
}
