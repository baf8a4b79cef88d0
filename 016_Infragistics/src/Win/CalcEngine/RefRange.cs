using System;
using System.Collections;
using Infragistics.Shared;

namespace Infragistics.Win.CalcEngine
{
	#region RefRange

	/// <summary>Represents an enumerable "range" or set or references specified as <&lt;from_ref>&gt;:<<to_ref>>.</summary>
	/// <remarks>Ranges are a special type of enumerable reference that merely specifies in it's
	/// name a range of other references.  Theoretically, it would be possible for the CalcManagers
	/// to just interpret references like "rowA:rowD" and "cellA:cellB" properly, but we have
	/// chosen to break it into an anonymous range object in the final engine.  While we could
	/// have had a more sophisticated engine just deal with a single object for both addressing,
	/// existing concepts in the spread sheet and inherited from the LOTUS standards,
	/// the range syntax and separate range object have been kept.</remarks>
	public class RefRange : RefBase, IUltraCalcReferenceCollection
	{
		#region Private Variables

		/// <summary>Start reference object.</summary>
		protected RefBase from;
		/// <summary>End reference object.</summary>
		protected RefBase to;
		/// <summary>Normalized start reference object.</summary>
		protected RefBase normalizedFrom;
		/// <summary>Normalized end reference object.</summary>
		protected RefBase normalizedTo;

		#endregion // Private Variables

		#region Constructors


		/// <summary>Constructor method of the RefRange class</summary>
		/// <param name="from">Start reference object.</param>
		/// <param name="to">End reference object.</param>
		public RefRange(RefBase from, RefBase to) 
		{
			// null references cannot be ranged!
			if ( from == null ) 
			{
				// Both ends are checked before Validate, which reads their parsed references and
				// would otherwise fail on null.
				throw new UltraCalcException(SR.GetString("Error_RangeFromNull"));
			}
			if ( to == null ) 
			{
				// The to end must be non-null for the same reason.
				throw new UltraCalcException(SR.GetString("Error_RangeToNull"));
			}

			// The original ends are kept as given; the ordered pair is computed lazily in the
			// normalized fields.
			this.from = from;
			// Validate below reads these fields, so it must run after both are assigned.
			this.to = to;

			// validator method
			this.Validate();
		}

		#endregion // Constructors

		#region Private/Internal

		/// <summary>
		/// Normalizes at most once. Any exception is swallowed and isNormalized stays false, so
		/// each later call tries again and the normalized ends stay null.
		/// </summary>
		private void VerifyNormalized() 
		{
			// A failed attempt is not remembered, so every caller pays for the retry.
			if ( !isNormalized ) 
			{
				// get the parsed reference
				RefParser fromRP = this.from.ParsedReference;
				// Read before the try, so a failure to parse an end is not swallowed here.
				RefParser toRP   = this.to.ParsedReference;

				// Exceptions are suppressed deliberately; Contains then reports false and
				// enumeration starts from null.
				try 
				{
					// do the normalization
					this.Normalize(fromRP, toRP);
				} catch {}
			}
		}

		/// <summary>
		/// Set true only at the end of a successful Normalize.
		/// </summary>
		private bool isNormalized = false;

		/// <summary>
		///  Gets the FromBase reference of the range.
		/// </summary>
		public RefBase FromBase { get { return this.from; } }

		/// <summary>
		///  Gets the normalized FromBase reference of the range.
		/// </summary>
		public RefBase NormalizedFromBase 
		{ 
			// Can be null if normalization failed.
			get 
			{ 
				// Triggers normalization on first access.
				this.VerifyNormalized();
				// May be the original to end when normalization reversed the order.
				return this.normalizedFrom;
			}
		}

		/// <summary>
		///  Gets the FromRef reference of the range.
		/// </summary>
		public IUltraCalcReference FromRef	    { get { return this.from; } }

		/// <summary>
		///  Gets the normalized FromRef reference of the range.
		/// </summary>
		public IUltraCalcReference NormalizedFromRef	
		{ 
			// Same value as NormalizedFromBase, typed as the interface.
			get 
			{ 
				// Normalizes lazily, exactly as NormalizedFromBase does.
				this.VerifyNormalized();
				// Null when normalization threw.
				return this.normalizedFrom;
			}
		}

