/*
 * Lets a using block scope an OpenGL transformation: construction saves the matrix mode, pushes
 * the chosen stack, optionally loads identity and applies translation then rotation, while Dispose
 * pops and restores the mode.
 */
using System;
using BrateTor.OpenGL;
using BrateTor.SimNCApiBasics;

namespace ALDATO.Design
{
	// In simple cases where a matrix is pushed, transformed and popped in a programs function prolog and retrun code, this class
	// may be used to save required code lines.
	class TransformationScope : IDisposable
	{
		Matrix _mode;

		public TransformationScope(STransformation3 T, bool global = true, Matrix mode = Matrix.ModelView)
		{
			PushMatrix(global, mode);
			ApplyTransformation(T);
		}

		public TransformationScope(SPoint3 P, SVector3 X, SVector3 Y, bool global = true, Matrix mode = Matrix.ModelView)
		{
			PushMatrix(global, mode);
			ApplyTransformation(P, X, Y);
		}

		void PushMatrix(bool global, Matrix mode)
		{
			int[] matrix = new int[5];
			gl.Get(Parameter.MatrixMode, matrix);
			// Saves the caller's matrix mode so that PopMatrix can switch back after popping.
			_mode = (Matrix)matrix[0];

			gl.MatrixMode(mode);
			gl.PushMatrix();

			if (global)
			{
				// With global, the transformation starts from identity instead of composing onto
				// the current matrix.
				gl.LoadIdentity();
			}
		}

		void PopMatrix()
		{
			gl.PopMatrix();
			gl.MatrixMode(_mode);
		}

		static void ApplyTransformation(STransformation3 T)
		{
			gl.Translate(T.Translation.X, T.Translation.Y, T.Translation.Z);
			gl.Rotate(T.RotationAngle, T.RotationAxisDirection.X, T.RotationAxisDirection.Y, T.RotationAxisDirection.Z);
		}

		static void ApplyTransformation(SPoint3 P, SVector3 X, SVector3 Y)
		{
			STransformation3 T;
			// Derives the transformation mapping the origin and positive X and Y axes onto P, X
			// and Y.
			var r = Global.CalcTransformation(SPoint3.ORIGIN, SVector3.X_AXIS_POS, SVector3.Y_AXIS_POS, P, X, Y, out T);
			ApplyTransformation(T);
		}

		~TransformationScope()
		{
			Dispose(false);
		}

		public void Dispose()
		{
			Dispose(true);
		}

		protected virtual void Dispose(bool isDisposing)
		{
			if (isDisposing)
			{
				// Only explicit disposal pops; the finalizer path leaves OpenGL state untouched.
				PopMatrix();
			}
		}
	}
}
