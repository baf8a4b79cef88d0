using System;
using System.Collections;
using System.ComponentModel;
using Infragistics.Shared;




namespace Infragistics.Win.CalcEngine
{
#region RefBase

	/// <summary>This is a common base class for reference implementations.</summary>
	/// <remarks>It implements default behaviors where possible and delegates to
	/// implementations of abstract methods to control or extend the default behavior.</remarks>
	public abstract class RefBase : IUltraCalcReference
	{
		// flag indicating that the reference needs to be recalculated but that
		// it was, for specific viewing reasons left in need of recalc
		private UltraCalcFormulaStates formulaStates;

		/// <summary>Initializes a new instance of the RefBase class.</summary>
		public RefBase()
		{
			// Starts with every formula state flag cleared, so RecalcDeferred and RecalcVisible
			// read false until a caller sets them.
			this.formulaStates = default(UltraCalcFormulaStates);
		}

		#region Abstract Members

		/// <summary>Gets the name used to identify this element.</summary>
		/// <remarks>This member just needs to return a string name, index, etc.
		/// used to identify this element.  It does not need to be any formal part
		/// of the reference string for this element.</remarks>
		public abstract string ElementName { get; }

		/// <summary>Gets the parent of this object before being fully resolved.</summary>
		/// <remarks>Before a reference has been resolved, the normal Parent property may
		/// not function properly because the object's reference is to the "BaseParent" 
		/// in the reference but not to the ultimate parent. The BaseParent property is
		/// also useful for implementing the generic FindRoot and FindParent methods.</remarks>
		public abstract RefBase BaseParent { get; }

		/// <summary>Searches for the named item in this reference's "children".</summary>
		/// <param name="name">The child item name to search for.</param>
		/// <returns>A reference to the sub-item if found or a UltraCalcReferenceError if item is not found.</returns>
		public abstract IUltraCalcReference FindItem(string name);

		/// <summary>Searches for all of the named item in this and all child references.</summary>
		/// <param name="name">The child item name to search for.</param>
		/// <returns>
		/// A reference to the sub-item if found or a UltraCalcReferenceError if item is not found.
		/// </returns>
		public abstract IUltraCalcReference FindAll(string name);

		/// <summary>Searches for a summary item in this and all child references.</summary>
		/// <param name="name">The child item name to search for.</param>
		/// <returns>A reference to the sub-item if found or a UltraCalcReferenceError if item is not found.</returns>
		public abstract IUltraCalcReference FindSummaryItem(string name);

		/// <summary>Searches for the named item in this and all child references.</summary>
		/// <param name="name">The child item name to search for.</param>
		/// <param name="index">The scope index specification.</param>
		/// <returns>A reference to the sub-item if found or a UltraCalcReferenceError if item is not found.</returns>
		public abstract IUltraCalcReference FindItem(string name, string index);

		/// <summary>Searches for the named item in this and all child references.</summary>
		/// <param name="name">The child item name to search for.</param>
		/// <param name="index">The scope index specification.</param>
		/// <param name="isRelative"></param>
		/// <returns>A reference to the sub-item if found or a UltraCalcReferenceError if item is not found.</returns>
		public abstract IUltraCalcReference FindItem(string name, int index, bool isRelative);

		#endregion // Abstract Members

		#region Virtual Members

		/// <summary>Gets the context of this reference.</summary>
		/// <remarks>The returned context object is the object from which the 
		/// current reference was derived. This object is manifested in different 
		/// ways for the different reference implementations.</remarks>
		public virtual object Context
		{
			get
			{
				// The base reference has no context object; references that come from one override
				// this.
				return null;
			}
		}


		/// <summary>
		/// Indicates if this object is anchored, i.e., it can be resolved from the top of its collection.
		/// </summary>
		/// <remarks>
		/// <para class="body">
		/// The <b>IsAnchored</b> property returns False if this Reference depends on its position within 
		/// a collection and its parents.
		/// This may happen when a relative reference index is used, e.g., "..[+1]". anchored reference cannot be 
		/// resolved as it depends on the context in which it is used. Only References that are explicitly 
		/// relative or that contain a relative index are unanchored.</para>
		/// <seealso cref="RefBase.RelativeReference"/>
		/// </remarks>
		public virtual bool IsAnchored
		{ 
			get
			{
				// Anchored by default. Only references with a relative part should return false,
				// because CreateReference and ResolveReference wrap every anchored result in a
				// RefUnAnchored.
				return true;
			}
		}

		/// <summary>Indicates if this object represents a range or group of cells.</summary>
		/// <remarks><b>IsRange</b> is True for objects that can specify a range, e.g., RefRange.</remarks>
		public virtual bool IsRange
		{ 
			get
			{
				// Only range references return true here. ResolveReference relies on this flag to
				// send ranges down the path that resolves each end separately.
				return false;
			}
		}

		/// <summary>
		/// Returns the underlying Reference. 
		/// </summary>
		/// <remarks>
		/// If the item is a UnAnchoredReference or an EnumerableReference, it returns the reference
		/// to which it points. Otherwise, it returns the current reference itself.</remarks>
		public virtual RefBase WrappedReference		{ 
			get
			{ 
				// A plain reference wraps nothing, so it returns itself.
				return this;
			}
		}

