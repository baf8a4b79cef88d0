using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Resources;
using System.Text;
using System.Threading;
using System.Xml;
using System.Xml.Linq;
using System.Xml.Schema;
using ICSharpCode.SharpZipLib.Core;
using ICSharpCode.SharpZipLib.Zip;
using EspritTNGCustomDataIO.Classes;
using EspritTNGCustomDataIO.Properties;
namespace EspritTNGCustomDataIO
{
	public static class CustomData
	{
		public const string NSProject = "http://schemas.bratetor.com/Project";
		public const string NSPrefix = "http://schemas.callania.com/ESPRIT/CustomData";
		public const string CurrentVersionString = "9.0";
		public const string DATA_ELEMENT_NAME = "Data";
		public static string NS = string.Format("{0}/{1}", NSPrefix, CurrentVersionString);
		public static XNamespace XNS = string.Format("{0}/{1}", NSPrefix, CurrentVersionString);
		public static string NS1 = string.Format("{0}/{1}", NSPrefix, "1.0");
		public static readonly Version CurrentVersion;
		internal static readonly string dataPath;
		private static readonly Mutex mtxFileAccess;
		private static readonly List<Version> _knownVersions;
		public static IReadOnlyList<Version> KnownVersions => _knownVersions;

		static CustomData()
		{
			CurrentVersion = new Version(CurrentVersionString);
			mtxFileAccess = new Mutex(false, "EspritTNGCustomDataIO:FileAccess");
			_knownVersions = new List<Version>();

			AppDomain.CurrentDomain.UnhandledException += CurrentDomainOnUnhandledException;
			AppDomain.CurrentDomain.AssemblyResolve += OnAssemblyResolve;
			string documents = Environment.GetFolderPath(Environment.SpecialFolder.CommonDocuments);
			if (documents.Length == 0) // no shared documents folder (Mono on Linux)
				documents = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData);
			dataPath = Path.Combine(documents, "CallaNia", "ESPRIT Machine Tool Builder", "CustomData");
			if (dataPath.Length > 0) Directory.CreateDirectory(dataPath);
			try
			{
				mtxFileAccess.WaitOne();
				ZipStrings.CodePage = 437;
				using (ZipInputStream zis = new ZipInputStream(typeof(CustomData).Assembly.GetManifestResourceStream("EspritTNGCustomDataIO.CustomData.zip")))
				{
					ZipEntry entry;
					while ((entry = zis.GetNextEntry()) != null)
					{
						string path = Path.Combine(dataPath, entry.Name);
						Directory.CreateDirectory(Path.GetDirectoryName(path) ?? @"\");
						byte[] buffer = new byte[4096];
						try
						{
							using (FileStream dis = File.Create(path))
							{
								StreamUtils.Copy(zis, dis, buffer);
							}
						}
						catch (IOException)
						{
							// do nothing as this most likely means that the target file is in use
						}
					}
				}
			}
			finally
			{
				mtxFileAccess.ReleaseMutex();
			}

			foreach (string name in Directory.GetFiles(dataPath, @"ESPRIT_TNG_CustomData_*.xsd"))
			{
				string vs = Path.GetFileNameWithoutExtension(name);
				vs = vs.Substring(22);
				if (!vs.Contains('.'))
					vs += ".0";
				Version version;
				if (Version.TryParse(vs, out version))
					_knownVersions.Add(version);
			}
			_knownVersions.Sort();
		}

		private static Assembly OnAssemblyResolve(object s, ResolveEventArgs e)
		{
			var assemblyName = new AssemblyName(e.Name);
			
			if (assemblyName.Name == "ESPRIT_TNG")
			{
				string path = Path.GetDirectoryName(typeof(CustomData).Assembly.Location) ?? @"\";
				path = Path.Combine(path, "ESPRIT_TNG.dll");
				if (File.Exists(path))
					return Assembly.LoadFile(path);
			}
			if (assemblyName.Name.StartsWith("EspritTNGCustomDataIO"))
				return typeof(CustomData).Assembly;
			return null;
		}

		private static void CurrentDomainOnUnhandledException(object sender, UnhandledExceptionEventArgs e)
		{
			Console.Error.WriteLine($"Unhandled Exception: {e.ExceptionObject}");
		}