		/// <summary>
		///  Gets the ToBase reference of the range.
		/// </summary>
		public RefBase ToBase	   { get { return this.to; } }
		
		/// <summary>
		///  Gets the normalized ToBase reference of the range.
		/// </summary>
		public RefBase NormalizedToBase	   
		{ 
			// Can be null if normalization failed.
			get 
			{ 
				// Normalizes on first access.
				this.VerifyNormalized();
				// May be the original from end when the order was reversed.
				return this.normalizedTo;
			}
		}

		/// <summary>
		///  Gets the ToRef reference of the range.
		/// </summary>
		public IUltraCalcReference ToRef	  { get { return this.to; } }

		/// <summary>
		///  Gets the normalized ToRef reference of the range.
		/// </summary>
		public IUltraCalcReference NormalizedToRef	  
		{ 
			// Same value as NormalizedToBase, typed as the interface.
			get 
			{ 
				// Normalizes on first access.
				this.VerifyNormalized();
				// Null when normalization threw.
				return this.normalizedTo;
			}
		}
		
		#endregion // Private/Internal

		#region Utility Methods

		/// <summary>Validate the sanity of the range.</summary>
		/// <remarks>This method implements the tests to check if a range
		/// has valid references.  Checks are made for scope count and for whether
		/// the refs have the same root object.  For instance, both are Grid1.</remarks>
		protected virtual void Validate() 
		{
			// extract the references
			RefParser fromRP = from.ParsedReference; 
			// Both ends must already have parsed references; the constructor guarantees they are
			// non-null.
			RefParser toRP   = to.ParsedReference;


			// ok.. if either RP has a RefScope of "All", everything afterwards
			// must be ignored, the ranges are till the end of the collections.
			bool all = fromRP.HasScopeAll | toRP.HasScopeAll;


			// check the # of tuples
			if ( fromRP.TupleCount != toRP.TupleCount ) 
			{
				// Ends of different depth, such as Rows.[1] against Rows.[1].Cols.[2], can never
				// form a range.
				throw new UltraCalcException(
					SR.GetString("Error_RangeValidateCount", fromRP.TupleCount, toRP.TupleCount));
			}


			// loop through the "numeric" tuples and validate that they are the same base type
			int index = 0;
			// Relies on the equal tuple count checked above, so toRP[index] stays within bounds.
			foreach ( RefTuple t in fromRP ) 
			{
				// extract the relevant tuple to compare against
				RefTuple t2 = toRP[index];

				// The last pair only needs the same name, so [1]:[5] passes while Col:Row fails.
				if ( t.Last ) 
				{
					// there may be instances where the scope suddenly changes but the
					// objects are still comparable ( e.g. 3:[2] vs. [1]:3 ),
					// the logic we use here gives us the best shot to
					// get the majority of the cases right
					// first check if the last identifiers are the same
					if ( !t.IsSameIdentifier(t2) ) 
					{
						throw new UltraCalcException(SR.GetString("Error_RangeLast",
							t.ToString(), t2.ToString()));
					}
					
					// The All scope is omniscient
					return;
				} 
				else if ( toRP[index + 1].Last | all ) 
				{
					// there may be instances where the scope suddenly changes but the
					// objects are still comparable ( e.g. 3:[2] vs. [1]:3 ),
					// the logic we use here gives us the best shot to
					// get the majority of the cases right
					// first check if the identifiers are the same
					if ( !t.IsSameIdentifier(t2) ) 
					{
						// The message reports the two tuples whose names differ.
						throw new UltraCalcException(SR.GetString("Error_RangeTuple",
							t.ToString(), t2.ToString()));
					}
				} 
				else 
				{
					// check if they are identical to make sure that the
					// ranges are of the same type
					if ( !t.IsSameTuple(t2) )
					{
						// Earlier tuples must match exactly in name and scope, so both ends share
						// one parent path.
						throw new UltraCalcException(SR.GetString("Error_RangeTuple",
							t.ToString(), t2.ToString()));
					}
				}

				// Keeps the toRP index in step with the foreach over fromRP.
				index++;
			}
		}

