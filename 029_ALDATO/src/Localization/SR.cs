/*
 * Reads localized strings from the ALDATO.Properties.Resources table through one SR instance,
 * which is created on first use and shared by every static call. Lookups pass a null culture, so
 * they follow the current UI culture. The attribute classes use their constructor text as the
 * resource key: categories get a CAT_ prefix, descriptions use the text itself, and unit
 * descriptions add a line listing the converter's input unit names.
 */
using System;
using System.ComponentModel;
using System.Globalization;
using System.Reflection;
using System.Resources;
using System.Threading;
using ALDATO.Design;

namespace ALDATO.Localization
{
	/// <summary>
	/// リソース文字列の列挙子
	/// </summary>
	internal sealed class SR
	{
		private readonly ResourceManager _resources;
		private static SR _loader = null;
		private static object s_InternalSyncObject;

		internal SR()
		{
			// Strings are looked up in the ALDATO.Properties.Resources table of the assembly
			// containing SR.
			_resources = new global::System.Resources.ResourceManager("ALDATO.Properties.Resources", this.GetType().Assembly);
		}

		/// <summary>
		/// Double-checked creation. The outer test skips the lock once the loader exists. The inner
		/// test stops a thread that passed the outer test while another was inside the lock from
		/// building a second SR.
		/// </summary>
		private static SR GetLoader()
		{
			if (_loader == null)
			{
				lock (InternalSyncObject)
				{
					if (_loader == null)
						_loader = new SR();
				}
			}
			return _loader;
		}

		/// <summary>
		/// CompareExchange stores the new object only while the field is still null, so threads
		/// racing on first use all lock on the same object.
		/// </summary>
		private static object InternalSyncObject
		{
			get
			{
				if (s_InternalSyncObject == null)
				{
					object obj = new object();
					object obj1 = Interlocked.CompareExchange<object>(ref s_InternalSyncObject, obj, null);
				}
				return s_InternalSyncObject;
			}
		}

		private static CultureInfo Culture
		{
			get { return null; }
		}

		public static object GetObject(string name)
		{
			return GetLoader()._resources.GetObject(name, Culture);
		}

		public static string GetString(string name)
		{
			return GetLoader()._resources.GetString(name, Culture);
		}

		/// <summary>
		/// Throws when the key is missing. String arguments longer than 1024 characters are cut to
		/// 1021 plus "...", so a 2000-character string becomes 1024 characters, and the cut is
		/// written back into the caller's array. With no arguments the text is returned without
		/// Format, so braces in it stay literal.
		/// </summary>
		public static string GetString(string name, params object[] args)
		{
			var msg = GetLoader()._resources.GetString(name, Culture);
			if (msg == null) throw new InvalidOperationException();
			if (args != null && args.Length > 0)
			{
				for (var i = 0; i < args.Length; i++)
				{
					var s = args[i] as string;
					if (s != null && s.Length > 1024)
						args[i] = s.Substring(0, 1021) + "...";
				}
				return string.Format(CultureInfo.CurrentUICulture, msg, args);
			}
			else
				return msg;
		}
	}

	/// <summary>
	/// MIL.TURN用のカテゴリ属性
	/// </summary>
	[AttributeUsage(AttributeTargets.Class | AttributeTargets.Method | AttributeTargets.Property | AttributeTargets.Event)]
	internal sealed class SRCategoryAttribute : CategoryAttribute
	{
		public SRCategoryAttribute(string displayName) : base(displayName)
		{
		}

		/// <summary>
		/// A category named "X" is looked up as "CAT_X". The base class keeps the original name
		/// when this returns null.
		/// </summary>
		protected override string GetLocalizedString(string value)
		{
			return SR.GetString("CAT_" + value);
		}
	}

	/// <summary>
	/// 説明文
	/// </summary>
	[AttributeUsage(AttributeTargets.All)]
	internal class SRDescriptionAttribute : DescriptionAttribute
	{
		private bool replaced;

		public SRDescriptionAttribute(string description) : base(description)
		{
		}

		public override string Description
		{
			get
			{
				// The flag makes the lookup run once, on first read. The constructor text is used
				// as the key, and later reads return the stored resource text.
				if (!replaced)
				{
					replaced = true;
					base.DescriptionValue =
						SR.GetString(base.Description);
				}
				return base.Description;
			}
		}
	}

	/// <summary>
	/// 単位換算の説明
	/// </summary>
	[AttributeUsage(AttributeTargets.Property)]
	internal class SRUnitDescriptionAttribute : SRDescriptionAttribute
	{
		private UnitConverter converter;

		public SRUnitDescriptionAttribute(Type converter)
			: this(converter, string.Empty)
		{
		}

		public SRUnitDescriptionAttribute(Type converter, string description)
			: base(description)
		{
			this.converter = Activator.CreateInstance(converter) as UnitConverter;
			if (this.converter == null)
				throw new ArgumentException("単位計算クラスのインスタンス化に失敗しました", "converter");
		}

		public override string Description
		{
			get
			{
				// Appends a line from STR_EditableUnits that lists the unit names, joined by the
				// UI culture's list separator and a space. With a separator of ",", names a and b
				// give "a, b".
				return base.Description + Environment.NewLine +
					string.Format(SR.GetString("STR_EditableUnits"), string.Join(CultureInfo.CurrentUICulture.TextInfo.ListSeparator + " ", converter.inputUnitNames));
			}
		}
	}
}