		/// <summary>
		/// Loads the TNG custom data from the given file.
		/// </summary>
		/// <param name="projectFileName">The filename of the ESPRIT part, assembly or job file.</param>
		/// <param name="data">The loaded data structure.</param>
		/// <param name="errorLog">The log containing any warnings or errors that occurred during loading.</param>
		/// <param name="lcid">The locale id of the user. If a value less than or equal to 0 is given the <see cref="CultureInfo.CurrentUICulture"/> is used.</param>
		/// <param name="options">The options for loading custom data.</param>
		/// <returns>An <see cref="IOResult"/> enum value indicating the result of the operation.</returns>
		/// <exception cref="UnauthorizedAccessException">Thrown if access to the file as such is not allowed.</exception>
		/// <exception cref="PathTooLongException">Thrown if the given path is too long.</exception>
		/// <exception cref="DirectoryNotFoundException">Thrown if the given directory does not exist.</exception>
		/// <exception cref="FileNotFoundException">Thrown if the given file does not exist.</exception>
		/// <exception cref="IOException">Thrown if a generic IO error occurs.</exception>
		public static IOResult LoadCustomData(string projectFileName, out Data data, out string errorLog, int lcid = 0, LoadFlags options = LoadFlags.AutoConvert)
		{
			StringBuilder errors = new StringBuilder();
			IOResult result = IOResult.Success;
			data = null;
			string cultureId = "";
			if (lcid > 0)
			{
				try
				{
					cultureId = CultureInfo.GetCultureInfo(lcid).Name;
				}
				catch (CultureNotFoundException)
				{
					errors.AppendFormat(Resources._EX_InvalidLocaleIdentifier+Environment.NewLine, lcid);
					errorLog = errors.ToString();
					return IOResult.InvalidLocaleIdentifier;
				}
			}
			if (lcid < 0)
			{
				errors.AppendFormat(Resources._EX_InvalidLocaleIdentifier+Environment.NewLine, lcid);
				errorLog = errors.ToString();
				return IOResult.InvalidLocaleIdentifier;
			}

			try
			{
				projectFileName = Path.GetFullPath(projectFileName);
				if (!File.Exists(projectFileName))
				{
					result = IOResult.ProjectFileNotFound;
					throw new FileNotFoundException(Resources._EX_ProjectFileNotFound, projectFileName);
				}

				var xmlDocument = new XmlDocument();
				XmlNamespaceManager xmlns = new XmlNamespaceManager(xmlDocument.NameTable);
				xmlns.AddNamespace("p", NSProject);
				XmlSchema schema;
				using (var ms = new MemoryStream(Resources.Project_XSD))
					schema = XmlSchema.Read(ms, delegate(object s, ValidationEventArgs e) { errors.AppendLine(e.Message); });
				if (errors.Length > 0) return IOResult.InternalError;
				var settings = new XmlReaderSettings {NameTable = xmlDocument.NameTable};
				settings.Schemas.Add(schema);
				settings.ValidationEventHandler += delegate(object s, ValidationEventArgs e) {errors.AppendLine(e.Message);};

				using (XmlReader r = XmlReader.Create(projectFileName, settings))
					xmlDocument.Load(r);
				if (errors.Length > 0) return IOResult.XMLValidationFailed;
				var dataNodes = xmlDocument.SelectNodes(@"/p:Project/p:CustomData[@scope='ESPRIT']", xmlns);
				if (dataNodes == null) return IOResult.NoSingleInstance;
				switch (dataNodes.Count)
				{
					case 0:
						errors.AppendLine(Resources._EX_NoInstance);
						return IOResult.NoSingleInstance;
					case 1:
						return LoadCustomData(dataNodes[0]as XmlElement, out data, errors, options, Path.GetDirectoryName(projectFileName));
					default:
						errors.AppendLine(Resources._EX_MultiInstance);
						return IOResult.NoSingleInstance;
				}
			}
			catch (FileNotFoundException)
			{
				// do nothing (since result is already set correctly)
			}
			catch (Exception ex)
			{
				errors.AppendLine(ex.ToString());
				result = IOResult.InternalError;
			}
			finally
			{
				if (data!=null)
					data.CustomSettings.CultureId = cultureId;
				errorLog = errors.ToString();
			}
			return result;
		}