		/// <summary>Normalizes a range reference.</summary>
		/// <param name="fromRP"></param>
		/// <param name="toRP"></param>
		/// <remarks>Wraps the normalization operation and sets 
		/// the normalized properties as well as the membership validat method.</remarks>
		private void Normalize( RefParser fromRP, RefParser toRP ) 
		{
			// first get the normalized references
			RefParser targetFromRP = null;
			// Each end is normalized on its own clone, so neither original parsed reference
			// changes.
			RefRange.NormalizeOne(fromRP, out targetFromRP);
			RefParser targetToRP = null;
			// Can throw for scope combinations NormalizeOne does not handle; VerifyNormalized
			// swallows that.
			RefRange.NormalizeOne(toRP, out targetToRP);


			// build the references
			IUltraCalcReference fr;
			// Rebuilds each end from its normalized string relative to this range. Because
			// BaseParent is from, a relative string resolves through the from end.
			fr = this.CreateReference(targetFromRP.ToString());

			// An end that did not build to a RefBase aborts normalization; VerifyNormalized
			// swallows this exception.
			if ( !( fr is RefBase ) ) 
				throw new UltraCalcException(SR.GetString("Error_RangeFromRefBase", fr.ToString()));


			IUltraCalcReference tr;
			// Built the same way as the from end.
			tr = this.CreateReference(targetToRP.ToString());

			// The same error key is used for the to end.
			if ( !( tr is RefBase ) ) 
				throw new UltraCalcException(SR.GetString("Error_RangeFromRefBase", tr.ToString()));


			/////////////////////////////////////////////////////////////////
			// this is really tricky...  there's a lot of junk we have to do
			// in order to determine the exact order that the references go
			// in.  basically, we need to check just after the next to last
			// tuple to see if it's less than or greater than that same tuple
			// in the last refernec
			if ( fromRP.HasScopeAll | toRP.HasScopeAll ) 
			{
				// Both ends are open-ended, so the order is kept as given.
				if ( fromRP.HasScopeAll && toRP.HasScopeAll ) 
				{
					// arbitrary selection: both cells are scoped
					this.normalizedFrom = (RefBase)fr;
					this.normalizedTo = (RefBase)tr;
				} 
				else if ( toRP.HasScopeAll )
				{
					// only to is scoped
					this.normalizedFrom = (RefBase)fr;
					// The from end is bounded and the to end is open, so the order is kept.
					this.normalizedTo = (RefBase)tr;
				} 
				else 
				{
					// only from is scoped
					this.normalizedFrom = (RefBase)tr;
					// Only the from end is open, so the ends are swapped; Contains treats an open
					// to end as having no upper bound.
					this.normalizedTo = (RefBase)fr;
				}
			} 
			else 
			{
				// A single tuple has no parent tuple to compare, so the order is kept.
				if ( fromRP.TupleCount <= 1 ) 
				{
					this.normalizedFrom = (RefBase)fr;
					this.normalizedTo = (RefBase)tr;
				} 
				else 
				{
					// check the next to last tuple to see if we need to reverse the order
					// of normalization
					int secondToLastIdx = fromRP.TupleCount - 1;

					// Without a relative index the varying part is the second-to-last tuple, index
					// 1 when there are three tuples; a relative index varies in the last tuple.
					if ( targetFromRP.LastTuple.Scope != RefTuple.RefScope.RelativeIndex )
						secondToLastIdx--;

					// Uses the normalized tuples, not the original ones. If the from index
					// is less than or equal to the to index, the order stays; otherwise it is
					// swapped, so [5]:[2] walks from 2 to 5.
					if ( targetFromRP[secondToLastIdx].IsNumericScopeLTE(targetToRP[secondToLastIdx]) ) 
					{
						this.normalizedFrom = (RefBase)fr;
						this.normalizedTo = (RefBase)tr;
					} 
					else 
					{
						this.normalizedFrom = (RefBase)tr;
						this.normalizedTo = (RefBase)fr;
					}
				}
			}

			// Set only after both normalized ends are assigned; if anything above throws, the flag
			// stays false.
			this.isNormalized = true;
		}

