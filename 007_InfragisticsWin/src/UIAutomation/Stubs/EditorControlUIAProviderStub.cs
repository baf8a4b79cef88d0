/*
 * Backs a control that hosts an embeddable editor in UI Automation by handing most queries to a
 * provider stub the editor creates for itself. That editor stub is built lazily on first use from
 * this stub, the editor owner and the owner context captured in the constructor. Hit-testing,
 * control type, password state and pattern lookups all go straight to it. The first and last child
 * both report the editor stub's provider, so navigation shows the editor as the control's single
 * child.
 */
#region Using directives

using System;
using System.Drawing;
using System.Windows.Automation.Provider;

using System.Windows.Automation;

using Infragistics.Win.UIAutomation;
using Infragistics.Win.UIAutomation.Stubs;

using Infragistics.Win;

#endregion // Using directives

namespace Infragistics.Win.UIAutomation.Stubs
{
    /// <summary>
    /// Abstract <see cref="UltraControlBase.UltraControlUIAProviderStub"/> derived class that provides support for an 
    /// <see cref="EmbeddableEditorBase"/> derived class contained within a control.
    /// </summary>
    public abstract class EditorControlUIAProviderStub : UltraControlBase.UltraControlUIAProviderStub
    {
       #region Member Variables

        private EmbeddableEditorBase                         editor;
        private EmbeddableEditorOwnerBase                    editorOwner;
        private object                                      editorOwnerContext;
        private EmbeddableEditorBase.EmbeddableEditorUIAProviderStub  editorUIAProviderStub;

        #endregion //Member Variables

		#region Constructor
		/// <summary>
		/// Null editor or owner is rejected here, so the lazy property below can call the editor
		/// without checks. The owner context is read from the base's UltraControl only after the
		/// base constructor has run.
		/// </summary>
		protected EditorControlUIAProviderStub( UltraControlBase ultraControl,
												EmbeddableEditorBase editor,
												EmbeddableEditorOwnerBase editorOwner )
            : base(ultraControl)
		{
            if (editor == null)
                throw new ArgumentNullException("editor");

            if (editorOwner == null)
                throw new ArgumentNullException("editorOwner");

			this.editor      = editor;
			this.editorOwner = editorOwner;
			this.editorOwnerContext = this.UltraControl;
		}
		#endregion // Constructor

		#region EditorUIAProviderStub

		/// <summary>
		/// Created once on first access and cached in the field. Every override below goes through
		/// this property, so CreateUIAutomationProvider is called again only while it keeps
		/// returning null.
		/// </summary>
		private EmbeddableEditorBase.EmbeddableEditorUIAProviderStub EditorUIAProviderStub
        {
            get
            {
                if ( this.editorUIAProviderStub == null )
                {
                    this.editorUIAProviderStub = this.editor.CreateUIAutomationProvider(
                        this, this, this.editorOwner, this.editorOwnerContext );
                }

                return this.editorUIAProviderStub; 
            }
        }
        #endregion //EditorUIAProviderStub

        #region Base Overrides
        #region ElementProviderFromPoint
        /// <summary>
        /// The client point is forwarded unchanged; the editor stub decides which element, if any,
        /// lies there.
        /// </summary>
        public override IRawElementProviderFragment ElementProviderFromPoint(Point clientPoint)
        {
            
            return this.EditorUIAProviderStub.ElementProviderFromPoint(clientPoint);
        }

        #endregion //ElementProviderFromPoint

        #region GetControlType
        public override ControlType GetControlType()
        {
            return this.EditorUIAProviderStub.GetControlType();
        }
        #endregion //GetControlType

        #region GetFirstChild
        /// <summary>
        /// Together with GetLastChild, this returns the same provider, which makes the editor stub
        /// the only child.
        /// </summary>
        public override IRawElementProviderFragment GetFirstChild()
        {
            return this.EditorUIAProviderStub.Provider;
        }
        #endregion // GetFirstChild

        #region GetLastChild
        public override IRawElementProviderFragment GetLastChild()
        {
            return this.EditorUIAProviderStub.Provider;
        }
        #endregion // GetLastChild

        #region GetIsPassword
        public override bool GetIsPassword()
        {
            return this.EditorUIAProviderStub.GetIsPassword();
        }

        #endregion //GetIsPassword

        #region GetPatternProvider

        public override object GetPatternProvider(AutomationPatternIds patternId)
        {
            return this.EditorUIAProviderStub.GetPatternProvider(patternId);
        }
        #endregion //GetPatternProvider
        #endregion // Base Overrides
    }
}