		/// <summary>
		/// Loads the TNG custom data from the given ESPRIT part, assembly or job file.
		/// </summary>
		/// <param name="eltCustomData">The XML element node containing the custom data.</param>
		/// <param name="data">The loaded data structure, if the loading was successful, otherwise it is set to null.</param>
		/// <param name="errors">The string builder for reporting any loading errors or findings.</param>
		/// <param name="options">The options for loading custom data.</param>
		/// <param name="basePath">The base path in which to search for localized ESPRIT-CustomData.xml files.</param>
		/// <returns>An <see cref="IOResult"/> enum value indicating the result of the operation.</returns>
		public static IOResult LoadCustomData(XmlElement eltCustomData, out Data data, StringBuilder errors, LoadFlags options, string basePath)
		{
			data = null;
			IOResult result = IOResult.Success;
			XmlDocument doc = eltCustomData.OwnerDocument;
			if (doc == null) return IOResult.InternalError;
			XmlNamespaceManager xmlns = new XmlNamespaceManager(doc.NameTable);
			xmlns.AddNamespace("p", NSProject);

			XmlElement dataElement;
			Version version;
			bool upgradedFromPreV1;
			while (true)
			{
				dataElement = eltCustomData.FirstChild as XmlElement;
				if (dataElement == null) return IOResult.InternalError;
				upgradedFromPreV1 = false;
				if (dataElement.NamespaceURI==NSProject) // we seem to have come across a very old project file, so convert it then read again
				{
					data = new Data(Version.Parse("0.9"));
					xmlns.AddNamespace("c", NSProject);
					data.ReadFromXML(dataElement, xmlns, errors, true);
					var node = doc.ReadNode(data.GetElement().CreateReader()) as XmlElement;
					if ((node == null) ||(dataElement.ParentNode==null)) return IOResult.InternalError;
					dataElement.ParentNode.ReplaceChild(node, dataElement);
					dataElement = node;
					upgradedFromPreV1 = true;
					options |= LoadFlags.UseFallback;
				}
				if (!dataElement.NamespaceURI.StartsWith(NSPrefix)) // this is not for us!
				{
					errors.AppendLine(Resources._EX_NotRecognized);
					return IOResult.UnknownVersion;
				}

				xmlns.AddNamespace("c", dataElement.NamespaceURI);
				if (upgradedFromPreV1)
				{
					// really upgrade this if it's prior to V1 (it's not upgraded in-place)
					version = new Version("0.9");
				}
				else
				{
					XmlText vn = dataElement.SelectSingleNode(@"c:Version/text()", xmlns)as XmlText;
					if (vn == null) return IOResult.InternalError;
					string s = vn.Value;
					if (!s.Contains('.')) s += ".0";
					version = new Version(s);
				}
				if (options.HasFlag(LoadFlags.UseFallback))
					break;

				// check if this matches the expected format
				result = ValidateElement(dataElement, version.Major, errors);
				if (result == IOResult.XMLValidationFailed && version == new Version("1.0"))
				{
					// try reading the legacy format
					errors.Clear();
					xmlns.RemoveNamespace("c", dataElement.NamespaceURI);
					using (TextReader tr = new StringReader(dataElement.OuterXml.Replace(NS1, NSProject)))
					using (XmlReader r = XmlReader.Create(tr))
					{
						var node = doc.ReadNode(r) as XmlElement;
						if (node == null) return IOResult.InternalError;
						eltCustomData.ReplaceChild(node, dataElement);
						continue;
					}
				}
				if (result != IOResult.Success) return result;
				break;
			}

			// if it's a supported format, use TNG, otherwise use the custom converter
			if (!upgradedFromPreV1 && (options.HasFlag(LoadFlags.UseFallback) || (CurrentVersion == version)))
			{
				// just use TNG
				data = new Data(version);
				data.ReadFromXML(dataElement, xmlns, errors, false);
				if (errors.Length > 0) result = IOResult.InternalError;
			}
			else if (!upgradedFromPreV1 && options.HasFlag(LoadFlags.AutoUpgrade) && (CurrentVersion > version))
			{
				// conver this data so we can handle it
				xmlns.RemoveNamespace("c", dataElement.NamespaceURI);
				result = Upgrade(version, CurrentVersion, ref dataElement, errors);
				if (result == IOResult.Success)
				{
					data = new Data(version);
					xmlns.AddNamespace("c", dataElement.NamespaceURI);
					data.ReadFromXML(dataElement, xmlns, errors, false);
					errors.AppendLine(Resources._W_Upgraded.F(version));
					result = IOResult.Upgraded;
				}
			}
			else if (!upgradedFromPreV1 && options.HasFlag(LoadFlags.AutoDowngrade) && (CurrentVersion < version))
			{
				// conver this data so we can handle it
				xmlns.RemoveNamespace("c", dataElement.NamespaceURI);
				result = Downgrade(version, CurrentVersion, ref dataElement, errors);
				if (result == IOResult.Success)
				{
					data = new Data(version);
					xmlns.AddNamespace("c", dataElement.NamespaceURI);
					data.ReadFromXML(dataElement, xmlns, errors, false);
					errors.AppendLine(Resources._W_Downgraded.F(version));
					result = IOResult.Downgraded;
				}
			}
			else if (CurrentVersion > version)
				result = IOResult.NeedUpgrade;
			else if (CurrentVersion < version)
				result = IOResult.NeedDowngrade;

			if (upgradedFromPreV1)
			{
				// flag the file accordingly
				if (data!=null) data.SaveVersion = CurrentVersion;
				result = IOResult.FromPreV1;
				errors.AppendLine(Resources._W_UpgradedOld);
			}

			if ((data != null) && (basePath != null) && Directory.Exists(basePath))
			{
				// also load the localizations
				bool success = false;
				foreach (var localePath in Directory.GetDirectories(basePath))
				{
					var ietf = Path.GetFileName(localePath) ?? "???";
					try
					{
						var culture = CultureInfo.GetCultureInfoByIetfLanguageTag(ietf);
						string fileName = Path.Combine(localePath, "ESPRIT-CustomData.xml");
						if (!File.Exists(fileName)) continue;
						var elt = XDocument.Load(fileName).Element("Localization");
						foreach (XElement eltCustomSetting in elt?.Elements("CustomSetting")??new XElement[0])
						{
							CustomSetting cs = data.CustomSettings.AllCustomSettings().FirstOrDefault(c => c.Key == eltCustomSetting.Attribute("key")?.Value);
							if (cs!=null)
							{
								Owner owner = cs.Category.Owner;
								string name = eltCustomSetting.Element("Owner")?.Value;
								if (owner.AllNames.ContainsKey(ietf) && (owner.AllNames[ietf]!=name))
								{
									errors.AppendFormat(Resources._W_InconsistentOwnerLocalization + Environment.NewLine,
										culture.DisplayName, owner.AllNames[""], name, owner.AllNames[ietf]);
								}
								else
									owner.AllNames[ietf] = name;
								Category category = cs.Category;
								name = eltCustomSetting.Element("Category")?.Value;
								if (category.AllNames.ContainsKey(ietf) && (category.AllNames[ietf] != name))
								{
									errors.AppendFormat(Resources._W_InconsistentCategoryLocalization + Environment.NewLine,
										culture.DisplayName, category.AllNames[""], name, category.AllNames[ietf]);
								}
								else
									category.AllNames[ietf] = name;
								string caption = eltCustomSetting.Element("Caption")?.Value;
								cs.AllCaptions[ietf] = caption;
								string description = eltCustomSetting.Element("Description")?.Value;
								cs.AllDescriptions[ietf] = description;
								foreach (XElement eltConstant in eltCustomSetting.Element("UserDefinedEnum")?.Elements("Constant")??new XElement[0])
								{
									Constant constant = cs.UserDefinedEnum.FirstOrDefault(c => c.Key == eltConstant.Attribute("key")?.Value);
									if (constant!=null)
										constant.AllCaptions[ietf] = eltConstant.Value;
								}
								success = true;
							}
						}
					}
					catch (CultureNotFoundException)
					{
					}
				}
				if (success)
				{
					errors.AppendLine(Resources._W_LegacyLocalizationImported);
				}
			}
			return result;
		}