		/// <summary>Gets and sets the Relative parsed reference for this reference.</summary>
		/// <remarks>This is the string that was last used to create this reference.
		/// So for example, if this reference had been created with 
		/// IUltraCalcReference.CreateReference() or IUltraCalcReference.ResolveReference(),
		/// this property returns the refence as relative to the object on which the
		/// create method was called.  This is important because when a formula containing
		/// an UltraCalcReferenceError reference is applied to a new cell, the reference
		/// needs to get resolved relative to the cell where it now sits.</remarks>
		public virtual RefParser ParsedReference
		{
			get
			{
				// The parsed form is built lazily from AbsoluteName on first read and then cached.
				// Once a setter assigns a value, that value wins and the absolute name is not
				// parsed again.
				if ( this.rp == null )
				{
					this.rp = this.CreateParsedReference();
				}

				return this.rp;
			}
			// Assigning null clears the cache, so the next read rebuilds the parsed form through
			// CreateParsedReference.
			set	{ this.rp = value; }
		}

		private RefParser rp = null;

		/// <summary>Gets and sets the Relative parsed reference for this reference.</summary>
		/// <remarks>This is the string that was last used to create this reference.
		/// So for example, if this reference had been created with 
		/// IUltraCalcReference.CreateReference() or IUltraCalcReference.ResolveReference(),
		/// this property returns the refence as relative to the object on which the
		/// create method was called.  This is important because when a formula containing
		/// an UltraCalcReferenceError reference is applied to a new cell, the reference
		/// needs to get resolved relative to the cell where it now sits.</remarks>
		public virtual RefParser RelativeReference
		{ 
			get
			{
				// An anchored reference has no separate relative form, so reading it yields the
				// cached parsed reference.
				return this.ParsedReference;
			}
			set
			{
				// Anchored references reject the setter. Callers must assign RelativeReference
				// only on a wrapper such as RefUnAnchored, which is why CreateReference wraps
				// before it assigns.
				throw new UltraCalcException(SR.GetString("Error_AnchoredReference", 
					GetType().ToString() + " " + this.ElementName));
			}
		}

		/// <summary>Finds the root of the reference hierarchy.</summary>
		/// <returns></returns>
		/// <remarks>This is the default recursive implementation.   Some references
		/// override this to provide a faster way to fins the root.	For example, the
		/// root might be stored in a member variable that gets set correctly as
		/// the reference is created.</remarks>
		protected virtual RefBase FindRoot() 
		{ 
			// Recurses up BaseParent until some subclass stops it. An override at the top of the
			// hierarchy must end the recursion, or the climb runs past the root.
			return this.BaseParent.FindRoot();
		}

		/// <summary>Finds the parent of the reference along the path to this item.</summary>
		/// <returns></returns>
		/// <remarks>This is the default implementation.   Some references
		/// might override this to provide a way to find the "real" parent.</remarks>
		public virtual RefBase FindParent() 
		{
			// Before resolution the path parent is the BaseParent, which is why RefLoop uses this
			// method for ".." steps.
			return this.BaseParent;
		}

		/// <summary>Builds and creates a reference within the scope defined by the ScopeReference object.</summary>
		/// <param name="scopeRP">Parsed reference of this object's scope.</param>
		/// <returns>The UltraCalc reference for the specified scope.</returns>
		/// <remarks>This method is only supported by the references that defined scoped indirections, i.e., 
		/// not absolute ( defined by the "=" sign ). For these references this method returns a UltraCalc
		/// reference to the GridRoot instance that contains the current reference as a sub-element.
		/// This ScopeReference can be used as the base for creating a range or an enumerable reference, 
		/// in which case only the named sub-items ( specified by Identifier ) are actually returned.
		/// For example, given a reference tot he "Columns.Sales" column, the scoped reference 
		/// "Cells.[Qtr1]" will be created.</remarks>
		public virtual IUltraCalcReferenceCollection ScopedReferences(RefParser scopeRP)
		{
			// Base references cannot be enumerated, so this always throws. Only enumerable
			// subclasses such as RefRange override it.
			throw new UltraCalcException(
				SR.GetString("Error_ReferenceNotEumerable",
					GetType().ToString() + " " + this.ElementName));
		}

		#endregion // Virtual Members
		#region Utility Methods

