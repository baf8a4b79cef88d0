using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace Infragistics.Win.Misc
{
	#region TileEventGroup

	/// <summary>
	/// Holds tile events that are raised together once a layout, or the animation of it, is done.
	/// </summary>
	internal class TileEventGroup
	{
		private List<UltraTile> tiles = new List<UltraTile>();
		private List<TilePanelEventID> ids = new List<TilePanelEventID>();
		private List<EventArgs> args = new List<EventArgs>();

		internal void AddEvent(UltraTile tile, TilePanelEventID eventId, EventArgs e)
		{
			this.tiles.Add(tile);
			this.ids.Add(eventId);
			this.args.Add(e);
		}

		/// <summary>
		/// Raises the events in the order they were added, each once.
		/// </summary>
		internal void FireEvents()
		{
			UltraTile[] tiles = this.tiles.ToArray();
			TilePanelEventID[] ids = this.ids.ToArray();
			EventArgs[] args = this.args.ToArray();
			this.tiles.Clear();
			this.ids.Clear();
			this.args.Clear();

			for (int i = 0; i < tiles.Length; i++)
				tiles[i].FireEvent(ids[i], args[i]);
		}
	}

	#endregion // TileEventGroup

	#region ControlAnimationBase

	/// <summary>
	/// One control animated by an <see cref="AnimationManager"/>.
	/// </summary>
	internal abstract class ControlAnimationBase
	{
		private Control control;

		protected ControlAnimationBase(Control control)
		{
			this.control = control;
		}

		internal Control Control
		{
			get { return this.control; }
		}

		/// <summary>
		/// Takes the control's state at the start of the animation.
		/// </summary>
		internal abstract void Start();

		/// <summary>
		/// Moves the control to the given fraction (0 to 1) of the animation.
		/// </summary>
		internal abstract void Update(double fraction);

		/// <summary>
		/// Shifts the animation by offset, when the container scrolls.
		/// </summary>
		internal abstract void Offset(Point offset);
	}

	#endregion // ControlAnimationBase

	#region BoundsAnimation

	/// <summary>
	/// Moves and sizes a control from its bounds at the start to the given end bounds.
	/// </summary>
	internal class BoundsAnimation : ControlAnimationBase
	{
		private Rectangle startBounds;
		private Rectangle endBounds;

		internal BoundsAnimation(Control control, Rectangle endBounds) : base(control)
		{
			this.startBounds = control.Bounds;
			this.endBounds = endBounds;
		}

		internal void SetEndBounds(Rectangle bounds)
		{
			this.endBounds = bounds;
		}

		internal override void Start()
		{
			this.startBounds = this.Control.Bounds;
		}

		internal override void Update(double fraction)
		{
			if (fraction >= 1)
			{
				this.Control.Bounds = this.endBounds;
				return;
			}

			this.Control.Bounds = new Rectangle(
				Interpolate(this.startBounds.X, this.endBounds.X, fraction),
				Interpolate(this.startBounds.Y, this.endBounds.Y, fraction),
				Interpolate(this.startBounds.Width, this.endBounds.Width, fraction),
				Interpolate(this.startBounds.Height, this.endBounds.Height, fraction));
		}

		internal override void Offset(Point offset)
		{
			this.startBounds.Offset(offset);
			this.endBounds.Offset(offset);
		}

		private static int Interpolate(int from, int to, double fraction)
		{
			return from + (int)Math.Round((to - from) * fraction);
		}
	}

	#endregion // BoundsAnimation

	#region AnimationManager

	/// <summary>
	/// One animation context of the <see cref="UltraTilePanel"/>: the animations added between
	/// OpenAnimationContext and CloseAnimationContext run together for the given duration, driven
	/// by the panel's animation timer. When they end, the delayed tile events are raised and the
	/// end handler is called.
	/// </summary>
	internal class AnimationManager : IDisposable
	{
		private UltraTilePanel panel;
		private int duration;
		private AnimationType animationType;
		private EventHandler endHandler;
		private List<ControlAnimationBase> animations = new List<ControlAnimationBase>();
		private TileEventGroup delayedEvents;
		private int startTick;
		private bool running;
		private bool disposed;

		internal AnimationManager(UltraTilePanel panel, int duration, AnimationType animationType, EventHandler endHandler)
		{
			this.panel = panel;
			this.duration = duration;
			this.animationType = animationType;
			this.endHandler = endHandler;
		}

		internal AnimationType AnimationType
		{
			get { return this.animationType; }
		}

		/// <summary>
		/// Whether the animations were started and have not ended.
		/// </summary>
		internal bool IsRunning
		{
			get { return this.running; }
		}

		internal void AddAnimation(ControlAnimationBase animation)
		{
			ControlAnimationBase existing;
			if (this.IsBeingAnimated(animation.Control, out existing))
				this.animations.Remove(existing);

			this.animations.Add(animation);
		}

		internal bool IsBeingAnimated(Control control, out ControlAnimationBase animation)
		{
			foreach (ControlAnimationBase anim in this.animations)
			{
				if (anim.Control == control)
				{
					animation = anim;
					return true;
				}
			}

			animation = null;
			return false;
		}

		internal List<Control> GetControls()
		{
			List<Control> controls = new List<Control>();
			foreach (ControlAnimationBase anim in this.animations)
				controls.Add(anim.Control);
			return controls;
		}

		internal void OffsetAnimations(Point offset)
		{
			foreach (ControlAnimationBase anim in this.animations)
				anim.Offset(offset);
		}

		/// <summary>
		/// Puts the control at the end of its animation and stops animating it.
		/// </summary>
		internal void StopAnimatingControl(Control control)
		{
			ControlAnimationBase anim;
			if (!this.IsBeingAnimated(control, out anim))
				return;

			anim.Update(1);
			this.animations.Remove(anim);
		}

		/// <summary>
		/// Starts the animations; they end on a later tick of the panel's timer, never in this call.
		/// </summary>
		internal void StartAnimation(TileEventGroup delayedEvents)
		{
			this.delayedEvents = delayedEvents;

			foreach (ControlAnimationBase anim in this.animations)
				anim.Start();

			this.startTick = Environment.TickCount;
			this.running = true;
			this.panel.TimerForAnimations.Tick += new EventHandler(this.OnTick);
		}

		private void OnTick(object sender, EventArgs e)
		{
			if (!this.running)
				return;

			double fraction = this.duration <= 0 ? 1 : (Environment.TickCount - this.startTick) / (double)this.duration;
			if (fraction > 1)
				fraction = 1;

			foreach (ControlAnimationBase anim in this.animations.ToArray())
				anim.Update(fraction);

			if (fraction < 1)
				return;

			this.Stop();

			if (this.delayedEvents != null)
				this.delayedEvents.FireEvents();

			if (this.endHandler != null)
				this.endHandler(this, EventArgs.Empty);
		}

		private void Stop()
		{
			if (!this.running)
				return;

			this.running = false;
			this.panel.TimerForAnimations.Tick -= new EventHandler(this.OnTick);
		}

		public void Dispose()
		{
			if (this.disposed)
				return;

			this.disposed = true;
			this.Stop();
		}
	}

	#endregion // AnimationManager
}