		private static IOResult ValidateElement(XmlElement dataElement, int targetVersion, StringBuilder errors)
		{
			string schemaFile = Path.Combine(dataPath, @"ESPRIT_TNG_CustomData_{0:000}.xsd".F(targetVersion));
			if (File.Exists(schemaFile))
			{
				try
				{
					mtxFileAccess.WaitOne();
					XmlSchema schema;
					using (XmlReader r = XmlReader.Create(schemaFile))
						schema = XmlSchema.Read(r, delegate(object s, ValidationEventArgs e) { errors.AppendLine(e.Message); });
					if (errors.Length > 0) return IOResult.InternalError;
					var data = new XmlDocument();
					data.Schemas.Add(schema);
					data.LoadXml(dataElement.OuterXml);
					data.Validate(delegate (object s, ValidationEventArgs e)
					{
						var vex = e.Exception as XmlSchemaValidationException;
						if ((vex != null) && (vex.HResult == -2146231999) && (vex.SourceObject is XmlElement ele && (ele.Name == @"NCFile")) && vex.Message.Contains(@"'PostProcessors'"))
							return; // temporarily ignore this for long term compatibility

						errors.AppendLine(e.Message);
					});
					if (errors.Length > 0) return IOResult.XMLValidationFailed;
					return IOResult.Success;
				}
				finally
				{
					mtxFileAccess.ReleaseMutex();
				}
			}

			return IOResult.UnknownVersion;
		}


