#region Using directives

using System;
using System.ComponentModel.Design;
using System.ComponentModel.Design.Serialization;



using System.Windows.Forms;
using System.Security.Permissions;

using Infragistics.Shared;
using Infragistics.Win.Design;
using Infragistics.Shared.Serialization;

#endregion // Using directives

namespace Infragistics.Win.UltraWinMaskedEdit
{
	/// <summary>
	/// Represents an editable section of a formatted input string.
	/// </summary>
	public class SectionsCollection : SubObjectsCollectionBase
	{
		/// <summary>
		/// Supplies the editor and format information to every section; null until Initialize is
		/// called.
		/// </summary>
		private			MaskInfo			maskInfo;

		internal		SectionsCollection()
						{
						}

		internal		void				Initialize			(MaskInfo maskInfo)
						{
							this.maskInfo = maskInfo;
						}

		internal		EditorWithMask		MaskedEdit			{
																get
																{
																	return maskInfo == null ? null : maskInfo.MaskEditor;
																}
															}

		internal		MaskInfo			MaskInfo			{
																get
																{
																	return maskInfo;
																}
															}

		internal		SectionsCollection	InternalClone		(MaskInfo maskInfo)
						{
							// Each section is cloned against the new collection, so clones belong
							// to it and not to this one.
							SectionsCollection sections = new SectionsCollection();
							sections.Initialize(maskInfo);
							int count = this.Count;
							for(int i=0; i<count; i++)
							{
								SectionBase source = this[i];

								SectionBase section = source.InternalClone(sections); 
								sections.Add(section);
							}
							
							return sections;
						}

		/// <summary>
		/// Creates a new, uninitialized SectionsCollection based on current sections collection of this MaskedEdit control. 
		/// </summary>
		/// <returns>SectionsCollection that can be used to populate this SectionsCollection using its AddSection methods</returns>
		public			SectionsCollection	Clone				()
						{
							// Contents are copied by walking the display chars of both collections
							// side by side; only editable positions take a value, so literals keep
							// what the clone gave them.
							SectionsCollection clone = this.InternalClone(this.MaskInfo);

							DisplayCharBase sourcePos = clone.Count > 0 && clone[0].DisplayChars.Count > 0 ? clone[0].DisplayChars[0] : null;
							DisplayCharBase destPos	  = this.Count  > 0 && this[0].DisplayChars.Count > 0 ? this[0].DisplayChars[0] : null;
							// The walk stops when either chain ends, so collections of different
							// lengths copy only their common prefix.
							while(sourcePos != null && destPos != null)
							{
								if(sourcePos.IsEditable)
									sourcePos.Char = destPos.Char;
								
								sourcePos	= sourcePos.NextDisplayChar;
								destPos		= destPos.NextDisplayChar;
							}

							return clone;
						}

		internal		int					GetNumberSectionCount()
						{
							int count = 0;
							foreach(SectionBase section in this)
							{
								if(EditorWithMask.IsSectionNumeric(section))
									count++;
							}
							return count;
						}

		internal		bool				HasTimePortion		{
																get
																{
																	int count = this.Count;
																	for(int i=0; i<count; i++)
																	{
																		SectionBase section = this[i];
																		// Only hour, minute and second sections count; other
																		// date sections do not make a time portion.
																		if (section is HourSection || section is MinuteSection || section is SecondSection)
																			return true;
																	}
																	return false;
																}
															}

		internal		void				Add					(SectionBase section)
						{
							// Add registers the section with this collection and subscribes to its
							// changes; Clear unsubscribes, so sections must be removed through it.
							this.InternalAdd(section);
							section.InitSectionsCollection(this);
							section.SubObjectPropChanged += this.SubObjectPropChangeHandler;
						}

		
		/// <summary>
		/// Gets the section at the specified index of the collection.
		/// </summary>
		/// <param name="index">Zero-based index</param>
		public SectionBase	this[int index]
		{
			get { return (SectionBase)this.GetItem(index); }
		}

		/// <summary>
		/// Copies the elements of the <see cref="SubObjectsCollectionBase"/> to an array.
		/// </summary>
		/// <param name="array">An array to which you want to copy the items in the collection.</param>
		/// <param name="arrayIndex">The starting index where the items will be copied in the array.</param>
		public void CopyTo(SectionBase[] array, int arrayIndex)
		{
			base.CopyTo(array, arrayIndex);
		}

		/// <summary>
		/// Determines the initial capacity for the <see cref="SectionsCollection"/>.
		/// </summary>
		protected override int InitialCapacity
		{
			get { return 5;}
		}

		/// <summary>
		/// Raised when something within a subobject instance is modifed so that the owner
		/// can perform auditing if desired.
		/// </summary>
		/// <param name="info"></param>
		protected override void OnSubObjectPropChanged(PropChangeInfo info)
		{
			// forward the notification to our owner
			if (info.Source is SectionBase)
				this.NotifyPropChange(PropertyIds.Section, info);
		}


		/// <summary>
		/// IsReadOnly - Always 'true' since there is no support (yet) for use with other than Formatted EditMask.
		/// </summary>
		public override bool IsReadOnly
		{
			get { return true; }
		}

		private void		Clear				()
		{
			// Handlers are detached before the list is cleared, so removed sections no longer hold
			// a reference to this collection.
			int count = this.Count;
			for(int i=0; i<count; i++)
				this[i].SubObjectPropChanged -= this.SubObjectPropChangeHandler;

			this.InternalClear();
		}

		/// <summary>
		/// Called from Dispose to clean up internal elements.
		/// </summary>
		protected override void OnDispose()
		{
			// Clear runs before the base dispose so handlers are detached while the items are
			// still reachable.
			this.Clear();
			base.OnDispose();
		}
	}
}
