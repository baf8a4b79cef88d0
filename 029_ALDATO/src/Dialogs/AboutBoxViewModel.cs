namespace ALDATO.Dialogs
{
	using System;
	using System.Diagnostics;
	using System.IO;
	using System.Reflection;
	using System.Windows.Input;
	using ALDATO.Properties;

	public class AboutBoxViewModel
	{
		public event EventHandler CloseAboutBox;

		public AboutBoxViewModel()
		{
			ProductName = Resources.AppName;

			GetAssemblyInfo(GetType(), out var version, out var configuration, out var copyright);
			Version = version;
			Copyright = copyright;

			Build = $"{Properties.Build.display} v{Properties.Build.version} {Properties.Build.buildDate}";

			SVM = new SecurityViewModel();
			SVM.CheckLicense();

			// Keeps the assembly's configuration text unless it contains both "Release" and
			// "CONFIGURATION_MARKER", in which case only "Release" is shown. This must run before
			// the next call overwrites configuration.
			Configuration = !configuration.Contains("Release") || !configuration.Contains("CONFIGURATION_MARKER") ? configuration : "Release";

			// Only version is used from this second read.
			GetAssemblyInfo(typeof(gdml.Nodes.__Node), out version, out configuration, out copyright);
			GdmlVersion = version;
			BrateTor.SimNCApiBasics.Global.XGetVersionInfo(out var major, out var minor, out var build, out var revision, out var configInfo);
			SimNcVersion = $"{major}.{minor}.{build}.{revision}";

			OpenLicenseAgreementCommand = new DelegateCommand(x => OpenFile("License.htm", Resources.License));
			OpenPrivacyPolicyCommand = new DelegateCommand (x => StartProcess("http://www.vendor.example/TermsAndConditions/PrivacyPolicy.aspx"));
			OpenEspritWebsiteCommand = new DelegateCommand(x => StartProcess("https://cloud.vendor.example/"));
			CloseWindow = new DelegateCommand(x => OnCloseAboutBox());
		}

		public ICommand OpenLicenseAgreementCommand { get; }

		public ICommand OpenPrivacyPolicyCommand { get; }

		public ICommand OpenEspritWebsiteCommand { get; }

		public ICommand CloseWindow { get; }

		public string ProductName { get; set; }

		public string Version { get; set; }

		public string Configuration { get; set; }

		public string Copyright { get; set; }

		public string Build { get; set; }

		public string GdmlVersion { get; set; }

		public string SimNcVersion { get; set; }

		public SecurityViewModel SVM { get; }

		public static void GetAssemblyInfo(Type typeInAssembly, out string version, out string configuration, out string copyright)
		{
			Assembly assembly = Assembly.GetAssembly(typeInAssembly);
			version = assembly.GetName().Version.ToString();

			var attributes = assembly.GetCustomAttributes(typeof(AssemblyConfigurationAttribute), false);
			configuration = (attributes.Length > 0 ? ((AssemblyConfigurationAttribute)attributes[0]).Configuration : "Release");

			attributes = assembly.GetCustomAttributes(typeof(AssemblyCopyrightAttribute), false);
			copyright = (attributes.Length > 0 ? ((AssemblyCopyrightAttribute)attributes[0]).Copyright : "");
		}


		public static string GetAssemblyMajorAndMinor(Type typeInAssembly)
		{
			Version v = Assembly.GetAssembly(typeInAssembly).GetName().Version;
			return $"{v.Major}.{v.Minor}.{v.Build}";
		}


		private static void OpenFile(string fileName)
		{
			string file = (AppDomain.CurrentDomain.BaseDirectory + "\\" + fileName);
			if (File.Exists(file))
				StartProcess(file);
		}


		/// <summary>
		/// Writes the bytes under the given name in the temp folder, replacing any file of that
		/// name, then opens it.
		/// </summary>
		private void OpenFile(string filename, byte[] data)
		{
			string path = Path.Combine(Path.GetTempPath(), filename);
			File.WriteAllBytes(path, data);
			StartProcess(path);
		}


		private static void OpenDirectory(string path)
		{
			string directory = (AppDomain.CurrentDomain.BaseDirectory + "\\" + path);
			if (Directory.Exists(directory))
				StartProcess(directory);
		}


		private static void StartProcess(string path)
		{
			Process pr = Process.Start(path);
		}


		private void OnCloseAboutBox()
		{
			// Copying the delegate first keeps a handler removed between the check and the call
			// from causing a null invocation.
			EventHandler handler = CloseAboutBox;
			if (null == handler)
				return;

			handler(this, EventArgs.Empty);
		}
	}
}
