using System;
using Infragistics.Win;
using Infragistics.Shared;

using System.Drawing.Design;
using Infragistics.Win.CalcEngine;

namespace Infragistics.Win.CalcEngine
{
	/// <summary>
	/// Specifies how a reference name should be resolved.
	/// </summary>
	public enum ResolveReferenceType
	{
		/// <summary>
		/// Identifies the left hand side or LHS of the reference.
		/// </summary>
		LeftHandSide,

		/// <summary>
		/// Identifies the right hand side or RHS of the reference.
		/// </summary>
		RightHandSide
	}

	/// <summary>
	/// Specifies the type of child references to return.
	/// </summary>
	[Flags]
	public enum ChildReferenceType
	{
		/// <summary>
		/// Child references that have formulas.
		/// </summary>
		ReferencesWithFormulas = (1 << 0)
	}

	/// <summary>
	/// Defines the interface required to access an UltraCalc calculation reference object.
	/// </summary>
	public interface IUltraCalcReference
	{
		/// <summary>
		/// Gets or sets a value indicating whether to recalc when visible.
		/// </summary>
		bool RecalcVisible { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether to recalc when the value of the reference is accessed.
        /// </summary>
        bool RecalcDeferred { get; set; }

		/// <summary>
		/// Gets a value indicating whether the calculation reference has relative index.
		/// </summary>
		bool HasRelativeIndex{ get; }
	
		/// <summary>
		/// Gets a value indicating whether the calculation reference has absolute index.
		/// </summary>
		bool HasAbsoluteIndex{ get; }

		/// <summary>
		/// Gets a value indicating whether the calculation reference has scope all.
		/// </summary>
		bool HasScopeAll {get;}
	    
        /// <summary>
		/// Creates a new IUltraCalcReference object that encapsulates the values from all of the reference objects specified by this reference.
		/// </summary>
		/// <param name="fromReference">Exclusive starting reference string of the range.</param>
		/// <param name="toReference">Inclusive ending reference string of the range.</param>
		/// <returns></returns>
        IUltraCalcReference CreateRange( string fromReference, string toReference );
	
        /// <summary>
		/// Resolves the IUltraCalcReference object's reference name string into a correctly resolved row collection type.
		/// </summary>
		/// <param name="reference">The ScopeRows reference to resolve against</param>
		/// <param name="referenceType">Whether to resolve reference LHS or RHS</param>
		/// <returns></returns>
		IUltraCalcReference ResolveReference( 
			IUltraCalcReference reference,
			ResolveReferenceType referenceType
		);
	
        /// <summary>
		/// Marks calculation references that, in addition to the type of reference (relative or absolute)
		/// use indexing off of an associated reference.
		/// </summary>
		/// <param name="inReference"></param>
        void MarkRelativeIndices( IUltraCalcReference inReference );

		/// <summary>
		/// Gets a value indicating whether the IUltraCalcReference object represents a reference on a data source.
		/// </summary>
		bool IsDataReference { get; }

		/// <summary>
		/// Returns the parent <b>IUltraCalcReference</b> for this reference (when in an object hierarchy). Returns null if the reference has no parent or the parent is disposed.
		/// </summary>
		/// <returns></returns>
		IUltraCalcReference Parent { get; }

		/// <summary>
		/// Returns True if this UltraCalcReference object's parent is the same as the reference that's passed in.
		/// </summary>
		/// <param name="reference">The IUltraCalcReference to compare to</param>
		/// <returns></returns>
		bool IsSiblingReference( IUltraCalcReference reference );

		/// <summary>
		/// Gets a value indicating whether this IUltraCalcReference object has been disposed.
		/// </summary>
		bool IsDisposedReference { get; }

		/// <summary>
		/// Returns an array of child IUltraCalcReferences for the given parent, base on the childReferenceType.
		/// </summary>
		/// <param name="referenceType">A reference's type (or Flags,) to determine what kinds of child references to return.</param>
		/// <returns></returns>
		IUltraCalcReference[] GetChildReferences( Infragistics.Win.CalcEngine.ChildReferenceType referenceType );
	
        /// <summary>
		/// Gets the reference name of the IUltraCalcReference object, including the scopes of the reference.
		/// </summary>
		string AbsoluteName { get; }


		/// <summary>
		/// Gets the UIElement name of the IUltraCalcReference object, which uniquely identifies a calc reference.
		/// </summary>
		string ElementName { get; }

		/// <summary>
		/// Sets/gets the value of the calc reference.
		/// </summary>
		UltraCalcValue Value { get; set; }

		/// <summary>
		/// Gets the formula associated with the reference, if any, otherwise null.
		/// </summary>
		IUltraCalcFormula Formula { get; }

		/// <summary>
		/// Gets the context object associated with the reference.
		/// </summary>
		Object Context { get; }
			
		/// <summary>
		/// Creates a new IUltraCalcReference object configured as the specified reference string.
		/// </summary> 
		/// <param name="referenceString">The reference name.</param>
		IUltraCalcReference CreateReference( string referenceString );

        
        /// <summary>
		/// Returns the references associated with the control.
		/// </summary>
		IUltraCalcReferenceCollection References { get; }
		
		
		/// <summary>
		/// Determines whether the IUltraCalcReference object is an active or inactive row.
		/// </summary>
		/// <param name="inReference">True if an active or inactive row, false otherwise</param> 
		bool ContainsReference( IUltraCalcReference inReference );
		

		
		/// <summary>
		/// Determines whether this IUltraCalcReference object is a collection of one or more objects of the same type.
		/// <para>If <b>True</b>, this instance is the collection owner.</para>
		/// <para>If <b>False</b> this instance is an item in the collection owned by some other object.</para>
		/// </summary>
		bool IsEnumerable { get; }
		

		/// <summary>
		/// Determines whether the specified IUltraCalcReference object is a subset of the caller.
		/// </summary>
		/// <param name="inReference">True if the reference is a subset, false otherwise</param>
		bool IsSubsetReference( IUltraCalcReference inReference );
		
	
		/// <summary>
		/// Gets the normalized absolute name string, which is lowercase, with no active or inactive object formatters (the prefix and suffix that are normally
		/// part of the absolute path string.) Normalized names are always used to search the name tables.
        /// Excel allows the use of any of three case variants of the special words 'rows', 'columns', 'visiblerows', and 'all'. When searching calculation name 
        /// tables, these strings need to be converted to lowercase for tables searching comparison. However, UltraCalc also allows display names to 
        /// be arbitrary strings, so the display name string cannot simply automatically be converted to lowercase before comparison. In addition, one
        /// of the special words can be used as a display name, so a comparison against name tables containing the name (i.e. 'rows') must catch the special
        /// word here. This method provides the right behavior so that the Instance.normalizedAbsoluteName property works correctly.
		/// </summary>
		string NormalizedAbsoluteName{ get; }

	}
}