		/// <summary>
		/// Saves the TNG custom data to the given project file.
		/// </summary>
		/// <param name="projectFileName">The filename of the ESPRIT part, assembly or job file.</param>
		/// <param name="data">The <see cref="Data"/> structure to be stored.</param>
		/// <param name="errorLog">The log containing any warnings or errors that occurred during loading.</param>
		/// <param name="savingVersion">The TNG custom data version to be used to save the data. If not given the most recent version is used.</param>
		/// <returns>An <see cref="IOResult"/> enum value indicating the result of the operation.</returns>
		/// <exception cref="UnauthorizedAccessException">Thrown if access to the file as such is not allowed.</exception>
		/// <exception cref="PathTooLongException">Thrown if the given path is too long.</exception>
		/// <exception cref="DirectoryNotFoundException">Thrown if the given directory does not exist.</exception>
		/// <exception cref="FileNotFoundException">Thrown if the given file does not exist.</exception>
		/// <exception cref="IOException">Thrown if a generic IO error occurs.</exception>
		public static IOResult SaveCustomData(string projectFileName, Data data, out string errorLog, Version savingVersion = null)
		{
			StringBuilder errors = new StringBuilder();
			IOResult result = IOResult.Success;

			try
			{
				projectFileName = Path.GetFullPath(projectFileName);
				if (!File.Exists(projectFileName))
				{
					result = IOResult.ProjectFileNotFound;
					throw new FileNotFoundException(Resources._EX_ProjectFileNotFound, projectFileName);
				}

				XmlDocument xmlDocument = new XmlDocument();
				XmlNamespaceManager xmlns = new XmlNamespaceManager(xmlDocument.NameTable);
				xmlns.AddNamespace("p", NSProject);
				XmlSchema schema;
				using (var ms = new MemoryStream(Resources.Project_XSD))
					schema = XmlSchema.Read(ms, delegate(object s, ValidationEventArgs e) { errors.AppendLine(e.Message); });
				if (errors.Length > 0)
				{
					result = IOResult.InternalError;
					return result;
				}
				var settings = new XmlReaderSettings {NameTable = xmlDocument.NameTable};
				settings.Schemas.Add(schema);
				settings.ValidationEventHandler += delegate(object s, ValidationEventArgs e) {errors.AppendLine(e.Message);};
				
				using (XmlReader r = XmlReader.Create(projectFileName, settings))
					xmlDocument.Load(r);
				if (errors.Length > 0) return IOResult.XMLValidationFailed;

				XmlElement project = xmlDocument.SelectSingleNode(@"/p:Project", xmlns) as XmlElement;
				if (project == null) return IOResult.InternalError;
				var dataNodes = xmlDocument.SelectNodes(@"/p:Project/p:CustomData[@scope='ESPRIT']", xmlns);
				if (dataNodes == null) return IOResult.InternalError;
				switch (dataNodes.Count)
				{
					case 0:
						XmlElement dataElement = xmlDocument.CreateElement(@"CustomData", NSProject);
						dataElement.SetAttribute(@"scope", @"ESPRIT");
						project.AppendChild(dataElement);
						result = SaveCustomData(dataElement, data, errors, savingVersion);
						if (result != IOResult.Success)
							return result;
						break;
					case 1:
						dataElement = dataNodes[0] as XmlElement;
						result = SaveCustomData(dataElement, data, errors, savingVersion);
						if (result != IOResult.Success)
							return result;
						break;
					default:
						errors.AppendLine(Resources._EX_MultiInstance);
						return IOResult.NoSingleInstance;
				}

				var xmlSettings = new XmlWriterSettings {Indent = true, NamespaceHandling= NamespaceHandling.OmitDuplicates};
				using (XmlWriter w = XmlWriter.Create(projectFileName, xmlSettings))
					xmlDocument.WriteTo(w);
				result = IOResult.Success;
			}
			catch (FileNotFoundException)
			{
				// do nothing (since result is already set correctly)
			}
			catch (Exception ex)
			{
				errors.AppendLine(ex.ToString());
				result = IOResult.InternalError;
			}
			finally
			{
				errorLog = errors.ToString();
			}
			return result;
		}

