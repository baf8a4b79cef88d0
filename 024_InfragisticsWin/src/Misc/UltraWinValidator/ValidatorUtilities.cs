using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using System.Reflection;
using System.Drawing;
using System.Security.Permissions;
using System.ComponentModel;

namespace Infragistics.Win.Misc.UltraWinValidator
{
	internal static class ValidatorUtilities
	{
		/// <summary>
		/// Given a criteria, returns whether the object matches the criteria.
		/// </summary>
		/// <param name="value">Object to check the criteria against</param>
		/// <param name="criteria">Criteria</param>
		/// <returns>A boolean value indicating whether the object meets the criteria</returns>
		internal static bool IsNullOrEmpty( object value, EmptyValueCriteria criteria )
		{
			// Never treats only a real null as empty; DBNull and empty strings are not empty here.
			if ( EmptyValueCriteria.Never == criteria )
				return value == null;

			// For every other criteria value, null and DBNull count as empty.
			if ( value == null || ( value == DBNull.Value ) )
				return true;

			bool retVal = false;
			switch ( criteria )
			{
				case EmptyValueCriteria.Null:
					retVal = false;
					break;
				case EmptyValueCriteria.NullOrEmptyString:
					string strValue = value as string;
					if ( null != strValue && strValue.Length == 0 )
						retVal = true;
					break;

				case EmptyValueCriteria.NullOrMinValue:
					strValue = value as string;
					if ( null != strValue && strValue.Length == 0 )
						retVal = true;

					// This overwrites the empty-string result above, so under NullOrMinValue an
					// empty string only counts as empty if IsMinValue says so.
					retVal = ValidatorUtilities.IsMinValue( value );
					break;

			} //switch ( criteria
			return retVal;
		}		

		/// <summary>
		/// Determines whether the given value is of type MinValue.
		/// </summary>
		/// <param name="value"></param>
		/// <returns></returns>
        [ReflectionPermissionAttribute(SecurityAction.LinkDemand)]
		private static bool IsMinValue( object value )
		{
			if ( null == value || DBNull.Value == value )
				return false;

			Type valueType = value.GetType( );

			// Looks for a public static field named MinValue, as defined on types like int or
			// DateTime, and compares the value with it.
			MemberInfo[] members = valueType.FindMembers( MemberTypes.Field, BindingFlags.Public | BindingFlags.Static, null, null );
			foreach ( MemberInfo member in members )
			{
				FieldInfo finfo = member as FieldInfo;
				// Types without a MinValue field, such as string, are never seen as at their
				// minimum value.
				if ( null != finfo && null != finfo
					&& string.Equals( finfo.Name, "MinValue" ) )
				{
					object min = finfo.GetValue( finfo );
					return object.Equals( value, min );
				}
			}

			return false;
		}

		internal static bool DoesPropertyExist( Control control, string propertyName )
		{
			if ( null == control || null == propertyName || propertyName.Length == 0 )
				return false;
		
			Type type = control.GetType( );
			return null != type.GetProperty( propertyName );
		}

		internal static bool HookPropertyChanged( Control control, string propertyName, bool hook, Delegate handler )
		{
			if ( null == control || null == propertyName )
				return false;

			EventDescriptorCollection descs = TypeDescriptor.GetEvents( control );
			// Relies on the "<Name>Changed" pattern, e.g. "Text" gives the "TextChanged" event.
			string eventName = string.Format( "{0}Changed", propertyName );
			EventDescriptor desc = descs[eventName];

			if ( null == desc )
				return false;

			// Only plain EventHandler events are used, so the handler passed in must have a
			// matching signature.
			if ( desc.EventType != typeof( EventHandler ) )
				return false;

			if ( hook )
				desc.AddEventHandler( control, handler );
			else
				desc.RemoveEventHandler( control, handler );

			return true;
		}

