using System;

namespace Infragistics.Win.CalcEngine
{
	#region RefUnAnchored

	/// <summary>
	/// Wraps an anchored reference so that it can carry the relative reference it was created from.
	/// </summary>
	/// <remarks>
	/// <p class="body">A reference created or resolved relative to another one is handed out in this
	/// wrapper: its <see cref="RelativeReference"/> holds the string it was created from, so that a
	/// formula moved elsewhere resolves it again relative to its new place. Everything else is the
	/// wrapped reference's.</p>
	/// </remarks>
	public class RefUnAnchored : RefBase
	{
		private RefBase reference;
		private RefParser relativeReference;

		/// <summary>
		/// Wraps the specified reference.
		/// </summary>
		/// <param name="reference">The anchored reference.</param>
		public RefUnAnchored( RefBase reference )
		{
			this.reference = reference;
		}

		#region Relative reference

		/// <summary>
		/// Returns false: the reference depends on where it is used.
		/// </summary>
		public override bool IsAnchored
		{
			get { return false; }
		}

		/// <summary>
		/// Gets or sets the parsed reference this reference was created from. Until it is set, the
		/// wrapped reference's parsed reference is returned.
		/// </summary>
		public override RefParser RelativeReference
		{
			get { return this.relativeReference != null ? this.relativeReference : this.reference.ParsedReference; }
			set { this.relativeReference = value; }
		}

		/// <summary>
		/// Returns the wrapped reference.
		/// </summary>
		public override RefBase WrappedReference
		{
			get { return this.reference; }
		}

		/// <summary>
		/// Returns true if the relative reference has a relative index.
		/// </summary>
		public override bool HasRelativeIndex
		{
			get { return this.RelativeReference.HasRelativeIndex; }
		}

		/// <summary>
		/// Returns true if the relative reference has an absolute index.
		/// </summary>
		public override bool HasAbsoluteIndex
		{
			get { return this.RelativeReference.HasAbsoluteIndex; }
		}

		/// <summary>
		/// Returns true if the relative reference has the All scope.
		/// </summary>
		public override bool HasScopeAll
		{
			get { return this.RelativeReference.HasScopeAll; }
		}

		#endregion // Relative reference

		#region Members of the wrapped reference

		/// <summary>Returns the wrapped reference's element name.</summary>
		public override string ElementName { get { return this.reference.ElementName; } }

		/// <summary>Returns the wrapped reference's base parent.</summary>
		public override RefBase BaseParent { get { return this.reference.BaseParent; } }

		/// <summary>Returns the wrapped reference's parent.</summary>
		public override RefBase FindParent() { return this.reference.FindParent(); }

		/// <summary>Searches the wrapped reference's children.</summary>
		public override IUltraCalcReference FindItem( string name ) { return this.reference.FindItem( name ); }

		/// <summary>Searches the wrapped reference's children.</summary>
		public override IUltraCalcReference FindAll( string name ) { return this.reference.FindAll( name ); }

		/// <summary>Searches the wrapped reference's summaries.</summary>
		public override IUltraCalcReference FindSummaryItem( string name ) { return this.reference.FindSummaryItem( name ); }

		/// <summary>Searches the wrapped reference's children.</summary>
		public override IUltraCalcReference FindItem( string name, string index ) { return this.reference.FindItem( name, index ); }

		/// <summary>Searches the wrapped reference's children.</summary>
		public override IUltraCalcReference FindItem( string name, int index, bool isRelative ) { return this.reference.FindItem( name, index, isRelative ); }

		/// <summary>Returns the wrapped reference's context.</summary>
		public override object Context { get { return this.reference.Context; } }

		/// <summary>Returns whether the wrapped reference is a range.</summary>
		public override bool IsRange { get { return this.reference.IsRange; } }

		/// <summary>Gets or sets the wrapped reference's parsed reference.</summary>
		public override RefParser ParsedReference
		{
			get { return this.reference.ParsedReference; }
			set { this.reference.ParsedReference = value; }
		}

		/// <summary>Returns the wrapped reference's scoped references.</summary>
		public override IUltraCalcReferenceCollection ScopedReferences( RefParser scopeRP ) { return this.reference.ScopedReferences( scopeRP ); }