		/// <summary>Recursive helper function for building references.</summary>
		/// <param name="buildRP">Reference string to be built.</param>
		/// <param name="forceDataRef">Flag indicating if rows should be forced in a scope operation.</param>
		/// <returns>A UltraCalc reference.</returns>
		/// <remarks>Instances of this class are part of the list of cell references being 
		/// calculated.  When adding references to this list, we need to know the full path 
		/// for the reference.  For example, for Rows[a].Cols[x] :
		/// 
		/// 	grid1.Rows.All - We need the All because this is a range of cells, we need to know all
		/// 					 rows that may possible resolve this formula.
		/// 	grid1.Rows.[a].Col.[x] - We need [a] because if a changes, we need this formula to 
		/// 						     change as well.
		/// 
		/// One option is to add the FULL reference for each range and one formula referenec.
		/// So you get:
		/// 
		/// 	grid1.Rows.All.[a].Cols.[x] and
		/// 	grid1.Rows.[a].Col.[x] 
		/// 
		/// That way all changes to grid1.Rows will cause a change recalc, and any changes to 
		/// grid1.Rows.[a] will cause a formula change recalc.
		/// 
		/// The next problem is that forumlas with "All" in them will never evaluate because 
		/// there isn't one single reference to grid1.All or grid1.Rows.All.	To solve this 
		/// problem and minimize the number of calculated references, if we need a range to
		///  evaluate * all * its sub items, then we and "all dummy" items to the calc list and
		///  all hold of the children to that dummy.	This allows us to reduce the total number
		///  of references, while also providig an immediate fix sharing of references between formulas.
		/// So instead of the two references above we get grid1.Rows.[TemporaryPlacholderAllDummy], 
		/// which is and immediate dependant of grid1.Rows for any change recalc requests  and also
		/// the dummy's child is grid1.Rows.[TemporaryPlacholderAllDummy].[a].Cols.[x].
		/// For each Cell that has a Row, the dummy's child and its childs ID is changed 
		/// and a reference is formed so formulaes that depends on grid1.Rows.[a].Cols.[x]
		/// will have one valid reference in the CalcLists.
		/// 
		/// So the list will look like this { TemporaryPlacholderAllDummy, ..}
		///										 	/				\
		///										[SomeRow].[SomeCol]
		///												/		
		///									Formula[free/unbound]
		/// 
		/// </remarks>
		protected virtual IUltraCalcReference BuildReference(RefParser buildRP, bool forceDataRef) 
		{
			// Walks the parsed tuples starting from this reference. Each tuple moves one step down
			// or up the hierarchy.
			IEnumerator tupleEnum = buildRP.GetEnumerator();

			// Starts from this reference rather than the root; callers pass FindRoot() first when
			// the path is fully qualified.
			return RefLoop(this, tupleEnum, forceDataRef);
		}

		/// <summary>Core function that processes the tuples and creates reference objects.</summary>
		/// <param name="start">The start of the reference object to build.</param>
		/// <param name="tupleEnum"></param>
		/// <param name="forceDataRef"></param>
		/// <returns></returns>
		protected IUltraCalcReference RefLoop(RefBase start, IEnumerator tupleEnum, bool forceDataRef)
		{
			// initialize
			RefTuple tuple = null;
			// With no tuples the loop never runs, so the start reference comes back unchanged.
			IUltraCalcReference curRef = start;

			// work through the tuples
			while ( tupleEnum.MoveNext() ) 
			{
				// cast the reference
				RefBase rb = curRef as RefBase;

				// get the current tuple
				tuple = (RefTuple)tupleEnum.Current;

				// switch them on the type of the current tuple
				switch ( tuple.Type ) 
				{
					// "Parent" ============================================================
					case RefTuple.RefType.Parent :

						// verify the scope specified
						if ( tuple.Scope != RefTuple.RefScope.Any ) 
						{
							// A parent step cannot carry a scope, so "..[1]" and similar forms
							// fail here instead of silently ignoring the index.
							return new UltraCalcReferenceError(null, 
								SR.GetString("Error_UnexpectedScope",
								GetType().ToString() + " " + this.ElementName, tuple.Scope));
						}

						// get the parent and move along
						curRef = rb.FindParent();
						// The tuple enumerator is not rewound, so a parent step costs nothing more
						// than one lookup.
						break;

					// "This" ==============================================================
					case RefTuple.RefType.ExplicitThis :
						// An explicit "this" tuple is never valid inside a built reference, even
						// though the parser can produce one.
						return new UltraCalcReferenceError(null, 
							SR.GetString("Error_ExplicitThis", 
							GetType().ToString() + " " + this.ElementName));

					// "Identifier" ========================================================
					case RefTuple.RefType.Identifier :

						// switch on the scope type
						switch ( tuple.Scope ) 
						{
							// "Any" ----------------------------------
							case RefTuple.RefScope.Any:
								// "Any" scope is a plain name lookup among the children of the
								// current reference.
								curRef = rb.FindItem(tuple.Name);
								break;

							// "All" ----------------------------------
							case RefTuple.RefScope.All:

								// The All scope is only valid as the last element specified
								if ( tuple.Last ) 
								{
									// Only the final tuple may take the All scope, because after
									// an "all" result there is no single element to continue the
									// walk from.
									curRef = rb.FindAll(tuple.Name);
								} 
								else 
								{
									// An All scope in the middle of a path, such as Rows.All.Cols,
									// is rejected here.
									return new UltraCalcReferenceError(null, 
										SR.GetString("Error_ScopeAllNotLast", 
										GetType().ToString() + " " + this.ElementName, tuple.Name));
								}
								// The result may itself be an error reference; the check after the
								// switch returns it.
								break;

							// "SummaryValue" -------------------------
							case RefTuple.RefScope.SummaryValue:
								// Summary scope asks the current element for its summary item, not
								// a data child.
								curRef = rb.FindSummaryItem(tuple.Name);
								break;

							// "Identifier" ---------------------------
							case RefTuple.RefScope.Identifier:
								// A named scope such as [a] passes the identifier text along as a
								// string.
								curRef = rb.FindItem(tuple.Name, tuple.ScopeID);
								break;

							// "Index" --------------------------------
							case RefTuple.RefScope.Index:
								// A numeric index is absolute within the collection, so isRelative
								// is false.
								curRef = rb.FindItem(tuple.Name, tuple.ScopeIndex, false);
								break;

							case RefTuple.RefScope.RelativeIndex:
								// A relative index such as [+1] or [-1] is resolved against the
								// current position, so isRelative is true.
								curRef = rb.FindItem(tuple.Name, tuple.ScopeIndex, true);
								break;

							default:
								// Any scope this switch does not handle produces an error instead
								// of being skipped, so new scope kinds cannot be dropped silently.
								return new UltraCalcReferenceError(null, 
									SR.GetString("Error_UnknownScope", 
									GetType().ToString() + " " + this.ElementName, tuple.Scope));
						}
						// Leaves the scope switch; the forced-data check and error check below
						// still run.
						break;

					// default behavior
					default:
						// An unknown tuple type ends the walk with an error.
						return new UltraCalcReferenceError(null, 
							SR.GetString("Error_UnknownRefType", 
							GetType().ToString() + " " + this.ElementName, tuple.Type));
				}


				// check to see if we need to force data references
				if ( forceDataRef && !curRef.IsDataReference ) 
				{
					// if so, check to see if it isn't itself an error
					if ( !(curRef is UltraCalcReferenceError) ) 
					{
						// if not, ask for a "DataRef" instead
						curRef = rb.FindItem(tuple.Name, 0, false);
					}
				}


				// bail on errors as early as possible
				if ( curRef is UltraCalcReferenceError ) 
				{
					// Returns the error at once, so later tuples never run against an error
					// reference.
					return curRef;
				}
			}

			// The final reference can be an error only if it was returned already; otherwise this
			// is the last element the walk found.
			return curRef;
		}

