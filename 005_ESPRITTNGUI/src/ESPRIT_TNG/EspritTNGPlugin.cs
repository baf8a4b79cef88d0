/*
 * Lets the host create, load, validate and edit a custom-data XML element, with one editing view
 * per item id. CreateNew appends a fresh Data element under the host's custom-data node and
 * registers a namespace prefix if none is bound. ReadData parses that element back and reports
 * load problems to the output panel. CreatePanel caches one view per id, and ValidateData runs its
 * visitor only when a view for that id is cached. Panels handed out are also listed so
 * OnSaveDocument can forward the save file name, and Initialize supplies the owner window for
 * message boxes.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Resources;
using System.Text;
using System.Windows.Forms;
using System.Xml;
using ESPRIT_TNG.Properties;
using ESPRIT_TNG.UI;
using EspritTNGCustomDataIO;
using EspritTNGCustomDataIO.Classes;
using ALDATO.PluginDefs;

namespace ESPRIT_TNG
{
	public class EspritTNGPlugin : ICustomDataPlugin
	{
		public const string PluginScope = "ESPRIT";

		public const string NSProject = "http://schemas.bratetor.com/Project";

		public const string NS1 = "http://schemas.callania.com/ESPRIT/CustomData/1.0";

		/// <summary>
		/// Static, so all instances share it; it stays zero until Initialize is called.
		/// </summary>
		private static IntPtr s_mainWindowHandle;

		public string NamespacePrefix { get; private set; } = string.Empty;


		/// <summary>
		/// One view per id; the view's own PanelClosed handler disposes it and removes its entry.
		/// </summary>
		private readonly Dictionary<object, IEspritTNGPanel> espritTNGPanels = new Dictionary<object, IEspritTNGPanel>();

		/// <summary>
		/// Gets one entry per successful CreatePanel call, so a reused view can appear more than
		/// once; each call subscribes its own removal.
		/// </summary>
		private List<IEspritTNGPanel> panels = new List<IEspritTNGPanel>();

		internal static EspritTNGPlugin Instance { get; set; }

		public EspritTNGPlugin()
		{
			// The most recently constructed instance wins.
			Instance = this;
		}

		static EspritTNGPlugin()
		{
			s_mainWindowHandle = IntPtr.Zero;
		}

		public void Initialize(IntPtr mainWindowHandle)
		{
			s_mainWindowHandle = mainWindowHandle;
		}

		public string Scope => "ESPRIT";

		public string XmlNamespace => CustomData.NS;

		public string Title => new ResourceManager("ESPRIT_TNG.UI." + nameof(CustomDataView), typeof(EspritTNGPlugin).Assembly).GetString("CustomData_Title");

		public Image Icon16 => Resources.Icon16;

		public Image Icon32 => Resources.Icon32;

		public IExternalComponentCollection ExternalComponents { get; set; }
		public object CreateNew(XmlElement eltCustomData, XmlNamespaceManager nsmgr, IExternalComponentCollection externalComponents,
			IOutputPanel outputPanel = null, MessageLine parentLine = null, ISelectItem selectItem = null)
		{
			Data obj = CustomData.CreateNew();
			NamespacePrefix = nsmgr.LookupPrefix(CustomData.NS);
			if (string.IsNullOrEmpty(NamespacePrefix))
			{
				// Post-increment makes the first candidate end in 1; if that prefix is already
				// bound, the loop tries 2, and so on.
				int num = 1;
				while (nsmgr.LookupNamespace(NamespacePrefix = $"esbespbintng{num++}") != null)
				{
				}
				nsmgr.AddNamespace(NamespacePrefix, CustomData.NS);
			}
			// ReadNode imports the new element into the host document; with no owner document or a
			// non-element node, null is returned and nothing is appended.
			if (!(eltCustomData.OwnerDocument?.ReadNode(obj.GetElement().CreateReader()) is XmlElement xmlElement))
			{
				return null;
			}
			eltCustomData.AppendChild(xmlElement);
			return obj;
		}

		public object ReadData(XmlElement eltCustomData, XmlNamespaceManager nsmgr,
			IOutputPanel outputPanel = null, MessageLine parentLine = null, ISelectItem selectItem = null)
		{
			try
			{
				// Change notifications stay suspended while loading and are resumed in the finally
				// block, even when an exception is thrown.
				_CustomDataItem.BeginSuspendDataChanged();
				var mprjDocument = selectItem as IMprjDocument;

				var state = new StringBuilder();
				// The state builder collects one message per line, and negative results are
				// failures.
				var loadResult = CustomData.LoadCustomData(eltCustomData, out Data data, state, LoadFlags.UseFallback, mprjDocument?.BasePath);
				if (loadResult < 0)
				{
					switch (loadResult)
					{
						case IOResult.InternalError:
						case IOResult.UnknownVersion:
							{
								if (outputPanel != null && parentLine != null)
								{
									using (var conversionReader = new StringReader(state.ToString()))
									{
										var line = conversionReader.ReadLine();
										while (line != null)
										{
											outputPanel.AddMessage(null, selectItem, parentLine, MessageType.Error,
												eltCustomData, null, line);
											line = conversionReader.ReadLine();
										}
									}
								}

								break;
							}

						case IOResult.XMLValidationFailed:
							break;

						// Any other negative result throws, though the finally block still resumes
						// notifications.
						default:
							throw new ArgumentOutOfRangeException();
					}
				}

				// Any non-success result also reports each state line as a warning, so InternalError and
				// UnknownVersion lines appear once as errors and once as warnings.
				if (loadResult != IOResult.Success && outputPanel != null && parentLine != null)
				{
					using (var conversionReader = new StringReader(state.ToString()))
					{
						var line = conversionReader.ReadLine();
						while (line != null)
						{
							outputPanel.AddMessage(null, selectItem, parentLine, MessageType.Warning,
								eltCustomData, null, line);
							line = conversionReader.ReadLine();
						}
					}
				}

				return data;
			}
			finally
			{
				_CustomDataItem.EndSuspendDataChanged(true);
			}
		}

		public MessageType ValidateData(object id, object data, IOutputPanel outputPanel = null, MessageLine parentLine = null, ISelectItem selectItem = null)
		{
			try
			{
				// Without a cached view for this id, or without a parent line, the data is not
				// visited and Success is returned.
				if (espritTNGPanels.TryGetValue(id, out var customData3DPanel) && parentLine != null)
				{
					new DataValidationVisitor(outputPanel, parentLine, selectItem, customData3DPanel, null).Visit(data as Data);
					return parentLine.MessageType;
				}

				return MessageType.Success;
			}
			finally
			{
				// The parent line's summary text follows its final MessageType, so Information
				// gets the success message; an unknown type throws from here and replaces the
				// return.
				if (parentLine != null)
				{
					switch (parentLine.MessageType)
					{
						case MessageType.Success:
						case MessageType.Information:
							parentLine.Message = Resources.MSG_Validation_Success;
							break;
						case MessageType.Warning:
							parentLine.Message = Resources.MSG_Validation_Warning;
							break;
						case MessageType.Error:
							parentLine.Message = Resources.MSG_Validation_Error;
							break;
						default:
							throw new ArgumentOutOfRangeException();
					}
				}
			}
		}

		public ProjectPanelBase CreatePanel(object id, object data, IExternalComponentCollection externalComponents,
			IOutputPanel outputPanel = null, ISelectItem selectItem = null)
		{
			if (!(data is Data data2))
			{
				return null;
			}
			ExternalComponents = externalComponents;
			if (!espritTNGPanels.TryGetValue(id, out var espritTNGPanel))
			{
				// Created only on the first request for an id; later calls reuse the cached view.
				espritTNGPanel = (espritTNGPanels[id] = new CustomDataView(data, externalComponents));
				espritTNGPanel.PanelClosed += delegate
				{
					espritTNGPanel.Dispose();
					espritTNGPanels.Remove(id);
				};
				// Version notices are shown only when the view is first created, not on reuse.
				if (data2.OriginalVersion < data2.Version)
				{
					MessageBox.Show(new Wnd(s_mainWindowHandle), Resources.MSG_OlderVersionText, Title, MessageBoxButtons.OK, MessageBoxIcon.Question);
				}
				if (data2.OriginalVersion > data2.Version)
				{
					MessageBox.Show(new Wnd(s_mainWindowHandle), Resources.MSG_NewerVersionText, Title, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
				}
			}
			// A view that is not a ProjectPanelBase stays cached but yields null and is not
			// listed.
			if (!(espritTNGPanel is ProjectPanelBase projectPanelBase))
			{
				return null;
			}
			panels.Add(espritTNGPanel);
			projectPanelBase.PanelClosed += delegate (object sender, EventArgs args)
			{
				panels.Remove(espritTNGPanel);
			};
			return projectPanelBase;
		}
		/// <summary>
		/// Forwarded to every listed panel, once per listing.
		/// </summary>
		public void OnSaveDocument(string saveFilename)
		{
			foreach(var panel in panels)
                panel.OnSaveDocument(saveFilename);
		}

		/// <summary>
		/// Wraps the raw host handle so MessageBox can use it as the owner window.
		/// </summary>
		private class Wnd : IWin32Window
		{
			private IntPtr _handle;

			public Wnd(IntPtr handle)
			{
				_handle = handle;
			}

			public IntPtr Handle => _handle;
		}

	}
}