		/// <summary>Helper method for creating a normalized reference.</summary>
		/// <param name="inRP"></param>
		/// <param name="outRP"></param>
		private static void NormalizeOne( RefParser inRP, out RefParser outRP ) 
		{
			// create a clone of the in RP
			RefParser targetRP = new RefParser(inRP);

			// Paths that are too short or scoped All are returned as an unchanged copy.
			if ( (inRP.TupleCount <= 1) || targetRP.HasScopeAll ) 
			{
				outRP = targetRP;
				return;
			}

			// pick the scope items
			RefTuple sndLast = targetRP[targetRP.TupleCount - 2];
			RefTuple.RefScope sndLastScope = sndLast.Scope;
			// These tuples belong to the clone, so editing them leaves inRP untouched.
			RefTuple last = targetRP.LastTuple;

			// depending on how the items are scoped, decided what the last one should look like to
			// remain normalized.
			switch ( sndLastScope ) 
			{
				// Name followed by an indexed name: the index moves up to the parent tuple.
				case RefTuple.RefScope.Any:

					// the next to last member of the identifier
					switch ( last.Scope ) 
					{
						case RefTuple.RefScope.Index:
							// For example X.Y[3] becomes X[3].Y, so the parent tuple carries the
							// index the range varies on.
							sndLast.Scope = RefTuple.RefScope.Index;
							sndLast.ScopeIndex = last.ScopeIndex;
							// The last tuple loses its index after the move.
							last.Scope = RefTuple.RefScope.Any;
							break;

						default:
							// Any other last scope leaves the path unchanged.
							break;
					}
					break;

				// An already indexed parent takes the last tuple's index in place of its own.
				case RefTuple.RefScope.Index:

					switch ( last.Scope ) 
					{
						case RefTuple.RefScope.Index:
							// The parent's own index is overwritten, for example X[1].Y[3] becomes
							// X[3].Y.
							sndLast.ScopeIndex = last.ScopeIndex;
							last.Scope = RefTuple.RefScope.Any;
							break;

						default:
							// Last scope is not Index: unchanged.
							break;
					}
					break;

				// Parents with other scopes, such as Identifier or RelativeIndex, cannot be
				// normalized and make the whole range normalization fail.
				default:
					// we can only do this type of normalization to creat an index
					// if the scope type is "Any" or "Index".  Otherwise, we need to
					// throw and exception.
					throw new UltraCalcException(
						SR.GetString("Error_RangeNormalizeScope",sndLast.ToString(), last.ToString()));
			}

			// Returns the edited clone.
			outRP = targetRP;
		}

		/// <summary>Checks if the specified parsed reference lies within the range.</summary>
		/// <param name="targetRP">The parsed reference of the target object.</param>
		/// <returns>True if the reference is contained by the range, false if not.</returns>
		public bool Contains( RefParser targetRP ) 
		{
			// Tries normalization first; if it failed, the range contains nothing.
			this.VerifyNormalized();

			// must be normalized!
			if ( !this.isNormalized )
				return false;


			// get the references for our scope
			RefParser fromRP = this.normalizedFrom.ParsedReference; 
			// Compares against the ordered ends, so bounds work whichever order the range was
			// written in.
			RefParser toRP   = this.normalizedTo.ParsedReference; 


			// if they have different # tuples, they are obviously different
			if ( fromRP.TupleCount != targetRP.TupleCount )
				return false;


			// loop through the members of the reference
			int index = 0;
			// With three tuples indexLast starts at 2.
			int indexLast = fromRP.TupleCount - 1;

			// Moves to the parent tuple unless the end has a relative index or there is only one
			// tuple, matching the index chosen in Normalize and MoveNext.
			if ( ( fromRP.LastTuple.Scope != RefTuple.RefScope.RelativeIndex ) && ( indexLast > 0 ) )
				indexLast--;

			// Every tuple up to the varying one must share its identifier with the target.
			foreach ( RefTuple t in fromRP )
			{
				// get the target item to compare
				RefTuple t2 = targetRP[index];

				// if the items aren't in scope, they are not within the range
				if ( !t.IsSameIdentifier(t2) )
					return false;


				// on the last element, the scope and index value become crucial
				if ( index == indexLast ) 
				{
					// if they are not the same identifier names, and since they are scope indeterminate
					// before the fact and can contain any value,  it's probably incorrect to consider them
					// as part of the all range  (?no clue, really, just wanting to look at the likely
					// real intent of the user
					if ( !t2.Last && !fromRP.LastTuple.IsSameIdentifier(targetRP.LastTuple) ) 
						return false;

					// Inclusive bounds: with from index 2 and to index 5, indices 2 through 5 are
					// inside. An All scope on the to end removes the upper bound.
					return t2.IsNumericScopeGTE(t) && (toRP.HasScopeAll ? true : t2.IsNumericScopeLTE(toRP[index]));
				}

				// increment the index
				index++;
			} 

			// this should only get processed if the reference number did not match?
			throw new UltraCalcException(SR.GetString("Error_RangeFromLast"));
		}