		#endregion Utility Methods


		#region Utility Properties

		/// <summary>Gets the absolute path name of the element.</summary>
		/// <remarks>This can be used as a reference string relative to the root of the element hierarchy.</remarks>
		public virtual string AbsoluteName
		{
			get
			{
				// Builds the path recursively, for example a parent named "grid1" and an element
				// named "Rows" give "grid1/Rows". It relies on the root overriding this to end the
				// recursion.
				return this.BaseParent.AbsoluteName + "/" + this.ElementName; 
			}
		}

		/// <summary>Gets the normalized absolute path name of the element.</summary>
		/// <remarks>This can be used as a reference string relative to the root of the element hierarchy.</remarks>
		public virtual string NormalizedAbsoluteName
		{
			get
			{
				// Derived from the parsed reference, not from AbsoluteName. Equals and GetHashCode
				// both depend on it, so the two must stay in step.
				return this.ParsedReference.ToString();
			}
		}

		#endregion Utility Properties

		#region Value Specific Members

		/// <summary>
		/// Gets or sets the value of this RefBase
		/// </summary>
		/// <remarks>
		/// Objects that represent values within the engine will override this property
		/// and use it to set, or get, the associated value.
		/// </remarks>
		public virtual UltraCalcValue Value
		{
			get
			{
				// A reference with no value reads as a #VALUE error instead of throwing, so
				// formula evaluation can go on.
				return new UltraCalcValue(new UltraCalcErrorValue(UltraCalcErrorCode.Value)); 
			}
			set
			{
				// Writing a value is refused unless a subclass overrides the setter.
				throw new UltraCalcException(
					SR.GetString("Error_ReadOnlyReference", GetType().ToString() + " " + this.ElementName));
			}
		}

		#endregion Value Specific Members

		#region Formula Specific Methods

		/// <summary>
		/// Gets the <see cref="IUltraCalcFormula"/> of the object.
		/// </summary>
		/// <remarks>
		/// <para class="body">
		/// For references that do not directly represent a formula this property will return null.
		/// </para>
		/// </remarks>
		public virtual IUltraCalcFormula Formula
		{
			// Most references carry no formula.
			get { return null; }
		}

		/// <summary>
		/// <b>RecalcDeferred</b> can optionally be set to defer recalcs on a specified object until after EndUpdate
		/// is called. 
		/// </summary>
		/// <remarks>
		/// RecalcDeferred can optionally be set to defer recalcs on a specified object until after EndUpdate 
		/// is called. When set to True, recalcs on the object with formulas are deferred until EndUpdate is called.
		/// </remarks>
		public virtual bool RecalcDeferred 
		{
			get
			{
				// Stored in the shared formula state alongside RecalcVisible.
				return this.formulaStates.RecalcDeferred;
			}
			set 
			{ 
				// Only the flag is stored here; anything that acts on the change must come from an
				// override.
				this.formulaStates.RecalcDeferred = value;
			}
		}

		/// <summary>
		/// <b>RecalcVisible</b> controls whether or not the recalc on the object is performed when the project is 
		/// in view mode. <see cref="RecalcDeferred"/>
		/// </summary>
		/// <remarks>
		/// <para class="body">
		/// Recalcs on the object will be marked as dirty at all times, but they will remain deferred until recalc is 
		/// performed. RecalcDeferred is still honored therefore even though an object may be visible, a recalc won't occur until the 
		/// RecalcDeferred will be switched to false.
		/// </para>
		/// </remarks>
		public virtual bool RecalcVisible 
		{
			// Kept in the same formula state as RecalcDeferred.
			get { return this.formulaStates.RecalcVisible; }
			set 
			{ 
				// Changing visibility does not clear RecalcDeferred; both flags are held
				// independently.
				this.formulaStates.RecalcVisible = value;
			}
		}

		#endregion // Formula Specific Methods

		#region Obsoleted:

		/// <summary>Gets a value indicating whether this reference has a relative index within its scope.</summary>
		/// <remarks>This is used to determine if a link must been added to the formula being evaluated.
		/// For instance, if this reference is "[-1]", then a link must be added from the parent reference
		/// to this reference so that if the parent reference is changed to point elsewhere, this reference
		/// will get re-bound to the new parent without requiring recalulation of the original formula.
		/// As the resolved reference changes, the link in the old parent needs to be removed.
		/// </remarks>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public virtual bool HasRelativeIndex { get { return false; } }

