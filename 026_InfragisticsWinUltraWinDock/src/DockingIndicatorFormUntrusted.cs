using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing;
using System.Drawing.Design;
using System.Drawing.Imaging;
using System.Security.Permissions;
using System.Security;
using System.Security.Policy;
using System.Windows.Forms;
using Infragistics.Win;

namespace Infragistics.Win.UltraWinDock
{
	// Because of ReflectionPermission demand made by Graphics.DrawImage and Bitmap.GetPixel when
	// drawing the indicator window, there are restrictions in our drawing of the indicators in
	// partially trusted code access scenarios. So as a workaround, we'll draw to a normal window.
	// This class is the normal window that's going to be used under partial trust situation.
	//
	internal class DockingIndicatorFormUntrusted : System.Windows.Forms.Form, Infragistics.Win.IOwnedForm
	{
		private System.ComponentModel.Container components = null;

		#region Private Members

		private DockingIndicatorDefinition indicatorDefinition;
		private DockTarget prevDockTarget = DockTarget.Floating;
		private DockingIndicatorPosition position;
		private DockingIndicatorManager manager;

		#endregion Private Members

		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			// 
			// DockingIndicatorForm
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(292, 266);
			this.Name = "DockingIndicatorForm";

		}
		#endregion

		#region Constructor

		/// <summary>
		/// The drawing definition comes from the resolved indicator style; unknown styles use the
		/// VS2005 look.
		/// </summary>
		internal DockingIndicatorFormUntrusted( DockingIndicatorManager manager, DockingIndicatorPosition position, DockingIndicatorFormUntrusted centerIndicatorForm )
		{
			// Since we support custom indicators, we need to check the style
			//
			switch ( manager.DockManager.DragIndicatorStyleResolved )
			{
				case DragIndicatorStyle.VisualStudio2008XP:
					this.indicatorDefinition = DockingIndicatorVS2008XPDefinition.Instance;
					break;
				case DragIndicatorStyle.VisualStudio2008Vista:
					this.indicatorDefinition = DockingIndicatorVS2008VistaDefinition.Instance;
					break;
				default:
					this.indicatorDefinition = DockingIndicatorVS2005Definition.Instance;
					break;
			}

			InitializeComponent();

			this.SetStyle( ControlStyles.AllPaintingInWmPaint, true );

			this.AutoScaleMode = AutoScaleMode.None;

			this.Manager = manager;
			this.position = position;

			this.StartPosition = FormStartPosition.Manual;

			
			// 
			// DockingIndicatorForm
			// 
			this.FormBorderStyle = FormBorderStyle.None;

			this.ShowInTaskbar = false;

			this.TopLevel = true;

			// This form is only displayed when dragging and it needs to
			// match a specific size and shape, so don't allow the user
			// to resize the form.
			//
			this.Size = indicatorDefinition.GetIndicatorSize( this );


			this.MinimizeBox = false;
			this.MaximizeBox = false;
			this.ControlBox = false;

			// If restricted, set the minimum size to be same as the form size.
			// 
			if ( false == this.IsFullyTrusted )
				this.MinimumSize = this.Size;

		}
		#endregion Constructor

		#region Properties

		#region DockingIndicatorDefinition

		protected DockingIndicatorDefinition IndicatorDefinition
		{
			get
			{
				return this.indicatorDefinition;
			}
		}

		#endregion // DockingIndicatorDefinition

		#region CurrentMousePosition

		public Point CurrentMousePosition
		{
			get
			{
				// Without a manager the live cursor position is used.
				if ( null == this.manager ) 
					return Control.MousePosition;

				return this.manager.CurrentMousePosition;
			}
		}

		#endregion CurrentMousePosition

		#region DockTarget

		internal DockTarget DockTarget
		{
			get 
			{	
				return this.indicatorDefinition.GetDockTarget( this );
			}
		}

		#endregion //DockTarget

		#region IsFullyTrusted

		// ---------------------------------------------------------------------------------
		internal virtual bool IsFullyTrusted
		{
			get
			{
				return false;
			}
		}

		#endregion // IsFullyTrusted	

		#region IsCenterIndicator

		internal bool IsCenterIndicator
		{
			get { return DockingIndicatorPosition.Center == this.Position; }
		}

		#endregion //IsCenterIndicator

		#region IsHottrackingAllowed

		internal bool IsHottrackingAllowed
		{
			get { return null == this.Manager || this.Manager.CanIndicatorParticipate( this ); }
		}

		#endregion //IsHottrackingAllowed	
	
		#region Manager



		internal DockingIndicatorManager Manager
		{
			get { return this.manager; }
			set { this.manager = value; }
		}

		#endregion //Manager

		#region Position

		internal DockingIndicatorPosition Position
		{
			get { return this.position; }
		}

		#endregion //Position				

		#endregion Properties

		#region Methods
		
		#region Overrides

		// ---------------------------------------------------------------------------------
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region OnPaint

		protected override void OnPaint( PaintEventArgs e )
		{			
			this.indicatorDefinition.DrawIndicator( this, e.Graphics );
		}

		#endregion //OnPaint

		#region CreateHandle

		protected override void CreateHandle( )
		{
			base.CreateHandle( );

			// A null region leaves the form rectangular.
			Region region = ( null != this.IndicatorDefinition ) ? this.IndicatorDefinition.CreateIndicatorRegion( this ) : null;
			
			if ( null == region ) 
				return;

			try
			{
				this.Region = region;
			}
			catch ( SecurityException )
			{
				// Setting an empty region may throw a security exception. So catch the
				// exception and don't fall through.
				//
			}
		}

		#endregion //CreateHandle

		#endregion Overrides

		#region Other

		#region ProcessMouseMove

		internal void ProcessMouseMove()
		{
			DockTarget newDockTarget = this.indicatorDefinition.GetDockTarget( this );

			// if the dock target has not changed then we are done
			//
			if ( prevDockTarget != newDockTarget )
			{
				prevDockTarget = newDockTarget;
					
				// notify the drag indicator manager that we are about to update
				//
				this.manager.BeforeIndicatorFormPaint( );

				// Since we do all of our painting in OnPaint we only need to
				// invalidate the form.
				//
				this.Invalidate();

				// Different images are drawn when an indicator is active, thus we need to update 
				// transparency every time the indicator changes.
				//
				if ( this.indicatorDefinition.SupportsTransparency )
					this.UpdateTransparency();

				// With reversible frames the paint is forced now, so it finishes before
				// AfterIndicatorFormPaint.
				if ( this.manager.DockManager.DragManager.UseReversibleFrame )
					this.Update();

				// Notify the drag indicator manager that we're done updating.
				//
				this.manager.AfterIndicatorFormPaint( );

			}
		}

		#endregion //ProcessMouseMove

		#region UpdateTransparency

		/// <summary>
		/// Does nothing here; only the layered form gives per-pixel transparency.
		/// </summary>
		protected virtual void UpdateTransparency()
		{
		}

		#endregion //UpdateTransparency

		#endregion Other

		#endregion Methods

		#region IOwnedForm

		Control IOwnedForm.Owner
		{
			get
			{ 
				if ( this.Manager != null )
					return this.Manager.DockManager.HostControl;
				else
					return null;
			}
		}

		#endregion
	}
}