		#endregion // Utility Methods

		#region Properties
		
		/// <summary>Gets a value indicating if this object is a range.</summary>
		public override bool IsRange
		{
			// ResolveReference relies on this to resolve range ends separately.
			get{ return true; }
		}


		/// <summary>Gets the name of this element.</summary>
		public override string ElementName
		{
			get
			{
				// check the objects have been set
				string fromName = (this.from == null)?  "???" : this.from.ElementName;
				string toName   = (this.to == null)?    "???" : this.to.ElementName;

				// build it...
				return fromName + " : " + toName;
			}
		}

		
		/// <summary>Gets the parent of the range reference along the path to this reference.</summary>
		/// <remarks>Range references always reference from the "from" element, so the
		/// "from" is always ther real parent on the object.</remarks>
		public override RefBase BaseParent
		{
			// The from end acts as parent, so relative strings in CreateReference and Normalize
			// resolve through it.
			get { return this.from; }
		}

		#endregion // Properties

		#region Virtual implementation


		/// <summary>Indicates that this object is a reference to a data value.</summary>
		/// <remarks>Returns True.</remarks>
		public override bool IsDataReference
		{ 
			// A range always counts as data, so RefLoop never forces data items starting from it.
			get { return true; }
		}


		/// <summary>Creates an actual parsed reference based on the current object.</summary>
		/// <returns>A new parsed reference.</returns>
		protected override RefParser CreateParsedReference()
		{
			// Shares the from end's parsed object rather than copying it, so setting
			// ParsedReference on either end can be seen through the other.
			return this.from.ParsedReference;
		}


		#endregion // Virtual Implementation

		#region Abstract Implementation


		/// <summary>Search the range for a specified, not really implemented...</summary>
		public override IUltraCalcReference FindItem(string name) 
		{
			// A range cannot search by name and returns an error reference instead of throwing.
			return new UltraCalcReferenceError(null, 
				SR.GetString("Error_MethodNotSupported", 
					this.GetType().ToString(),
					"FindItem( " + name + " )"));
		}


		/// <summary>Find all of the specified objects in the range.</summary>
		/// <returns>An error reference object.</returns>
		/// <remarks>Range references are already enumerable references, so the 
		/// FindAll method is not valid and throws and exception.</remarks>
		public override IUltraCalcReference FindAll(string name) 
		{
			// A range is already enumerable, so an All search is refused.
			return new UltraCalcReferenceError(null, 
				SR.GetString("Error_MethodNotSupported", 
					this.GetType().ToString(),
					"FindAll( " + name + " )"));
		}


		/// <summary>Find a summary item, not applicable.</summary>
		/// <returns>An error reference object.</returns>
		/// <remarks>See <b>RefBase</b> for more information about this method.</remarks>
		public override IUltraCalcReference FindSummaryItem(string name) 
		{
			// Summary lookup is not available on a range.
			return new UltraCalcReferenceError(null, 
				SR.GetString("Error_MethodNotSupported", 
					this.GetType().ToString(),
					"FindSummaryItem( " + name + " )"));
		}