		/// <summary>Gets a value indicating whether this reference has an absolute index within its scope.</summary>
		/// <remarks>This is used to determine if a link must been added to the formula being evaluated.
		/// For instance, if this reference is "[1]" and the formula is at the root, then this
		/// reference refers to one particular element as specified by that index.  That element
		/// wouldn't get unlinked when it's removed.  Therefore, instead of linking this reference
		/// to its parent, it gets liked to the root to ensure proper dependency tracking.</remarks>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public virtual bool HasAbsoluteIndex { get { return false; } }

		/// <summary>Gets a value indicating if this reference has a scope of "All" or "!".</summary>
		/// <remarks>This is used to determine dependency tracking needs.  Because the reference is
		/// for all the objects in the scope or above it, currently a reference is created up to
		/// the highest part of the scope instead of just the specific references affected by the
		/// reference.</remarks>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public virtual bool HasScopeAll { get { return false; } }

		#endregion Obsoleted:

		#region IUltraCalcReference Methods

		/// <summary>
		/// Sets this reference's relative references appropriately for being 
		/// relative to the reference passed in
		/// </summary>
		/// <param name="inReference">
		/// The reference that is to be used a the parent for resolving this reference's relative references.
		/// </param>
		/// <remarks>
		/// <b>MarkRelativeIndices</b> derives the expandable index notatation for this reference 
		/// when relative to the specified reference.
		/// </remarks>
		public virtual void MarkRelativeIndices(IUltraCalcReference inReference)
		{
			// Only RefBase references carry a parsed form, so anything else is ignored. The false
			// flag separates this from the range version, which passes true.
			if ( inReference is RefBase ) 
				this.ParsedReference.MarkRelativeIndices(((RefBase)inReference).ParsedReference, false);
		}

		/// <summary>Creates a reference to an element in object model using reference string.</summary>
		/// <param name="inReference">The string representation of the reference.</param>
		/// <returns>Reference object based on the IUltraCalcReference interface.</returns>
		/// <remarks>This method creates a reference to an element in object model using a custom reference 
		/// string. UltraCalc reference strings are similar to HREF-safe reference strings in HTML, e.g., 
		/// "&G.&R", and are loosely based on the LOTUS 123 notation.
		/// <seealso cref="RefParser"/>
		/// </remarks>
		public virtual IUltraCalcReference CreateReference(string inReference)
		{
			// Every failure inside, including parse exceptions, comes back as an
			// UltraCalcReferenceError tied to the input string instead of being thrown.
			try 
			{
				// parse it
				RefParser rp = new RefParser(inReference);

				// An empty or unparsable string yields no tuples. It is rejected here so
				// BuildReference never returns the start reference for bad input.
				if ( rp.TupleCount == 0 )
				{
					throw new UltraCalcException(
						SR.GetString("Error_RefMalformed",
						GetType().ToString() + " " + this.ElementName, inReference));
				}

				// check for explicit full path reference
				if ( rp.IsFullyQualified || rp.IsRoot )
				{
					// An absolute path must be built from the root. If this reference is not the
					// root, the call is handed to the root, which does the work itself because it
					// finds r == this.
					IUltraCalcReference r = FindRoot();

					if ( r != this )
						return r.CreateReference(inReference);
				}

				//////////////////////////////////////////////////////////////////////////////
				// we have to build the references to be able to address the RefBase objects
				//////////////////////////////////////////////////////////////////////////////

				IUltraCalcReference ucr = this.BuildReference(rp, false);

				// The error is rebuilt with the original input string so the message names the
				// reference the user typed.
				if ( ucr is UltraCalcReferenceError )
				{
					return new UltraCalcReferenceError(inReference, ((UltraCalcReferenceError)ucr).Message);
				}

				if ( ucr == null )
				{
					// Error reference built from the input string alone, for the case where no
					// reference came back at all.
					return new UltraCalcReferenceError(inReference);
				}

				// The result is assumed to be a RefBase here; a reference of another kind would
				// make b null.
				RefBase b = ucr as RefBase;

				// Make the references relative to the calc manager.
				// 
				if ( b.IsAnchored )
					b = new RefUnAnchored( b );

				// Must follow the wrapping above. The unwrapped anchored reference throws on this
				// setter, while the wrapper keeps the string used to create it.
				b.RelativeReference = rp;
				// What comes back is normally the RefUnAnchored wrapper, not the element that was
				// found.
				return b;
			}
			catch ( Exception e )
			{
				// Converts any exception into an error reference, so callers only ever test the
				// result type.
				return new UltraCalcReferenceError(inReference, e.Message);
			}
		}