		#region PlaySound
		/// <summary>
		/// Play a sound.
		/// </summary>
		/// <param name="sound">Could be a file name,  a Stream of audio data, a SystemSound object or <see cref="SoundEvents"/>.</param>
		public static bool PlaySound( object sound )
		{
			bool valid = ValidatorUtilities.IsValidSound( sound );

			if (!valid)
				return false;

			if ( sound != null )
			{
				System.Media.SoundPlayer soundPlayer = null;
				// A SystemSounds value counts here, but IsValidSound lets through only a single
				// SystemSound, so it never gets this far.
				bool useSystemSound = sound is System.Media.SystemSound || sound is System.Media.SystemSounds ||
					sound is SoundEvents;

				if ( sound is string || sound is Stream )
				{
					try
					{
						if ( sound is string )
							soundPlayer = new System.Media.SoundPlayer( sound as string );
						else
							soundPlayer = new System.Media.SoundPlayer( sound as Stream );
							
						// Play is asynchronous; the player is disposed right after the call
						// returns.
						soundPlayer.Play();
						soundPlayer.Dispose();
						useSystemSound = false;
					}
					catch
					{
						// If we could not play custom sound, use the system beep sound.
						sound = System.Media.SystemSounds.Beep;
						useSystemSound = true;
					}
				}
				if ( useSystemSound)
				{
					System.Media.SystemSound systemSound = null;
					if ( sound is SoundEvents )
					{
						SoundEvents soundEvent = (SoundEvents)sound;
					
						switch( soundEvent )
						{
							case SoundEvents.Information:
								systemSound = System.Media.SystemSounds.Asterisk;
								break;
							case SoundEvents.Warning:
								systemSound = System.Media.SystemSounds.Exclamation;
								break;
							case SoundEvents.Error:
								systemSound = System.Media.SystemSounds.Hand;
								break;
							case SoundEvents.Question:
								systemSound = System.Media.SystemSounds.Question;
								break;
							default:
								systemSound = System.Media.SystemSounds.Beep;
								break;
						}
					}
					else systemSound = sound as System.Media.SystemSound;

					if ( systemSound != null )
						systemSound.Play();
				}
			}

			return true;
		}

		/// <summary>
		/// Determines if the value is valid for a Sound. 
		/// </summary>
		/// <param name="value"></param>
		/// <returns></returns>
		public static bool IsValidSound(object value)
		{
			// Null counts as valid and makes PlaySound return true without playing anything.
			if (value != null && !(value is string) &&
				!(value is Stream) &&
				!(value is System.Media.SystemSound )&&
				!(value is SoundEvents) &&
				!(value is Infragistics.Win.Misc.Design.SoundEditor.SystemSoundConstants))
				return false;

			return true;
		}
		#endregion // PlaySound

		public static Point GetErrorImageBounds( UltraValidator ultraValidator, Rectangle controlBounds )
		{
			// Throw an exception if the validator is null rather than return an empty point
			//
			if (ultraValidator == null)
				throw new ArgumentNullException("ultraValidator");
			

			// retrieve appropriate UltraValidator values and save them locally
			ErrorIconAlignment errorImageAlignment = ultraValidator.ErrorImageAlignment;
			// The padding only adds a horizontal gap; the vertical position doesn't use it.
			int errorImageWidthPad = ultraValidator.ErrorImagePadding;
			Size errorImageSizeResolved = ultraValidator.ErrorImageSizeResolved;

			HAlign errorIconHAlign = HAlign.Default;
			VAlign errorIconVAlign = VAlign.Default;

			// determine horizontal alignment
			switch ( errorImageAlignment )
			{
				case ErrorIconAlignment.TopLeft:
				case ErrorIconAlignment.MiddleLeft:
				case ErrorIconAlignment.BottomLeft:
					errorIconHAlign = HAlign.Left;
					break;
				default:
					// all other alignment values are right aligned.
					errorIconHAlign = HAlign.Right;
					break;
			}

			// determine vertical alignment
			switch ( errorImageAlignment )
			{
				case ErrorIconAlignment.TopLeft:
				case ErrorIconAlignment.TopRight:
					errorIconVAlign = VAlign.Top;
					break;
				case ErrorIconAlignment.MiddleLeft:
				case ErrorIconAlignment.MiddleRight:
					errorIconVAlign = VAlign.Middle;
					break;
				case ErrorIconAlignment.BottomLeft:
				case ErrorIconAlignment.BottomRight:
					errorIconVAlign = VAlign.Bottom;
					break;
			}

			// determine actual vertical and horizontal locations
			int yCoord = errorIconVAlign == VAlign.Bottom ? controlBounds.Bottom - errorImageSizeResolved.Height :
				errorIconVAlign == VAlign.Middle ? controlBounds.Top + controlBounds.Height / 2 - errorImageSizeResolved.Height / 2 :
				controlBounds.Top;

			// Right: x = Right + pad; Left: x = Left - width - pad, so the image sits outside the
			// control.
			int xCoord = errorIconHAlign == HAlign.Right ? controlBounds.Right + errorImageWidthPad :
				controlBounds.Left - errorImageSizeResolved.Width - errorImageWidthPad;

			return new Point( xCoord, yCoord );
		}