		/// <summary>
		/// Saves the TVT custom data to the specified parent XML element.
		/// </summary>
		/// <param name="eltCustomData">The custom data element create the custom data UI in.</param>
		/// <param name="data">The custom data structure to save.</param>
		/// <param name="savingVersion">The TNG custom data version to be used to save the data. If not given the most recent version is used.</param>
		/// <returns>An <see cref="IOResult"/> enum value indicating the result of the operation.</returns>
		public static IOResult SaveCustomData(XmlElement eltCustomData, Data data, StringBuilder errors, Version savingVersion)
		{
			IOResult result = IOResult.Success;
			var doc = eltCustomData.OwnerDocument;
			if (doc == null) return IOResult.InternalError;
			XmlNamespaceManager xmlns = new XmlNamespaceManager(doc.NameTable);
			xmlns.AddNamespace("p", NSProject);
			var node1 = eltCustomData.FirstChild as XmlElement;
			if (node1 != null)
				xmlns.AddNamespace("c", node1.NamespaceURI);

			// clear the old data first
			while (eltCustomData.HasChildNodes && eltCustomData.FirstChild.LocalName == @"Data")
				eltCustomData.RemoveChild(eltCustomData.FirstChild);

			if (savingVersion==null)
				savingVersion = CurrentVersion;
			
			var node = doc.ReadNode(data.GetElement().CreateReader()) as XmlElement;
			if (node == null) return IOResult.InternalError;

			if (CurrentVersion != savingVersion)
			{
				if (CurrentVersion > savingVersion)
				{
					result = Downgrade(CurrentVersion, savingVersion, ref node, errors);
				}
				else if (CurrentVersion < savingVersion)
				{
					result = Upgrade(CurrentVersion, savingVersion, ref node, errors);
				}
			}
			if (eltCustomData.HasChildNodes)
				eltCustomData.InsertBefore(node, eltCustomData.FirstChild);
			else
				eltCustomData.AppendChild(node);
			return result;
		}

		public static Data CreateNew()
		{
			return new Data(CurrentVersion);
		}

		public static IOResult Downgrade(Version fromVersion, Version toVersion, ref XmlElement dataElement, StringBuilder errors)
		{
			IOResult result = IOResult.Success;
			for (int major = fromVersion.Major; major != toVersion.Major; major--)
			{
				result = Convert(ref dataElement, errors, true, major - 1);
				if (result != IOResult.Success)
					return result;
			}
			return result;
		}

		public static IOResult Upgrade(Version fromVersion, Version toVersion, ref XmlElement dataElement, StringBuilder errors)
		{
			IOResult result = IOResult.Success;
			for (int major = fromVersion.Major; major != toVersion.Major; major++)
			{
				result = Convert(ref dataElement, errors, false, major + 1);
				if (result != IOResult.Success)
					return result;
			}
			return result;
		}

		private static IOResult Convert(ref XmlElement dataElement, StringBuilder errors, bool downgrade, int targetVersion)
		{
			if (dataElement?.OwnerDocument==null) throw new ArgumentNullException(nameof(dataElement));
			IOResult result;
			System.Xml.Xsl.XslCompiledTransform transformer;
			try
			{
				mtxFileAccess.WaitOne();
				result = GetXslt(targetVersion, downgrade, out transformer, errors);
				if (result == IOResult.ConverterNotFound)
				{
					ICustomDataConverter converter;
					result = GetDll(targetVersion, downgrade, out converter);
					if (result != IOResult.Success) return result;
					return converter.Convert(ref dataElement, errors);
				}
			}
			finally
			{
				mtxFileAccess.ReleaseMutex();
			}
			if (result != IOResult.Success) return result;
			XElement source = XElement.Parse(dataElement.OuterXml);
			var writerSettings = new XmlWriterSettings {Indent = true, OmitXmlDeclaration = true, NamespaceHandling = NamespaceHandling.OmitDuplicates};
			var output = new StringBuilder();
			using (XmlWriter w = XmlWriter.Create(output, writerSettings))
				transformer.Transform(source.CreateReader(), w);
			using (TextReader tr = new StringReader(output.ToString()))
			using (XmlReader r = XmlReader.Create(tr))
			{
				var node = dataElement.OwnerDocument.ReadNode(r) as XmlElement;
				if (node == null) return IOResult.InternalError;
				dataElement.ParentNode?.ReplaceChild(node, dataElement);
				dataElement = node;
			}
			foreach (XmlAttribute at in dataElement.Attributes.OfType<XmlAttribute>().ToArray())
				if (at.LocalName != "xmlns")
					dataElement.Attributes.Remove(at);
			ValidateElement(dataElement, targetVersion, errors);
			return result;
		}