		/// <summary>
		/// Builds a range reference between this reference and the specified target references.
		/// </summary>
		/// <param name="fromReference">The reference string of the first element of the range.</param>
		/// <param name="toReference">The reference string of the last element of the range</param>
		/// <returns>A range reference object</returns>
		/// <remarks>
		/// <p class="body">
		/// See also <see cref="CreateReference"/>, which is equivalent to this method, but only applies 
		/// to one reference, rather than a range.
		/// </p>
		/// <seealso cref="RefRange"/>
		/// </remarks>
		public virtual IUltraCalcReference CreateRange(string fromReference, string toReference)
		{
			try
			{
				// The from end is created first; if it fails, the to string is never parsed.
				IUltraCalcReference fromRef = this.CreateReference(fromReference);

				if ( fromRef is UltraCalcReferenceError )
					return fromRef;

				// The CreateRange could be being called from an enumerable reference.  If so, we need to
				// create the range on the "real" reference that the enumerable reference use internally
				// for enumeration.
				if ( !( fromRef is RefBase ) )
					return fromRef.CreateRange( fromReference, toReference );

				// The to end is created only after the from end was known to be a RefBase.
				IUltraCalcReference toRef = this.CreateReference(toReference);

				if ( toRef is UltraCalcReferenceError )
					return toRef;

				// Both ends of a local range must be RefBase. A to end that comes from elsewhere
				// cannot be mixed with a local from end.
				if ( !( toRef is RefBase ) )
					return new UltraCalcReferenceError(toReference, SR.GetString("Error_ExternalRange"));

				// RefRange runs Validate, which can throw if the tuple counts or identifiers of
				// the ends differ; the catch below turns that into an error.
				return new RefRange((RefBase)fromRef, (RefBase)toRef);
			}
			catch( Exception e )
			{
				// The error is labelled "from:to" so the whole range text appears in the message.
				return new UltraCalcReferenceError(fromReference + ":" + toReference, e.Message);
			}
		}

		/// <summary>
		/// Resolves the specified reference relative to this reference.
		/// </summary>
		/// <param name="inReference"></param>
		/// <param name="referenceType"></param>
		/// <remarks>
		/// <p class="body">
		/// Resolving a reference means to take a reference passed as an arg of a formula function 
		/// and to resolve it in the guest formula.
		/// For example :
		///	North Cost@Cost - This is per region COGS calculation, but if you take a look at the 
		///	N Costs expression it belongs to different form, therefore you will need to resolve it in
		///	the guest formula.
		///	
		/// In other words, if you have a call to a function in class A in some class B, and you
		/// pass any references to the function in A, then A can "resolve" them on one level. 
		/// Otherwise, context scope would be weird.
		/// 
		/// Note that what is returned is not a string reference but a full blown
		/// UltraCalc reference instance.
		/// </p>
		/// <seealso cref="RefParser"/>
		/// </remarks>
		/// <example>
		/// <code>
		/// // this code assumes that the name's grid in question is "grid1" and
		/// // that both the reference is in this grid and the row in question
		/// // is also in the same grid.
		///	try 
		///	{
		///	   // create a relatve reference
		///		IUltraCalcReference r1, r2;
		///		r1 = grid1.CreateReference("Rows.[a].Cols.[l]");
		///
		///		// create an anchored reference
		///		r2 = grid1.CreateReference("Rows.[x]");
		///
		///		// store the resolved reference
		///		IUltraCalcReference resolvedRef = r2.ResolveReference(r1);
		///
		///		// get the referenced cell value
		///		UltraCalcValue v = resolveRef.Value;
		///	}
		///	catch ( UltraCalcReferenceException e )
		///	{
		///        // show the message
		///        MessageBox.Show(e.Message);
		///	}
		/// </code>
		/// </example>
		public virtual IUltraCalcReference ResolveReference(IUltraCalcReference inReference, ResolveReferenceType referenceType)
		{
			// Every branch below assigns r, including the catch, so the method always returns a
			// reference and never throws.
			IUltraCalcReference r;

			try 
			{
				if ( !( inReference is RefBase ) )
				{
					// A reference that is not a RefBase cannot be merged with a parsed path, so it
					// is returned unresolved.
					r = inReference;
				}
				else if ( ((RefBase)inReference).IsRange )
				{
					if ( inReference is RefRange )
					{
						RefRange rr = (RefRange)inReference;

						// resolve the ends
						IUltraCalcReference fromRef = this.ResolveReference(rr.FromRef, referenceType);
						// Both ends resolve against this reference with the same type, so a
						// relative range moves as one unit.
						IUltraCalcReference toRef   = this.ResolveReference(rr.ToRef  , referenceType);

						if ( !( fromRef is RefBase ) )
						{
							// A range needs RefBase ends; an end that resolved to anything else,
							// including an error, makes the whole range an error.
							r = new UltraCalcReferenceError(inReference.ToString(), 
								SR.GetString("Error_RangeFromRefBase", fromRef.ToString()));
						}
						else if ( !( toRef is RefBase ) )
						{
							r = new UltraCalcReferenceError(inReference.ToString(), 
								SR.GetString("Error_RangeFromRefBase", toRef.ToString()));
						}
						else
						{
							// The new range is checked again by Validate, so ends that resolved to
							// different shapes throw and end up in the catch.
							r = new RefRange((RefBase)fromRef, (RefBase)toRef);
						}
					}
					else
					{
						// A RefBase that reports IsRange but is not a RefRange has no known way to
						// resolve.
						r = new UltraCalcReferenceError(inReference.ToString(), 
							SR.GetString("Error_UnknownRange"));
					}
				}
				else
				{
					// Starts from an empty parser that Merge fills with the combined path.
					RefParser rp = new RefParser();

					// Merges the incoming parsed path onto this reference's path so relative parts
					// resolve from here. The flag value is passed as it stands.
					rp.Merge(this.ParsedReference, ((RefBase)inReference).ParsedReference, true);

					// Note that conceptually a formula as the parent is a boolean flag.  If
					// the reference is not being resolved for a formula, then the DataRef flag
					// will never be set.  However if it is being resolved for a formula, and this
					// formula has a DataRef flag, that flag will only be set when this object is the
					// actual parent of the reference.  It simply indicates that the reference should
					// always go to a data row...

					bool dataRef = this.IsDataReference && rp.HasSummaryScope;

					// FindRoot gets the RefBase object the correct root object...
					IUltraCalcReference root = null; 

					// An absolute merged path is built from the root; a relative one from this
					// reference.
					if ( rp.IsFullyQualified || rp.IsRoot )
						root = this.FindRoot().BuildReference( rp, dataRef );
					else
						root = this.BuildReference( rp, dataRef );
						

					if ( root is UltraCalcReferenceError )
					{
						// The failure message is kept while the error is renamed after the
						// incoming reference.
						r = new UltraCalcReferenceError(inReference.ToString(), ((UltraCalcReferenceError)root).Message);
					}
					else if ( root == null )
					{
						// Error reference named after the incoming reference, for when the build
						// produced nothing.
						r = new UltraCalcReferenceError(inReference.ToString());
					}
					else if ( !( root is RefBase ) )
					{
						// the root reference might not be RefBase - if we ended up with a value reference from 
						// a DataRowReference; it is kept as built.
						r = root;
					}
					else
					{
						RefBase rTemp = root as RefBase;

						// Make the references relative to the calc manager.
						// 
						if ( rTemp.IsAnchored )
							rTemp = new RefUnAnchored( rTemp );

						// Set only after wrapping, because an anchored RefBase throws from this
						// setter.
						rTemp.RelativeReference = rp;
						// The resolved reference keeps the merged path as its relative form.
						r = rTemp;
					}
				}
			}
			catch ( Exception e )
			{
				// Any exception, including from Merge or RefRange validation, becomes an error
				// reference named after the input.
				r = new UltraCalcReferenceError(inReference.ToString(), e.Message);
			}

			return r;
		}