		public static PictureBoxSizeMode GetSizeMode( Size imageSize, Image image )
		{
			// With no image the given size is used, so the result is Normal.
			Size actualImageSize = null != image ? image.Size : imageSize;
			// Any size difference between the image and the requested size makes the image stretch
			// to fill.
			bool stretchImage = ! ( actualImageSize.Width == imageSize.Width && actualImageSize.Height == imageSize.Height );

			return stretchImage ? PictureBoxSizeMode.StretchImage : PictureBoxSizeMode.Normal;
		}

		#region GetForm
		public static Form GetForm(Control control)
		{
			if (control == null)
				return null;
			
			try
			{
				System.Security.Permissions.UIPermission uiPermission = new System.Security.Permissions.UIPermission(System.Security.Permissions.UIPermissionWindow.AllWindows);
				if (Utilities.CanAssert)
					uiPermission.Assert( );

				return control.FindForm();
			}
			catch (System.Security.SecurityException) 
			{ 
				return null; 
			}
		}
		#endregion // GetForm


		#region GetControlEditor

		/// <summary>
		/// Returns the EmbeddableEditorBase.
		/// </summary>
		/// <param name="control"></param>
		/// <returns></returns>
		public static EmbeddableEditorBase GetControlEditor(Control control)
		{
			EmbeddableUIElementBase embeddableElement = ValidatorUtilities.GetEditorControlEmbeddableElement(control);

			if (embeddableElement == null)
				return null;

			return embeddableElement.Editor;
		}

		/// <summary>
		/// Helper function to get the Valued associated with an embeddable editor. Returns false
		/// if it is not one.
		/// </summary>
		/// <param name="control">Control that implements the IProvidesEmbeddableEditor interface. Else
		/// false is returned.</param>
		/// <param name="value">Return the value associated with the owner it one is set. Else null.</param>
		/// <returns>True if the owner is not null. Determined regardless of whether the value is null or not.</returns>
		public static bool GetOwnerValue(Control control, out object value)
		{
			// owner is not set, set it to null
			value = null;

			EmbeddableUIElementBase embeddableElement = ValidatorUtilities.GetEditorControlEmbeddableElement(control);
			if (embeddableElement != null)
			{
				EmbeddableEditorOwnerBase owner = embeddableElement.Owner;

				if (owner != null)
				{
					value = owner.GetValue(embeddableElement.OwnerContext );
					return true;
				}
			}
			return false;
		}

		// We need to dig this out of the embeddable editor control element since it
		// may no longer be on the control once the Control property of the editor
		// is set to null.
		//
		#region GetEditorControlEmbeddableElement
		private static EmbeddableUIElementBase GetEditorControlEmbeddableElement(System.Windows.Forms.Control control)
		{
			// Both interfaces are needed: one marks the control as an editor host, the other gives
			// access to its main UI element.
			if (!(control is IProvidesEmbeddableEditor)  || !( control is IUltraControlElement ) )
				return null;

			IUltraControlElement uiControl = control as IUltraControlElement;
			ControlUIElementBase uiElement = uiControl != null ? uiControl.MainUIElement : null;

			if (uiElement != null)
			{
				EmbeddableUIElementBase embeddableElement = uiElement.GetDescendant(typeof(EmbeddableUIElementBase)) as EmbeddableUIElementBase;

				if (embeddableElement == null)
				{
					// the child elements may not have been created yet so verify them and look again
					uiElement.DirtyChildElements(false);
					uiElement.VerifyChildElements(true);

					embeddableElement = uiElement.GetDescendant(typeof(EmbeddableUIElementBase)) as EmbeddableUIElementBase;
				}

				return embeddableElement;
			}

			return null;
		}
		#endregion //GetEditorControlEmbeddableElement

		#endregion // GetControlEditor

		#region RemoveAssociatedEditors

		internal static void RemoveAssociatedEditors( Control control, Dictionary<EmbeddableEditorBase, Control> table )
		{
			IProvidesEmbeddableEditor providesEditor = control as IProvidesEmbeddableEditor;

			// if the control is null or it is not implemented on the control then return
			if ( null == control || null == providesEditor )
				return;

			// Keys are collected first because a dictionary can't be changed while it is being
			// enumerated.
			List<EmbeddableEditorBase> removeKeys = new List<EmbeddableEditorBase>( );

			// iterate over the editors in the table
			foreach ( KeyValuePair<EmbeddableEditorBase, Control> kvp in table )
			{
				if ( kvp.Value == control )
					removeKeys.Add( kvp.Key );
			}

			// remove the keys.
			foreach ( EmbeddableEditorBase editor in removeKeys )
			{
				if ( table.ContainsKey( editor ) )
					table.Remove( editor );
			}
			
		}

		#endregion // RemoveAssociatedEditors
	}
}
