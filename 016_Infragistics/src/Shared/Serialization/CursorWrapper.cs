/*
 * Wraps a Windows Forms cursor so it can pass through serialization. The constructor records
 * either an integer code for a standard cursor or the cursor object itself in objectValue, and
 * keeps the live cursor in a field that is not serialized. After deserialization the formatter
 * calls GetRealObject, which returns the Cursor property. That property rebuilds the cursor lazily
 * from objectValue through GetSerializedCursor. GetObjectValue and GetSerializedCursor are mirror
 * mappings over SystemCursors and must be kept in step.
 */
using System;
using System.Runtime.Serialization;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.Security.Permissions;

namespace Infragistics.Shared.Serialization
{
	/// <summary>
	/// This structure is used to wrap cursor objects
	/// since it seems all cursor objects are declared
	/// non-serializable.
	/// </summary>
	[Serializable]
	[ComVisible(false)]
	public struct CursorWrapper : IObjectReference
	{
		/// <summary>
		/// Holds the value that is actually serialized: a boxed int from SystemCursors for a
		/// standard cursor, otherwise the Cursor instance itself.
		/// </summary>
		public object objectValue;

		/// <summary>
		/// Starts out null after deserialization and is filled on first access of the Cursor
		/// property.
		/// </summary>
		[NonSerialized]
		private Cursor cursor;

		/// <summary>
		/// Member order fixes the integer codes stored in objectValue (AppStarting is 0, Arrow 1,
		/// Cross 2, and so on), so inserting or reordering members changes how previously stored
		/// codes are read back.
		/// </summary>
		enum SystemCursors
		{
			AppStarting,
			Arrow,
			Cross,
			Default,
			Hand,
			Help,
			HSplit,
			IBeam,
			No,
			NoMove2D,
			NoMoveHoriz,
			NoMoveVert,
			PanEast,
			PanNE,
			PanNorth,
			PanNW,
			PanSE,
			PanSouth,
			PanSW,
			PanWest,
			SizeAll,
			SizeNESW,
			SizeNS,
			SizeNWSE,
			SizeWE,
			UpArrow,
			VSplit,
			WaitCursor
		}

		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="cursor">The System.Windows.Forms.Cursor to wrap</param>
		public CursorWrapper(Cursor cursor)
		{
			// A null cursor is rejected here, so a constructed wrapper always has a non-null
			// objectValue.
			if (cursor == null)
				throw new ArgumentNullException("cursor", "A valid cursor must be specified");

			this.objectValue = GetObjectValue(cursor);
			this.cursor = cursor;
		}

		#region IObjectReference Members

		[SecurityPermission(SecurityAction.LinkDemand, Flags=SecurityPermissionFlag.SerializationFormatter)]
		object IObjectReference.GetRealObject(StreamingContext context)
		{
			// Hands back the cursor instead of the wrapper, so deserialized object graphs receive
			// a Cursor.
			return this.Cursor;
		}

		#endregion
		
		/// <summary>
		/// Returns the System.Windows.Forms.Cursor object wrapped by this structure
		/// </summary>
		public Cursor Cursor
		{			
			get
			{
				// The cache is written into this struct instance only, so copies taken before the
				// first access each rebuild the cursor themselves.
				if (this.cursor == null)
				{
					if (this.objectValue != null)
						this.cursor = GetSerializedCursor(this.objectValue);
				}

				return this.cursor;
			}
		}

		/// <summary>
		/// Tests the standard cursors in turn and returns the code of the first match. For example,
		/// Cursors.Hand yields 4.
		/// </summary>
		private static object GetObjectValue(Cursor cursor)
		{
			if (cursor == Cursors.AppStarting)
				return (int)SystemCursors.AppStarting;

			if (cursor == Cursors.Arrow)
				return (int)SystemCursors.Arrow;

			if (cursor == Cursors.Cross)
				return (int)SystemCursors.Cross;

			if (cursor == Cursors.Default)
				return (int)SystemCursors.Default;
				
			if (cursor == Cursors.Hand)
				return (int)SystemCursors.Hand;

			if (cursor == Cursors.Help)
				return (int)SystemCursors.Help;

			if (cursor == Cursors.HSplit)
				return (int)SystemCursors.HSplit;

			if (cursor == Cursors.IBeam)
				return (int)SystemCursors.IBeam;

			if (cursor == Cursors.No)
				return (int)SystemCursors.No;

			if (cursor == Cursors.NoMove2D)
				return (int)SystemCursors.NoMove2D;

			if (cursor == Cursors.NoMoveHoriz)
				return (int)SystemCursors.NoMoveHoriz;

