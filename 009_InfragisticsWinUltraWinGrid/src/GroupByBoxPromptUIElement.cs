namespace Infragistics.Win.UltraWinGrid
{
	using System.Windows.Forms;
	using Infragistics.Win;

	#region GroupByBoxPromptUIElement

	/// <summary>
	/// The prompt the group-by box shows while no column is grouped; its text and appearance
	/// come from the box's <see cref="GroupByBoxPromptProvider"/>.
	/// </summary>
	public class GroupByBoxPromptUIElement : DependentTextUIElement
	{
		internal GroupByBoxPromptUIElement( UIElement parent, IUIElementTextProvider provider )
			: base( parent, provider )
		{
		}

		#region GroupByPromptAccessibleObject

		/// <summary>
		/// The accessible object of the prompt: static text named by the prompt.
		/// </summary>
		public class GroupByPromptAccessibleObject : UIElementAccessibleObject
		{
			/// <summary>
			/// Constructor
			/// </summary>
			/// <param name="element">UIElement to associate this AccessibleObject with.</param>
			public GroupByPromptAccessibleObject( GroupByBoxPromptUIElement element ) : base( element, AccessibleRole.StaticText )
			{
			}

			/// <summary>
			/// Overridden. Returns or sets the name of the object: the prompt text unless a name
			/// is set.
			/// </summary>
			public override string Name
			{
				get
				{
					string name = base.Name;
					if ( null == name )
						name = Infragistics.Win.Utilities.StripMnemonics( ( (GroupByBoxPromptUIElement)this.UIElement ).Text );

					return name;
				}
				set
				{
					base.Name = value;
				}
			}
		}

		#endregion // GroupByPromptAccessibleObject
	}

	#endregion // GroupByBoxPromptUIElement
}