		/// <summary>Gets the set of references that are sub-items of this reference.</summary>
		/// <remarks>This property may return null if the item has no references or if the item 
		/// is enough that is can't return references (e.g. a non-enumerable range)</remarks>
		public virtual IUltraCalcReferenceCollection References
		{
			get
			{
				// Plain references have no sub-items.
				return null;
			}
		}

		/// <summary>Checks if the specified reference exists within this references scope.</summary>
		/// <param name="inReference">Reference object.</param>
		/// <returns>True is the passed reference exists within this reference, False otherwise.</returns>
		/// <remarks>This method returns true if the reference specified is "contained" in this 
		/// reference, or if the two are the same.
		/// <para class="body">For example, if this reference is "~Rows.All.{Revenue}" and the reference
		/// specified is "~Rows.[a]", then <b>ContainsReference</b> returns True because the row [a] is 
		/// contained in the Rows.All collection.
		/// </para>
		/// </remarks>
		public virtual bool ContainsReference(IUltraCalcReference inReference)
		{
			// init
			RefParser rp = null;

			// get the reference's parsed reference - we don't want to alter the
			// class's member variable
			if ( inReference is RefBase ) 
			{
				// Reads the parsed reference without assigning it, so the input's cached parse is
				// not replaced.
				rp = ((RefBase)inReference).ParsedReference;
			} 
			else if ( inReference is UCReference ) 
			{
				// A UCReference counts only when its root name matches this reference's root,
				// compared with the third argument set to true.
				if ( RefParser.AreStringsEqual(this.FindRoot().ElementName, ((UCReference)inReference).RootName, true) ) 
				{
					IUltraCalcReference r = ((UCReference)inReference).Reference;

					if ( r is RefBase ) 
						rp = ((RefBase)r).ParsedReference;
					else if ( r is UCReference ) 
						rp = new RefParser(r.AbsoluteName);
				}
			} 
			else
				return false;



			// use the reference parser to resolve this
			if ( rp != null ) 
			{
				// The parser test treats equal references as contained, so a reference contains
				// itself.
				RefParser targetRP = this.ParsedReference;

				// Containment works on parsed paths, so two objects with the same path always
				// compare as contained.
				return targetRP.Contains(rp);
			}
			else 
			{
				// No comparable parsed path could be found, so the answer is false.
				return false;
			}
		}

		/// <summary>Checks if the specified reference is a subset of this references scope.</summary>
		/// <param name="inReference">Reference object.</param>
		/// <returns>True is the passed reference a subset of this reference, False otherwise.</returns>
		/// <remarks>This method returns true if the reference specified is a subset of this 
		/// reference, or if the two are the same.
		/// <para class="body">For example, if this reference is "Rows.[a]" and the reference
		/// specified is "Rows.All.{Revenue}", then <b>IsSubsetReference</b> returns True 
		/// because the reference is a subset of this one.
		/// </para>
		/// </remarks>
		public virtual bool IsSubsetReference(IUltraCalcReference inReference)
		{
			// init
			RefParser rp = null;

			// get the reference's parsed reference - we don't want to alter the
			// class's member variable
			if ( inReference is RefBase ) 
			{
				// Matches ContainsReference, but the parser test below reverses the relation.
				rp = ((RefBase)inReference).ParsedReference;
			} 
			else if ( inReference is UCReference ) 
			{
				// Accepts a UCReference only when its root name matches this reference's root, the
				// same way ContainsReference does.
				if ( RefParser.AreStringsEqual(this.FindRoot().ElementName, ((UCReference)inReference).RootName, true) ) 
				{
					IUltraCalcReference r = ((UCReference)inReference).Reference;

					if ( r is RefBase ) 
					{
						rp = ((RefBase)r).ParsedReference;
					} 
					else if ( r is UCReference ) 
					{
						// A nested UCReference goes through its absolute name, as in
						// ContainsReference.
						rp = new RefParser(r.AbsoluteName);
					}
				}
			} 
			else
			{
				// Inputs of any other kind are never treated as subsets.
				return false;
			}


			// use the reference parser to resolve this
			if ( rp != null ) 
			{
				RefParser targetRP = this.ParsedReference;

				// Asks the parser whether the given path is a subset of this reference's path.
				return targetRP.IsSubset(rp);
			}
			else 
			{
				return false;
			}
		}


