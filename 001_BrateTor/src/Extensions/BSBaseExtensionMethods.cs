using System;
using System.Linq;
using BrateTor;
using BrateTor.SimNCApiBasics;
using BrateTor.SimNCMachineApi;

namespace BrateTor.Extensions
{
	public static class BSBaseExtensionMethods
	{
		/// <summary>
		/// Wirft eine Exception, wenn das Resultat (Fehlercode) einen Fehler signalisiert.
		/// </summary>
		public static void Throw( this EResult result ) {
			BSInfo.Throw( result );
		}
		/// <summary>
		/// Wirft eine Exception, außer bei Erfolg oder wenn das Resultat mit einem zu ignorierenden Wert übereinstimmt.
		/// </summary>
		public static BSInfo Throw( this EResult result, params EResult[] ignore ) {
			BSInfo info = result.GetBSInfo();
			// SucceededStrictly lets warnings throw too, unless they are listed. With an empty
			// ignore list only strict success passes.
			if ( info.SucceededStrictly || ignore.Contains( info.Result ) ) return info;
			throw new SimNCException( info );
		}

		/// <summary>
		/// Wirft eine Exception, wenn das Resultat keinen Erfolg meldet.
		/// </summary>
		public static BSInfo ThrowOnError( this EResult result ) {
			BSInfo info = result.GetBSInfo();
			if ( info.Succeeded ) return info;
			throw new SimNCException( info );
		}

		/// <summary>
		/// Wirft eine Exception, außer bei Erfolg oder wenn das Resultat keinen Fehler, sondern eine Warnung ist oder wenn das Resultat mit einem der zu ignorierenden Werten übereinstimmt.
		/// </summary>
		public static BSInfo ThrowOnError( this EResult result, params EResult[] ignore ) {
			BSInfo info = result.GetBSInfo();
			// Unlike Throw, Succeeded lets warnings pass even when they are not listed.
			if ( info.Succeeded || ignore.Contains( info.Result ) ) return info;
			throw new SimNCException( info );
		}

		public static BSInfo GetBSInfo( this EResult result ) {
			return new BSInfo( result );
		}

		/// <summary>
		/// Prüft, ob das Objekt gültig ist.
		/// </summary>
		/// <returns>true, wenn das Objekt nicht null ist und den Wert true in IsValid liefert.</returns>
		public static bool CheckValid( this BaseClass obj ) {
			// The null test comes first, so this can be called on a null reference and returns
			// false.
			return obj != null && obj.IsValid;
		}	}
}