		private static IOResult GetDll(int targetVersion, bool downgrade, out ICustomDataConverter customDataConverter)
		{
			customDataConverter = null;
			string path = Path.Combine(dataPath, downgrade?"Downgrade":"Upgrade", $"{(downgrade?"Downgrade":"Upgrade")}To{targetVersion:000}.dll");
			if (!File.Exists(path))
			{
				// unpackage file from zip if not existing
				using (ZipInputStream zis = new ZipInputStream(typeof(CustomData).Assembly.GetManifestResourceStream("EspritTNGCustomDataIO.CustomData.zip")))
				{
					string name = $@"{(downgrade?"Downgrade":"Upgrade")}/{(downgrade?"Downgrade":"Upgrade")}To{targetVersion:000}.dll";
					ZipEntry entry;
					while ((entry = zis.GetNextEntry()) != null)
					{
						if (entry.Name != name) continue;
						byte[] buffer = new byte[4096];
						string dir = Path.GetDirectoryName(path) ?? "";
						if (dir.Length>0)
							Directory.CreateDirectory(dir);
						using (FileStream dis = File.Create(path))
						{
							StreamUtils.Copy(zis, dis, buffer);
						}
					}
				}
				if (!File.Exists(path))
					return IOResult.ConverterNotFound;
			}

			var ass = Assembly.LoadFile(path);
			foreach (var type in ass.ExportedTypes)
			{
				if (typeof(ICustomDataConverter).IsAssignableFrom(type))
				{
					customDataConverter = (ICustomDataConverter) Activator.CreateInstance(type);
					return IOResult.Success;
				}
			}
			return IOResult.ConverterNotFound;
		}

		private static IOResult GetXslt(int targetVersion, bool downgrade, out System.Xml.Xsl.XslCompiledTransform xslt, StringBuilder errors)
		{
			xslt = null;
			string path = Path.Combine(dataPath, downgrade ? "Downgrade" : "Upgrade", $@"CustomDataMapToTNG{targetVersion:000}.xslt");
			if (!File.Exists(path))
			{
				// unpackage file from zip if not existing
				using (ZipInputStream zis = new ZipInputStream(typeof(CustomData).Assembly.GetManifestResourceStream("EspritTNGCustomDataIO.CustomData.zip")))
				{
					string name = $@"{(downgrade ? "Downgrade" : "Upgrade")}/CustomDataMapToTNG{targetVersion:000}.xslt";
					ZipEntry entry;
					while ((entry = zis.GetNextEntry()) != null)
					{
						if (entry.Name != name) continue;
						byte[] buffer = new byte[4096];
						string dir = Path.GetDirectoryName(path) ?? "";
						if (dir.Length > 0)
							Directory.CreateDirectory(dir);
						using (FileStream dis = File.Create(path))
						{
							StreamUtils.Copy(zis, dis, buffer);
						}
					}
				}
				if (!File.Exists(path))
					return IOResult.ConverterNotFound;
			}

			xslt = new System.Xml.Xsl.XslCompiledTransform(false);
			try
			{
				xslt.Load(path, new System.Xml.Xsl.XsltSettings(true, true), new XsltResolver());
			}
			catch (Exception ex)
			{
				errors.AppendLine(ex.ToString());
				return IOResult.InternalError;
			}
			return IOResult.Success;
		}

		private class XsltResolver : XmlResolver
		{
			public override object GetEntity(Uri absoluteUri, string role, Type ofObjectToReturn)
			{
				if (absoluteUri.Scheme != @"file") return null;
				return XmlReader.Create(absoluteUri.AbsoluteUri);
			}
		}
	}
}