		/// <summary>Search the range for a specified, not really implemented...</summary>
		/// <returns>An error reference object.</returns>
		public override IUltraCalcReference FindItem(	string name, 
			string index ) 
		{
			// Identifier-scoped lookup is not available on a range.
			return new UltraCalcReferenceError(null, 
				SR.GetString("Error_MethodNotSupported", 
					this.GetType().ToString(),
					"FindItem( " + name + "," + index + " )"));
		}


		/// <summary>Search the range for a specified, not really implemented...</summary>
		/// <returns>An error reference object.</returns>
		/// <remarks>See <b>RefBase</b> for more information about this method.</remarks>
		public override IUltraCalcReference FindItem(	string name, 
			int index, 
			bool isRelative ) 
		{
			// The sign is added only for relative lookups, so the message shows +2 or -2; a
			// negative index already prints its own minus.
			string relativeIndicator = "";

			if ( isRelative ) 
			{
				if ( index < 0 ) 
				{
					relativeIndicator = "-";
				} 
				else 
				{
					relativeIndicator = "+";
				}
			}

			return new UltraCalcReferenceError(null, 
				SR.GetString("Error_MethodNotSupported", 
					this.GetType().ToString(),
					"FindItem( " + name + "," + relativeIndicator + index + " )"));
		}


		/// <summary>Enumerates the current reference within the specified scope.</summary>
		/// <returns>This range.</returns>
		public override IUltraCalcReferenceCollection ScopedReferences(RefParser scopeRP)
		{
			// The scope is ignored; enumerating the range gives every item in it.
			return this;
		}

		#endregion // Abstract Implementation

		#region Utility Properties

		/// <summary>See <see cref="RefBase.AbsoluteName"/> for more information about this member.</summary>
		public override string AbsoluteName
		{
			get
			{
				// Both absolute paths joined by " : ".
				return this.from.AbsoluteName + " : " + this.to.AbsoluteName;
			}
		}
		
		/// <summary>See <see cref="RefBase.NormalizedAbsoluteName"/> for more information about this member.</summary>
		public override string NormalizedAbsoluteName
		{
			get
			{
				// Equality and hashing use this, so two ranges match only when their ends match in
				// the same order, not after normalization.
				return this.from.NormalizedAbsoluteName + " : " + this.to.NormalizedAbsoluteName;
			}
		}


		#endregion Utility Properties

		#region Obsoleted: 

		/// <summary>Range references go from a base object to a base object plus some increment,
		/// so there is always a relative index</summary>
		public override bool HasRelativeIndex		{ get { return true; } }

		#endregion Obsoleted: 

		#region IUltraCalcReference Methods

		/// <summary>See <see cref="RefBase.MarkRelativeIndices"/> for more information about this member.</summary>
		public override void MarkRelativeIndices(	IUltraCalcReference inReference )
		{
			// Marks relative indices with true, unlike the false used by the base method.
			if ( inReference is RefBase ) 
				this.ParsedReference.MarkRelativeIndices(((RefBase)inReference).ParsedReference, true);
		}


		/// <summary>Resolves the reference to the actual item.</summary>
		public override IUltraCalcReference ResolveReference(	IUltraCalcReference inReference,
			ResolveReferenceType referenceType)
		{
			// Resolution goes through the from end, so the result is a single resolved reference
			// and not a range.
			return this.from.ResolveReference(inReference, referenceType);
		}


		/// <summary>Returns this reference if the reference enumerates other objects, or null if the reference does not.</summary>
		public override IUltraCalcReferenceCollection References
		{
			get
			{ 
				// The range is its own collection of sub-items.
				return this;
			}
		}


