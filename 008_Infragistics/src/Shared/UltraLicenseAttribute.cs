using System;

namespace Infragistics.Shared
{
	#region UltraLicenseAttribute Class

	/// <summary>
	/// Specifies the products a component is licensed with.
	/// </summary>
	[AttributeUsage(AttributeTargets.Class)]
	sealed class UltraLicenseAttribute : Infragistics.Shared.UltraLicenseBaseAttribute
	{
		#region Private Member Variables
		/// <summary>
		/// Built once, in the static constructor, and returned as the same array instance to every
		/// caller.
		/// </summary>
		private static readonly UltraProductInfoBase[] products;
		#endregion Member Variables


		#region Constructor

		static UltraLicenseAttribute()
		{
            // Figure out the version code of the license key serial numbers
            // from the current assembly version
            // 
            System.Version ver = new System.Version( "18.1.20181.177" );
            byte major = (byte)ver.Major;
            byte minor = (byte)ver.Minor;

            // With version 18.1: 18*2 + 1 - 23 + 14 = 28, so verCodeStr is "28" and verCodeWPStr
            // is "25".
            int verCode = major * ( 2 ) + minor - 23 + 14;
            // The "00" format pads the value to two digits, so a license string is always a
            // two-digit prefix followed by two digits.
            string verCodeStr = verCode.ToString( "00" );
            string verCodeWPStr = ( verCode - 3 ).ToString( "00" );

            // Each product appears once per registry key and once per code prefix. The pairs of
            // prefixes use verCodeWPStr and verCodeStr respectively.
            products = new UltraProductInfoBase[] {

			// License string: 52xx   -------- (Ultimate)
			new UltraProductInfo(
			"Infragistics Ultimate",					//Public
			@"Infragistics\ZenneNor\CLR2x",			//RegKey
			"52" + verCodeWPStr,						//License
			new Guid("B61E6CFB-CDE6-4E42-9164-0FBCBAA8A7A9"),	//Guid
			true,										//Ultimate
            ProductType.WinFormsComponent,
            major, minor
			),
			new UltraProductInfo(
			"Infragistics Ultimate",					//Public
			@"Infragistics\ZenneNor\CLR3x",			//RegKey
			"52" + verCodeWPStr,						//License
			new Guid("0D4F3CEC-1B84-4990-990B-8A4B8159A8B5"),	//Guid
			true,										//Ultimate
            ProductType.WinFormsComponent,
            major, minor
			),
			new UltraProductInfo(
			"Infragistics Ultimate",					//Public
			@"Infragistics\ZenneNor\CLR4x",			//RegKey
			"52" + verCodeWPStr,						//License
			new Guid("FF3F5058-C056-4108-A51A-C46E7473A380"),	//Guid
			true,										//Ultimate
            ProductType.WinFormsComponent,
            major, minor
			),
			new UltraProductInfo(
			"Infragistics Ultimate",					//Public
			@"Infragistics\ZenneNor\CLR2x",			//RegKey
			"91" + verCodeStr,							//License
			new Guid("B61E6CFB-CDE6-4E42-9164-0FBCBAA8A7A9"),	//Guid
			true,										//Ultimate
            ProductType.WinFormsComponent,
            major, minor
			),
			new UltraProductInfo(
			"Infragistics Ultimate",					//Public
			@"Infragistics\ZenneNor\CLR3x",			//RegKey
			"91" + verCodeStr,							//License
			new Guid("0D4F3CEC-1B84-4990-990B-8A4B8159A8B5"),	//Guid
			true,										//Ultimate
            ProductType.WinFormsComponent,
            major, minor
			),
			new UltraProductInfo(
			"Infragistics Ultimate",					//Public
			@"Infragistics\ZenneNor\CLR4x",			//RegKey
			"91" + verCodeStr,							//License
			new Guid("FF3F5058-C056-4108-A51A-C46E7473A380"),	//Guid
			true,										//Ultimate
            ProductType.WinFormsComponent,
            major, minor
			),


			// License string: 53xx   -------- (Professional)
			new UltraProductInfo(
			"Infragistics Professional",			//Public
			@"Infragistics\ZenneNor\Net\CLR2x",		//RegKey
			"53" + verCodeWPStr,						//License
			new Guid("FCF31B8B-A325-4C88-9D25-889697B7902C"),	//Guid
			true,										//Ultimate
            ProductType.WinFormsComponent,
            major, minor
			),
			new UltraProductInfo(
			"Infragistics Professional",			//Public
			@"Infragistics\ZenneNor\Net\CLR3x",		//RegKey
			"53" + verCodeWPStr,						//License
			new Guid("5DEBFEDC-01EA-40c5-8E82-1BC473248E95"),	//Guid
			true,										//Ultimate
            ProductType.WinFormsComponent,
            major, minor
			),
			new UltraProductInfo(
			"Infragistics Professional",			//Public
			@"Infragistics\ZenneNor\Net\CLR4x",		//RegKey
			"53" + verCodeWPStr,						//License
			new Guid("1A49E383-3A27-4f13-BCEB-7D07AA077E01"),	//Guid
			true,										//Ultimate
            ProductType.WinFormsComponent,
            major, minor
			),
			new UltraProductInfo(
			"Infragistics Professional",			//Public
			@"Infragistics\ZenneNor\Net\CLR2x",		//RegKey
			"92" + verCodeStr,							//License
			new Guid("FCF31B8B-A325-4C88-9D25-889697B7902C"),	//Guid
			true,										//Ultimate
            ProductType.WinFormsComponent,
            major, minor
			),
			new UltraProductInfo(
			"Infragistics Professional",			//Public
			@"Infragistics\ZenneNor\Net\CLR3x",		//RegKey
			"92" + verCodeStr,							//License
			new Guid("5DEBFEDC-01EA-40c5-8E82-1BC473248E95"),	//Guid
			true,										//Ultimate
            ProductType.WinFormsComponent,
            major, minor
			),
			new UltraProductInfo(
			"Infragistics Professional",			//Public
			@"Infragistics\ZenneNor\Net\CLR4x",		//RegKey
			"92" + verCodeStr,							//License
			new Guid("1A49E383-3A27-4f13-BCEB-7D07AA077E01"),	//Guid
			true,										//Ultimate
            ProductType.WinFormsComponent,
            major, minor
			),


			// License string: 54xx   -------- (Select)
			new UltraProductInfo(
			"ZenneNor Select",						//Public
			@"Infragistics\ZenneNor\Net\Full\CLR2x",	//RegKey
			"54" + verCodeWPStr,						//License
			new Guid("65FF9BF3-D092-44AE-8DF9-7538186926DD"),	//Guid
			true,										//Ultimate
            ProductType.WinFormsComponent,
            major, minor
			),
			new UltraProductInfo(
			"ZenneNor Select",						//Public
			@"Infragistics\ZenneNor\Net\Full\CLR3x",	//RegKey
			"54" + verCodeWPStr,						//License
			new Guid("99BEC9DA-FA15-4a26-8095-EC3CF1DEFA2A"),	//Guid
			true,										//Ultimate
            ProductType.WinFormsComponent,
            major, minor
			),
			new UltraProductInfo(
			"ZenneNor Select",						//Public
			@"Infragistics\ZenneNor\Net\Full\CLR4x",	//RegKey
			"54" + verCodeWPStr,						//License
			new Guid("0EAA6A3D-8E4F-40DA-9876-6BFAC3C9659D"),	//Guid
			true,										//Ultimate
            ProductType.WinFormsComponent,
            major, minor
			),
			new UltraProductInfo(
			"ZenneNor Select",						//Public
			@"Infragistics\ZenneNor\Net\Full\CLR2x",	//RegKey
			"93" + verCodeStr,							//License
			new Guid("65FF9BF3-D092-44AE-8DF9-7538186926DD"),	//Guid
			true,										//Ultimate
            ProductType.WinFormsComponent,
            major, minor
			),
			new UltraProductInfo(
			"ZenneNor Select",						//Public
			@"Infragistics\ZenneNor\Net\Full\CLR3x",	//RegKey
			"93" + verCodeStr,							//License
			new Guid("99BEC9DA-FA15-4a26-8095-EC3CF1DEFA2A"),	//Guid
			true,										//Ultimate
            ProductType.WinFormsComponent,
            major, minor
			),
			new UltraProductInfo(
			"ZenneNor Select",						//Public
			@"Infragistics\ZenneNor\Net\Full\CLR4x",	//RegKey
			"93" + verCodeStr,							//License
			new Guid("0EAA6A3D-8E4F-40DA-9876-6BFAC3C9659D"),	//Guid
			true,										//Ultimate
            ProductType.WinFormsComponent,
            major, minor
			),


			// License string: 28xx   -------- (Win Self)
			new UltraProductInfo(
			"Infragistics Windows Forms",				//Public
			@"Infragistics\ZenneNor\Net\Self\WinForms\CLR2x",		//RegKey
			"28" + verCodeWPStr,						//License
			new Guid("39AE5830-084D-4b09-9C1F-57D29568324A"),	//Guid
			true,										//Ultimate
            ProductType.WinFormsComponent,
            major, minor
			),
			new UltraProductInfo(
			"Infragistics Windows Forms",				//Public
			@"Infragistics\ZenneNor\Net\Self\WinForms\CLR3x",		//RegKey
			"28" + verCodeWPStr,						//License
			new Guid("58C891AB-DD19-447f-A216-ACCC66E89C5D"),	//Guid
			true,										//Ultimate
            ProductType.WinFormsComponent,
            major, minor
			),
			new UltraProductInfo(
			"Infragistics Windows Forms",				//Public
			@"Infragistics\ZenneNor\Net\Self\WinForms\CLR4x",		//RegKey
			"28" + verCodeWPStr,						//License
			new Guid("BDA9BEE1-767F-4AB3-8BA2-A33CC3164FE4"),	//Guid
			true,										//Ultimate
            ProductType.WinFormsComponent,
            major, minor
			),
			new UltraProductInfo(
			"Infragistics Windows Forms",				//Public
			@"Infragistics\ZenneNor\Net\Self\WinForms\CLR2x",		//RegKey
			"48" + verCodeStr,							//License
			new Guid("39AE5830-084D-4b09-9C1F-57D29568324A"),	//Guid
			true,										//Ultimate
            ProductType.WinFormsComponent,
            major, minor
			),
			new UltraProductInfo(
			"Infragistics Windows Forms",				//Public
			@"Infragistics\ZenneNor\Net\Self\WinForms\CLR3x",		//RegKey
			"48" + verCodeStr,							//License
			new Guid("58C891AB-DD19-447f-A216-ACCC66E89C5D"),	//Guid
			true,										//Ultimate
            ProductType.WinFormsComponent,
            major, minor
			),
			new UltraProductInfo(
			"Infragistics Windows Forms",				//Public
			@"Infragistics\ZenneNor\Net\Self\WinForms\CLR4x",		//RegKey
			"48" + verCodeStr,							//License
			new Guid("BDA9BEE1-767F-4AB3-8BA2-A33CC3164FE4"),	//Guid
			true,										//Ultimate
            ProductType.WinFormsComponent,
            major, minor
			),


			// License string: 57xx   -------- (WinClient)
			new UltraProductInfo(
			"ZenneNor Win Client",					//Public
			@"Infragistics\ZenneNor\Net\Full\WinForms\CLR2x",		//RegKey
			"57" + verCodeWPStr,						//License
			new Guid("EC1C0DCF-1A52-4AE9-9CDC-CB3A9501AFDD"),	//Guid
			true,										//Ultimate
            ProductType.WinFormsComponent,
            major, minor
			),
			new UltraProductInfo(
			"ZenneNor Win Client",					//Public
			@"Infragistics\ZenneNor\Net\Full\WinForms\CLR3x",		//RegKey
			"57" + verCodeWPStr,						//License
			new Guid("1F5E9CDC-67B7-456c-AF35-9D79D498BA0A"),	//Guid
			true,										//Ultimate
            ProductType.WinFormsComponent,
            major, minor
			),
			new UltraProductInfo(
			"ZenneNor Win Client",					//Public
			@"Infragistics\ZenneNor\Net\Full\WinForms\CLR4x",		//RegKey
			"57" + verCodeWPStr,						//License
			new Guid("54AF595E-C8B0-4a16-8CA0-B9E936A8231F"),	//Guid
			true,										//Ultimate
            ProductType.WinFormsComponent,
            major, minor
			),
			new UltraProductInfo(
			"ZenneNor Win Client",					//Public
			@"Infragistics\ZenneNor\Net\Full\WinForms\CLR2x",		//RegKey
			"95" + verCodeStr,							//License
			new Guid("EC1C0DCF-1A52-4AE9-9CDC-CB3A9501AFDD"),	//Guid
			true,										//Ultimate
            ProductType.WinFormsComponent,
            major, minor
			),
			new UltraProductInfo(
			"ZenneNor Win Client",					//Public
			@"Infragistics\ZenneNor\Net\Full\WinForms\CLR3x",		//RegKey
			"95" + verCodeStr,							//License
			new Guid("1F5E9CDC-67B7-456c-AF35-9D79D498BA0A"),	//Guid
			true,										//Ultimate
            ProductType.WinFormsComponent,
            major, minor
			),
			new UltraProductInfo(
			"ZenneNor Win Client",					//Public
			@"Infragistics\ZenneNor\Net\Full\WinForms\CLR4x",		//RegKey
			"95" + verCodeStr,							//License
			new Guid("54AF595E-C8B0-4a16-8CA0-B9E936A8231F"),	//Guid
			true,										//Ultimate
            ProductType.WinFormsComponent,
            major, minor
            )
		};
		}

/// <summary>
		/// Constructor.  This attribute can only be used on the class level
		/// </summary>
		internal UltraLicenseAttribute(string componentName)
			:
			base(componentName)
		{
		}
		#endregion Constructor



		#region GetLicensedWithProducts

		/// <summary>
		/// Get the array of UltraProductInfo objects
		/// </summary>
		/// <returns>The products this component is licensed with.</returns>
		public override UltraProductInfoBase[] GetLicensedWithProducts()
		{
			// Returns the shared array itself, so any change a caller makes to it affects all
			// users.
			return products;
		}
		#endregion // GetLicensedWithProducts

	}
	#endregion // UltraLicenseAttribute Class
}
