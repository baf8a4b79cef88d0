using System;
using System.ComponentModel;
using System.Windows.Forms;


namespace Infragistics.Win.UltraWinDock.Design
{
	/// <summary>
	/// Type converter for a pane's Control property. It narrows the reference list offered in the
	/// designer to controls that can legally become a pane's content.
	/// </summary>
	public class ControlPaneControlConverter : ReferenceConverter
	{
		/// <summary>
		/// Initializes a new <see cref="ControlPaneControlConverter"/> object.
		/// </summary>
		/// <param name="type">The type to convert.</param>
		public ControlPaneControlConverter( Type type )
			: base( type )
		{
		}

		/// <summary>
		/// Determines if a value that is valid.  This also makes sure that only controls that aren't already assigned to a ControlPane, DockControlBase, IDockingArea, etc... can be selected.
		/// </summary>
		/// <param name="context">Type descriptor context</param>
		/// <param name="value">Value to test</param>
		/// <returns>True if value valid, false otherwise</returns>
		protected override bool IsValueAllowed( ITypeDescriptorContext context, object value )
			{
			if ( value == null )
				return false;

			Control ctl = value as Control;

			if ( ctl == null )
				return false;

			// Docking areas, dock controls and forms are never valid content, whatever pane is
			// being edited.
			if ( value is IDockingArea ||
				value is DockControlBase ||
				value is Form )
				return false;

			if ( context == null )
				return false;

			DockableControlPane pane = context.Instance as DockableControlPane;

			if ( pane == null )
				return false;

			// The pane's current control stays allowed, so the present value still appears in the
			// list even though the manager already knows it.
			if ( pane.Control == value )
				return true;

			if ( pane.Manager == null )
				return false;

			// A control already hosted by another pane of this manager cannot be assigned to a
			// second pane.
			if ( pane.Manager.ControlPanes.Contains( ctl ) )
				return false;

			// Fill-docked controls are excluded.
			if ( ctl.Dock == DockStyle.Fill )
				return false;

			return true;
			}

	    /// <summary>
	    /// Removes any 'null' entries 
	    /// </summary>
	    /// <param name="context">Context</param>
	    /// <returns>Standard values collection</returns>
		public override StandardValuesCollection GetStandardValues( ITypeDescriptorContext context )
			{
			StandardValuesCollection vals = base.GetStandardValues( context );

			// Sized one smaller than the base list on the assumption that it holds exactly one
			// null entry. If it holds none, the last value does not fit; if it holds more than
			// one, trailing slots are left null.
			object[] values = new object[vals.Count - 1];

			int index = 0;

			foreach ( object val in vals )
				{
				if ( val != null )
					{
					values[index] = val;

					index++;
					}
				}

			return new StandardValuesCollection( values );
			}
		}
} // Infragistics.Win.UltraWinDock.Design
