#region Using directives

using Infragistics.Shared;


using Infragistics.Win;



using Infragistics.Win.AppStyling;
using Infragistics.Win.UltraWinEditors;




using System;
using System.ComponentModel;
using System.ComponentModel.Design.Serialization;

#endregion // Using directives

namespace Infragistics.Win.Peek
{

    /// <summary>
    /// The PeekCaptionEditorButton class. It is used in the PeekButtons of the PeekControl.
    /// It inherits from EditorButton.
    /// </summary>
    public class PeekCaptionEditorButton : EditorButton
    {
        #region Constructor


        /// <summary>
        /// Constructs a new PeekCaptionEditorButton
        /// </summary>
        public PeekCaptionEditorButton() : base() 
        {

        }
        #endregion Constructor

        #region CreateInstanceDescriptor

        /// <summary>
        /// Creates an InstanceDescriptor for this instance to support serialization (i.e. to be written to the InitializeComponent method of our parent).
        /// </summary>
        /// <param name="context"></param>
        /// <returns></returns>
        protected override InstanceDescriptor CreateInstanceDescriptor(ITypeDescriptorContext context)
        {
            // The descriptor is marked incomplete (false), so the designer still writes out the
            // remaining properties after the constructor call.
            Type t = typeof(PeekCaptionEditorButton);

            // A null or empty Key chooses the parameterless constructor, so no empty key is
            // emitted into generated code.
            if (this.Key != null && this.Key.Length > 0)
            {

                return new InstanceDescriptor(t.GetConstructor(new Type[] { typeof(String) }), new object[] { this.Key }, false);
            }
            else
            {
                return new InstanceDescriptor(t.GetConstructor(new Type[] { }), new object[] { }, false);
            }
        }

        #endregion // CreateInstanceDescriptor

        #region ResolveAppearance

        /// <summary>
        /// Provides a mechanism for supplying the resolved properties for an element. The element
        /// becomes the owner of the values in the AppearanceData it is supplied.
        /// </summary>
        protected internal override void ResolveAppearance(UIElementButtonState state, ref AppearanceData appearance, ref AppearancePropFlags requestedPropFlags, UIRole role, ComponentRole componentRole)
        {
            // The base fills its values first; each default below applies only where neither the
            // appearance nor the base has set the property and the caller still requests it.
            base.ResolveAppearance(state, ref appearance, ref requestedPropFlags, role, componentRole);

            bool hasText = HasText;
            bool hasImage = HasImage;

            AppearancePropFlags flag = AppearancePropFlags.ImageVAlign;

            if (!appearance.HasPropertyBeenSet(flag) && requestedPropFlags.HasFlag(flag))
            {
                appearance.ImageVAlign = Infragistics.Win.VAlign.Middle;
                // Clearing the flag marks the property as resolved, so later resolution steps do
                // not overwrite it.
                requestedPropFlags &= ~flag;
            }

            flag = AppearancePropFlags.TextVAlign;

            if (!appearance.HasPropertyBeenSet(flag) && requestedPropFlags.HasFlag(flag))
            {

                appearance.TextVAlign = Infragistics.Win.VAlign.Middle;
                requestedPropFlags &= ~flag;
            }

            // Horizontal centring applies only when the button shows exactly one of image or text;
            // with both, or neither, the existing horizontal alignment is left alone.
            if (hasImage != hasText)
            {
                flag = AppearancePropFlags.ImageHAlign;

                if (!appearance.HasPropertyBeenSet(flag) && requestedPropFlags.HasFlag(flag))
                {
                    appearance.ImageHAlign = Infragistics.Win.HAlign.Center;
                    requestedPropFlags &= ~flag;
                }

                flag = AppearancePropFlags.TextHAlign;

                if (!appearance.HasPropertyBeenSet(flag) && requestedPropFlags.HasFlag(flag))
                {

                    appearance.TextHAlign = Infragistics.Win.HAlign.Center;
                    requestedPropFlags &= ~flag;
                }
            }

            // With no component role there is no role style to fall back on, so the default style
            // value is used.
            UIElementButtonStyle stdFallbackStyle = componentRole != null ? role.GetButtonStyle(componentRole) : default(UIElementButtonStyle);
            UIElementButtonStyle buttonStyle = StyleUtilities.CalculateResolvedValue(componentRole, stdFallbackStyle, this.ButtonStyle, UIElementButtonStyle.Default);
            // Under the Office2013 style or an unresolved Default style the border is made
            // transparent for a flat look; other styles keep their border.
            if (buttonStyle == UIElementButtonStyle.Office2013Button || buttonStyle == UIElementButtonStyle.Default)
            {
                flag = AppearancePropFlags.BorderAlpha;
                if (!appearance.HasPropertyBeenSet(flag) && requestedPropFlags.HasFlag(flag))
                {
                    appearance.BorderAlpha = Alpha.Transparent;
                    requestedPropFlags &= ~flag;
                }
            }
        }
        #endregion ResolveAppearance

        #region Role Overrides

        /// <summary>
        /// Returns the name of the UIRole that should be applied to this UIElement.
        /// </summary>
        protected internal override string UIRoleName
        {
            get
            {
                // This name picks the application-styling role, so changing it moves the button
                // onto a different set of styled appearances.
                return "PaneCaptionEditorButton";
            }
        }
        #endregion // Role Overrides
    }
}