		/// <summary>Indicates if this object is enumerable.</summary>
		/// <remarks><b>IsEnumerable</b> is True for objects that can be iterated
		/// over (foreach in C#) as a series of IUltraCalcReference objects, e.g., 
		/// RangeReference or UserNamedReference.</remarks>
		public virtual bool IsEnumerable
		{ 
			get
			{
				// Base references are not enumerable; ranges override this.
				return false;
			}
		}

		/// <summary>Returns the parent reference of this reference.</summary>
		/// <remarks><b>Parent</b> is the same as <b>FindParent</b> in most cases.</remarks>
		public virtual IUltraCalcReference Parent
		{ 
			get
			{ 
				// By default the same as FindParent, the unresolved base parent.
				return this.BaseParent; 
			}
		}

		/// <summary>Indicates that this object is a reference to a data value.</summary>
		/// <remarks><b>IsData</b> is True for objects that are data reference objects,
		/// e.g., RangeReference, UserNamedReference, DataRowReference or ValueReference. RangeReference objects are 
		/// data reference objects because they point to a collection of other references. For ValueReference objects
		/// a reference to "Cells.[Col20].[Value ]" would return this property as True. 
		/// A reference to the "Cells.[Col20]" portion of the reference points to a DataRowReference 
		/// object which also returns True.
		/// </remarks>
		public virtual bool IsDataReference
		{ 
			get
			{ 
				// Not a data reference by default. RefLoop and ResolveReference use this flag to
				// decide whether to force index-0 data items.
				return false;
			}
		}

		/// <summary>Gets a value indicating if this reference is a sibling of the specified reference.</summary>
		/// <remarks>For example, the reference [Col5] is a sibling of [Col10] while [Col5] is
		/// not a sibling of [Row5] or [Col10.Cost]</remarks>
		public virtual bool IsSiblingReference( IUltraCalcReference reference )
		{
			// No reference is treated as a sibling by default.
			return false;
		}

		/// <summary>Returns a value indicating if this object's underlying object has been disposed.</summary>
		public virtual bool IsDisposedReference	
		{
			// Base references have no underlying object, so they are never reported as disposed.
			get { return false; }
		}

		/// <summary>Returns a text representation of the object.</summary>
		public override string ToString()
		{
			// Type name plus absolute path, for example a type name followed by "-grid1/Rows".
			return this.GetType().ToString() + "-" + this.AbsoluteName;
		}

		/// <summary>Gets a collection of child references.</summary>
		/// <param name="referenceType">Specifies the type of child reference to get.</param>
		/// <returns>An array of child references or null of there is no such type of a child reference</returns>
		public virtual IUltraCalcReference[] GetChildReferences( ChildReferenceType referenceType )
		{
			// No child references by default, for every ChildReferenceType.
			return null;
		}

		#endregion // IUltraCalcReference Methods

		#region Private Methods
		
		/// <summary>
		/// Creates a <see cref="RefParser"/> object that is parsed from the absolute name of this object.
		/// </summary>
		/// <returns></returns>
		protected virtual RefParser CreateParsedReference()
		{
			// Parses the slash-separated absolute name. Any subclass whose AbsoluteName is not a
			// valid reference string must override this.
			return new RefParser(this.AbsoluteName);
		}

		#endregion // Private Methods

		#region Overriden object methods

		/// <summary>
		/// Overridden. Returns the hash code based on the normalized absolute name of the object.
		/// </summary>
		/// <returns></returns>
		/// <seealso cref="NormalizedAbsoluteName"/>
		public override int GetHashCode()
		{
			// Hashes the same string that Equals compares, so equal references always hash alike.
			return this.NormalizedAbsoluteName.GetHashCode();
		}

		/// <summary>
		/// Overridden. Returns true if the specified object is an IUltraCalcReference and its
		/// normalized absolute name is the same as this object's normalized absolute name.
		/// </summary>
		/// <param name="obj"></param>
		/// <returns></returns>
		/// <seealso cref="NormalizedAbsoluteName"/>
		public override bool Equals(object obj)
		{
			// Any IUltraCalcReference can compare equal, including one of another class, when its
			// normalized path matches.
			IUltraCalcReference r = obj as IUltraCalcReference;

			// Null and non-reference objects are never equal. The comparison is the ordinal string
			// Equals, so case differences make references unequal.
			return r != null && r.NormalizedAbsoluteName.Equals(this.NormalizedAbsoluteName);
		}

		#endregion
	}

#endregion // RefBase
}