		/// <summary>Checks if the specified reference exists within this reference.</summary>
		/// <param name="inReference">Reference object.</param>
		/// <returns>True is the passed reference exists within this reference, False otherwise.</returns>
		public override bool ContainsReference(IUltraCalcReference inReference)
		{
			// arg?
			if ( !(inReference is RefBase) && !(inReference is UCReference) )
				return false;


			// get the parsed reference
			RefBase inRef = null;

			if ( inReference is UCReference ) 
			{
				// A UCReference counts only under the same root name.
				if ( RefParser.AreStringsEqual(this.FindRoot().ElementName, ((UCReference)inReference).RootName, true) ) 
				{
					IUltraCalcReference r = ((UCReference)inReference).Reference;

					if ( r is RefBase ) 
						inRef = (RefBase)r;
				}
			} 
			else 
			{
				// The constructor rules out nothing further, so any RefBase goes to the parser
				// test.
				inRef   = (RefBase)inReference;
			}

			// Also covers a UCReference with a different root, or one that wraps a non-RefBase.
			if ( inRef == null )
				return false;


			// walk backwards in the list looking for the object to exist.
			return this.Contains(inRef.ParsedReference);
		}


		/// <summary>Indicates if this object is enumerable.</summary>
		public override bool IsEnumerable 
		{
			get 
			{
				// A range can always be walked with GetEnumerator.
				return true;
			}
		}


		/// <summary>Returns a text representation of the object.</summary>
		public override string ToString() 
		{
			// Prints the type and then each end on its own line.
			return string.Format("{0}-\n  from = {1}\n  to ={2}", 
				GetType(), this.from, this.to);
		}

		#endregion // IUltraCalcReference Methods


		#region IUltraCalcReferenceCollection Members

		/// <summary>
		/// Returns an IEnumerator to the elements in the range
		/// </summary>
		public IEnumerator GetEnumerator()
		{
			// A new enumerator is made on every call, so separate walks do not share a position.
			return new RefRangeEnumerator(this);
		}

		/// <summary>
		/// Returns the number of elements in the range, counted by walking it.
		/// </summary>
		public int Count
		{
			get
			{
				int count = 0;
				IEnumerator enumerator = this.GetEnumerator();

				while ( enumerator.MoveNext() )
					count++;

				return count;
			}
		}

		#endregion

		#region Inner Classes

		/// <summary>Represents the ability to enumerate through a range reference.</summary>
		protected class RefRangeEnumerator : IEnumerator
		{
			// true references
			private RefBase current;
			private RefRange range;

			// initializer
			public RefRangeEnumerator( RefRange range )
			{
				this.range = range;
			}


			// get the current item
			public object Current
			{
				get 
				{ 
					// Reading Current before the first MoveNext, or after the walk ends, throws.
					if ( this.current == null )
						throw new UltraCalcException(SR.GetString("Error_NoCurrentRangeElement"));


					return this.current;
				}
			}


			// move next
			public bool MoveNext()
			{
				// initialize current to start
				if ( this.current == null ) 
				{
					// The first step starts at the ordered lower end; if normalization failed this
					// is null and the walk is empty.
					this.current = this.range.NormalizedFromBase;
					return (this.current != null);
				}


				// get a parse for the current object
				RefParser curRP = new RefParser(this.current.ParsedReference);

				// increment the last object in the chain
				int curIndex = curRP.TupleCount - 1;

				// Advances the same tuple that Contains treats as the varying one; the two choices
				// must stay in step.
				if ( curRP.LastTuple.Scope != RefTuple.RefScope.RelativeIndex && curIndex > 0 )
					curIndex--;

				// if it's inside of the set, we keep moving
				if ( curRP[curIndex].IncrementScope() && this.range.Contains(curRP) ) 
				{
					// create the next reference
					IUltraCalcReference rr;

					// The stepped path is rebuilt relative to the current element.
					rr = this.current.CreateReference(curRP.ToString());

					if ( rr is RefBase ) 
					{
						// Moves on only when a RefBase comes back; an error ends the walk.
						this.current = (RefBase)rr;
						return true;
					}
				}


				// if we got here, the increment was not possible
				this.current = null;
				return false;
			}


			// reset
			public void Reset()
			{
				// The next MoveNext restarts from the normalized from end.
				this.current = null;
			}
		}

		#endregion // Inner Classes
	}
	#endregion // RefRange
}