		/// <summary>Returns the wrapped reference's absolute name.</summary>
		public override string AbsoluteName { get { return this.reference.AbsoluteName; } }

		/// <summary>Returns the wrapped reference's normalized absolute name.</summary>
		public override string NormalizedAbsoluteName { get { return this.reference.NormalizedAbsoluteName; } }

		/// <summary>Gets or sets the wrapped reference's value.</summary>
		public override UltraCalcValue Value
		{
			get { return this.reference.Value; }
			set { this.reference.Value = value; }
		}

		/// <summary>Returns the wrapped reference's formula.</summary>
		public override IUltraCalcFormula Formula { get { return this.reference.Formula; } }

		/// <summary>Gets or sets whether the wrapped reference's recalculation is deferred.</summary>
		public override bool RecalcDeferred
		{
			get { return this.reference.RecalcDeferred; }
			set { this.reference.RecalcDeferred = value; }
		}

		/// <summary>Gets or sets whether the wrapped reference is recalculated while visible.</summary>
		public override bool RecalcVisible
		{
			get { return this.reference.RecalcVisible; }
			set { this.reference.RecalcVisible = value; }
		}

		/// <summary>Creates a reference relative to the wrapped reference.</summary>
		public override IUltraCalcReference CreateReference( string inReference ) { return this.reference.CreateReference( inReference ); }

		/// <summary>Creates a range relative to the wrapped reference.</summary>
		public override IUltraCalcReference CreateRange( string fromReference, string toReference ) { return this.reference.CreateRange( fromReference, toReference ); }

		/// <summary>Resolves a reference relative to the wrapped reference.</summary>
		public override IUltraCalcReference ResolveReference( IUltraCalcReference inReference, ResolveReferenceType referenceType ) { return this.reference.ResolveReference( inReference, referenceType ); }

		/// <summary>Returns the wrapped reference's sub-items.</summary>
		public override IUltraCalcReferenceCollection References { get { return this.reference.References; } }

		/// <summary>Checks the reference against the wrapped reference's scope.</summary>
		public override bool ContainsReference( IUltraCalcReference inReference ) { return this.reference.ContainsReference( inReference ); }

		/// <summary>Checks the reference against the wrapped reference's scope.</summary>
		public override bool IsSubsetReference( IUltraCalcReference inReference ) { return this.reference.IsSubsetReference( inReference ); }

		/// <summary>Returns whether the wrapped reference is enumerable.</summary>
		public override bool IsEnumerable { get { return this.reference.IsEnumerable; } }

		/// <summary>Returns the wrapped reference's parent.</summary>
		public override IUltraCalcReference Parent { get { return this.reference.Parent; } }

		/// <summary>Returns whether the wrapped reference is a data reference.</summary>
		public override bool IsDataReference { get { return this.reference.IsDataReference; } }

		/// <summary>Returns whether the wrapped reference is a sibling of the specified one.</summary>
		public override bool IsSiblingReference( IUltraCalcReference reference ) { return this.reference.IsSiblingReference( reference ); }

		/// <summary>Returns whether the wrapped reference's object has been disposed.</summary>
		public override bool IsDisposedReference { get { return this.reference.IsDisposedReference; } }

		/// <summary>Returns the wrapped reference's child references.</summary>
		public override IUltraCalcReference[] GetChildReferences( ChildReferenceType referenceType ) { return this.reference.GetChildReferences( referenceType ); }

		/// <summary>Returns the wrapped reference's text.</summary>
		public override string ToString() { return this.reference.ToString(); }

		/// <summary>Returns the wrapped reference's hash code.</summary>
		public override int GetHashCode() { return this.reference.GetHashCode(); }

		/// <summary>Compares the wrapped reference, unwrapping <paramref name="obj"/> if it is wrapped too.</summary>
		public override bool Equals( object obj )
		{
			RefUnAnchored other = obj as RefUnAnchored;
			return this.reference.Equals( other != null ? other.reference : obj );
		}

		#endregion // Members of the wrapped reference
	}

	#endregion // RefUnAnchored
}