			if (cursor == Cursors.NoMoveVert)
				return (int)SystemCursors.NoMoveVert;

			if (cursor == Cursors.PanEast)
				return (int)SystemCursors.PanEast;

			if (cursor == Cursors.PanNE)
				return (int)SystemCursors.PanNE;

			if (cursor == Cursors.PanNorth)
				return (int)SystemCursors.PanNorth;

			if (cursor == Cursors.PanNW)
				return (int)SystemCursors.PanNW;

			if (cursor == Cursors.PanSE)
				return (int)SystemCursors.PanSE;

			if (cursor == Cursors.PanSouth)
				return (int)SystemCursors.PanSouth;

			if (cursor == Cursors.PanSW)
				return (int)SystemCursors.PanSW;

			if (cursor == Cursors.PanWest)
				return (int)SystemCursors.PanWest;

			if (cursor == Cursors.SizeAll)
				return (int)SystemCursors.SizeAll;

			if (cursor == Cursors.SizeNESW)
				return (int)SystemCursors.SizeNESW;

			if (cursor == Cursors.SizeNS)
				return (int)SystemCursors.SizeNS;

			if (cursor == Cursors.SizeNWSE)
				return (int)SystemCursors.SizeNWSE;

			if (cursor == Cursors.SizeWE)
				return (int)SystemCursors.SizeWE;

			if (cursor == Cursors.UpArrow)
				return (int)SystemCursors.UpArrow;

			if (cursor == Cursors.VSplit)
				return (int)SystemCursors.VSplit;

			if (cursor == Cursors.WaitCursor)
				return (int)SystemCursors.WaitCursor;

			// A cursor that matches no standard one, such as one loaded from a file, is stored as
			// the object itself and must then be serializable in its own right.
			return cursor;
		}

		private static Cursor GetSerializedCursor(object objectValue)
		{
			if (objectValue == null)
				return null;
			
			// Values that were stored as Cursor objects come back unchanged, without going through
			// the code mapping.
			if (objectValue is Cursor)
				return (Cursor)objectValue;

			// The stored code is converted to SystemCursors, with Default supplied as the fallback
			// argument. A stored 2, for instance, becomes Cross.
			SystemCursors cursorType = (SystemCursors)Utils.ConvertEnum(objectValue, SystemCursors.Default);

			switch (cursorType)
			{
				case SystemCursors.AppStarting:
					return Cursors.AppStarting;
				case SystemCursors.Arrow:
					return Cursors.Arrow;
				case SystemCursors.Cross:
					return Cursors.Cross;
				case SystemCursors.Default:
					return Cursors.Default;
				case SystemCursors.Hand:
					return Cursors.Hand;
				case SystemCursors.Help:
					return Cursors.Help;
				case SystemCursors.HSplit:
					return Cursors.HSplit;
				case SystemCursors.IBeam:
					return Cursors.IBeam;
				case SystemCursors.No:
					return Cursors.No;
				case SystemCursors.NoMove2D:
					return Cursors.NoMove2D;
				case SystemCursors.NoMoveHoriz:
					return Cursors.NoMoveHoriz;
				case SystemCursors.NoMoveVert:
					return Cursors.NoMoveVert;
				case SystemCursors.PanEast:
					return Cursors.PanEast;
				case SystemCursors.PanNE:
					return Cursors.PanNE;
				case SystemCursors.PanNorth:
					return Cursors.PanNorth;
				case SystemCursors.PanNW:
					return Cursors.PanNW;
				case SystemCursors.PanSE:
					return Cursors.PanSE;
				case SystemCursors.PanSouth:
					return Cursors.PanSouth;
				case SystemCursors.PanSW:
					return Cursors.PanSW;
				case SystemCursors.PanWest:
					return Cursors.PanWest;
				case SystemCursors.SizeAll:
					return Cursors.SizeAll;
				case SystemCursors.SizeNESW:
					return Cursors.SizeNESW;
				case SystemCursors.SizeNS:
					return Cursors.SizeNS;
				case SystemCursors.SizeNWSE:
					return Cursors.SizeNWSE;
				case SystemCursors.SizeWE:
					return Cursors.SizeWE;
				case SystemCursors.UpArrow:
					return Cursors.UpArrow;
				case SystemCursors.VSplit:
					return Cursors.VSplit;
				case SystemCursors.WaitCursor:
					return Cursors.WaitCursor;
				// Codes that match no listed member yield null, and the Cursor property then
				// returns null.
				default:
					return null;
			}
		}
	}
}
