/*
 * Wraps a collision test result. XCreate obtains an instance through Create. The Events and
 * NumberOfEvents properties read through X methods that throw SimNCException when the underlying
 * getter reports failure.
 */
using BrateTor.SimNCApiBasics;

namespace BrateTor
{
	namespace SimNCCoreApi
	{
		public partial class CollisionTestResult : BaseClass
		{
			/// <summary>
			/// Because the constructor is protected, outside code obtains instances only through
			/// XCreate, Create or a derived type.
			/// </summary>
			protected CollisionTestResult()
			{
			}

			public override EHandleType HandleType { get { return EHandleType.COLLISION_TEST_RESULT; } }
			public static CollisionTestResult XCreate()
			{
				EResult result;
				CollisionTestResult o_collisionTestResult = null;
				result = Create(out o_collisionTestResult);
				if (result != EResult.SUCCESS)
				{
					throw new SimNCException(new BSInfo(result));
				}

				return o_collisionTestResult;
			}

			/// <summary>
			/// Each read of Events calls XGetEvents again; the array is not cached here.
			/// </summary>
			public SCollisionElement[] Events { get { return XGetEvents(); } }
			public SCollisionElement[] XGetEvents()
			{
				EResult result;
				SCollisionElement[] o_collisionElements = null;
				result = GetEvents(out o_collisionElements);
				if (result != EResult.SUCCESS)
				{
					throw new SimNCException(new BSInfo(result));
				}

				return o_collisionElements;
			}

			public uint NumberOfEvents { get { return XGetNumberOfEvents(); } }
			public uint XGetNumberOfEvents()
			{
				EResult result;
				uint o_numberOfEvents;
				result = GetNumberOfEvents(out o_numberOfEvents);
				// Any nonzero code throws here.
				if (result != 0)
				{
					throw new SimNCException(new BSInfo(result));
				}

				return o_numberOfEvents;
			}
		}
	}
}
