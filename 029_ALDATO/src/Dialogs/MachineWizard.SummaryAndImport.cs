/*
 * Sets up the custom-setting grid editors, exports custom settings to XML, starts their import,
 * builds a rich-text project summary and loads an EMS machine setup file into the wizard. Rows of
 * the TypedValues band get editors chosen from their Type cell; enumeration choices come from the
 * md.UserDefinedEnum rows that point at the setting. Export walks owners, then each owner's
 * categories, then each category's settings, and nests one XML element per level. The EMS loader
 * and the summary share the _data object. The loader writes machine type, the EmsUnit factor and
 * the project names into it, and the summary reads those back along with the turret, axis, spindle
 * and tailstock lists.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.ComponentModel;
using System.Data;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using ALDATO.Design;
using Microsoft.WindowsAPICodePack.Dialogs;
using Microsoft.WindowsAPICodePack.Shell;
using System.Xml;
using Infragistics.Win.UltraWinEditors;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win;
using ALDATO.Dialogs.Helpers;
using ALDATO.Properties;
using EmsReader;
using ColumnStyle = Infragistics.Win.UltraWinGrid.ColumnStyle;

namespace ALDATO.Dialogs
{
	public partial class MachineWizard : System.Windows.Forms.Form
	{

		#region Event Handlers

		/// <summary>
		/// Every group-by row starts out expanded, so grouped settings are visible without a click.
		/// </summary>
		private void csGrid_InitializeGroupByRow(object sender, InitializeGroupByRowEventArgs e)
		{
			e.Row.Expanded = true;
		}

        /// <summary>
        /// Gives each TypedValues row its own editors. Value2 gets the editor without a not-set
        /// choice and Default2 the one with it. Rows of other bands, or rows whose Type is DBNull,
        /// are only expanded and keep their column editors.
        /// </summary>
        private void csGrid_InitializeRow(object sender, InitializeRowEventArgs e)
		{
			e.Row.Expanded = true;
            if (e.Row.Band.Key != "TypedValues")
                return;
			if (e.Row.Cells["Type"].Value == DBNull.Value)
                return;

			string type = (string)e.Row.Cells["Type"].Value;

			// Two settings objects let the value cell and the default cell carry different lists
			// and data types. The nullable one is only filled in the BOOLEAN and ENUMERATION
			// cases.
			DefaultEditorOwnerSettings vldsNormal = new DefaultEditorOwnerSettings();
			DefaultEditorOwnerSettings vldsNullable = new DefaultEditorOwnerSettings();

			DefaultEditorOwner nonNullEditor = new DefaultEditorOwner(vldsNormal);
			DefaultEditorOwner nullEditor = new DefaultEditorOwner(vldsNullable);

			// A Type that matches no case leaves both null, so both cells are assigned a null
			// editor at the end.
			EmbeddableEditorBase nonNullEditorBase = null, nullEditorBase = null;

			switch (type)
			{
                case "BOOLEAN":
					{
						ValueList boolList = new ValueList();
						ValueListItem vliTrue = boolList.ValueListItems.Add(true, true.ToString());
						ValueListItem vliFalse = boolList.ValueListItems.Add(false, false.ToString());

						vldsNormal.ValueList = boolList;
						vldsNormal.DataType = typeof(bool);

						// The list is cloned before the not-set item is added, so only Default2
						// offers it. For example, Value2 shows True and False, while Default2
						// shows True, False and the CS_NOT_SET caption mapped to null.
						ValueList boolListNullable = boolList.Clone();
						ValueListItem vliNull = boolListNullable.ValueListItems.Add(null, ALDATO.Properties.Resources.CS_NOT_SET);

						vldsNullable.ValueList = boolListNullable;
						vldsNullable.DataType = typeof(bool?);

						nonNullEditorBase = new EditorWithCombo(nonNullEditor);
						nullEditorBase = new EditorWithCombo(nullEditor);

						e.Row.Cells["Value2"].Style = ColumnStyle.DropDownList;
						e.Row.Cells["Default2"].Style = ColumnStyle.DropDownList;

						break;
					}

                // For UINT32, DOUBLE and STRING, one text editor instance serves both cells.
                // Value2 and Default2 then share one data type and neither offers a not-set entry.
                case "UINT32":
					{
						vldsNormal.DataType = typeof(int);
                        nullEditorBase = nonNullEditorBase = new EditorWithText(nonNullEditor);
						break;
					}

				case "DOUBLE":
					{
						vldsNormal.DataType = typeof(double);
                        nullEditorBase = nonNullEditorBase = new EditorWithText(nonNullEditor);
						break;
					}

                case "STRING":
					{
						vldsNormal.DataType = typeof(string);
                        nullEditorBase = nonNullEditorBase = new EditorWithText(nonNullEditor);
						break;
					}

                case "ENUMERATION":
					{
                        // The setting's own enum items fill the list; an enum with no items
                        // yields an empty list.
                        int settingId = (int)e.Row.Cells["_id"].Value;

						ValueList csList = new ValueList();

                        // DataTable.Select takes a filter string. For example, setting id 42 gives
                        // "_customSetting = 42", and each matching row adds an item with value as
                        // data and caption as display text.
                        foreach(var ued in md.UserDefinedEnum.Select(String.Format("_customSetting = {0}", settingId)).OfType<MachineData.UserDefinedEnumRow>())
                        {
                            ValueListItem vliUED = csList.ValueListItems.Add(ued.value, ued.caption);
                        }

						vldsNormal.ValueList = csList;
						vldsNormal.DataType = typeof(int);

						// Same clone-then-add pattern as BOOLEAN: the not-set item appears only in
						// the Default2 list, typed int? instead of int.
						ValueList csListNullable = csList.Clone();
						ValueListItem vliNull = csListNullable.ValueListItems.Add(null, ALDATO.Properties.Resources.CS_NOT_SET);

						vldsNullable.ValueList = csListNullable;
						vldsNullable.DataType = typeof(int?);

						nonNullEditorBase = new EditorWithCombo(nonNullEditor);
						nullEditorBase = new EditorWithCombo(nullEditor);

						e.Row.Cells["Value2"].Style = ColumnStyle.DropDownList;
						e.Row.Cells["Default2"].Style = ColumnStyle.DropDownList;

						break;
					}
			}

			// Assigned after the switch, so every case, including an unmatched Type, sets both
			// cells.
			e.Row.Cells["Value2"].Editor = nonNullEditorBase;
            e.Row.Cells["Default2"].Editor  = nullEditorBase;
		}

		private void btResetCD_Click( object sender, EventArgs e )
		{
			CreateDefaultCustomSettings();
		}

		/// <summary>
		/// Hands md and the chosen file path to ImportCustomSettings, shown modal over the wizard.
		/// Cancelling the file dialog returns before any import starts.
		/// </summary>
		private void btImportCD_Click( object sender, EventArgs e )
		{
			using (CommonOpenFileDialog openFileDlg = Program.CreateOpenFileDialog())
			{
                openFileDlg.DefaultExtension = ".xml";
                openFileDlg.Filters.Add(new CommonFileDialogFilter(ALDATO.Properties.Resources.XML_CustomSettings_File, ".xml"));

				if( openFileDlg.ShowDialog() != CommonFileDialogResult.Ok )
					return;

				ImportCustomSettings form = new ImportCustomSettings(md, openFileDlg.FileName);

				form.ShowDialog(this);
			}
		}

		/// <summary>
		/// Writes all custom settings into one XML file nested as CustomSettings, Owner, Category,
		/// CustomSetting. Owner and category names go into name attributes and setting fields into
		/// child elements.
		/// </summary>
		private void btExportCD_Click( object sender, EventArgs e )
		{
			CommonSaveFileDialog saveFileDlg = new CommonSaveFileDialog() { DefaultExtension = ".xml" };
			saveFileDlg.Filters.Add(new CommonFileDialogFilter(ALDATO.Properties.Resources.XML_CustomSettings_File, ".xml"));
			using (saveFileDlg)
			{
				saveFileDlg.AddPlace(Program.UserDataPath, FileDialogAddPlaceLocation.Bottom, "User data");
				saveFileDlg.AddPlace(Program.SystemDataPath, FileDialogAddPlaceLocation.Top, "System data");
                if (saveFileDlg.ShowDialog() != CommonFileDialogResult.Ok)
					return;

                XmlWriterSettings xmlSettings = new XmlWriterSettings() { Indent = true };

                using (XmlWriter writer = XmlWriter.Create(saveFileDlg.FileName, xmlSettings))
                {
                    writer.WriteStartElement("CustomSettings");

                    foreach (MachineData.OwnersRow ownersRow in md.Owners)
                    {
                        writer.WriteStartElement("Owner");
                        writer.WriteAttributeString("name", ownersRow.name);

                        // Categories are matched to the owner by row reference, and settings to
                        // the category the same way. A category or setting not reachable from an
                        // owner row is therefore not written.
                        foreach (MachineData.CategoriesRow categoriesRow in md.Categories.Where(cat => cat.OwnersRow == ownersRow))
                        {
                            writer.WriteStartElement("Category");
                            writer.WriteAttributeString("name", categoriesRow.name);

                            foreach (MachineData.CustomSettingsRow setting in md.CustomSettings.Where(cs => cs.CategoriesRow == categoriesRow))
                            {
                                writer.WriteStartElement("CustomSetting");
                                writer.WriteElementString("type", "", setting.type);
                                // visible is omitted for visible settings, while readOnly is
                                // always written as true or false.
                                if (!setting.visible)
                                    writer.WriteElementString("visible", "", "false");
                                writer.WriteElementString("readOnly", "", setting.readOnly ? "true" : "false");
                                writer.WriteElementString("key", "", setting.key);
                                writer.WriteElementString("caption", "", setting.caption);
                                // String.Format turns a null clCode into empty element text
                                // instead of throwing.
                                writer.WriteElementString("clCode", "", String.Format("{0}", setting.clCode));
                                writer.WriteElementString("default", "", setting._default);
                                // defaultInch is written only when that column holds a value.
                                if (!setting.IsdefaultInchNull())
                                    writer.WriteElementString("defaultInch", "", setting.defaultInch);

                                MachineData.UserDefinedEnumRow[] enumRows = setting.GetUserDefinedEnumRows();
                                // The ENUMERATION wrapper appears only when the setting owns at
                                // least one enum row, each written as an EnumItem with key,
                                // caption and value.
                                if (enumRows.Length != 0)
                                {
                                    writer.WriteStartElement("ENUMERATION");
                                    foreach (MachineData.UserDefinedEnumRow enumRow in enumRows)
                                    {
                                        writer.WriteStartElement("EnumItem");
                                        writer.WriteElementString("key", "", enumRow.key);
                                        writer.WriteElementString("caption", "", enumRow.caption);
                                        writer.WriteElementString("value", "", enumRow.value);
                                        writer.WriteEndElement();
                                    }
                                    writer.WriteEndElement();
                                }

                                // Each WriteEndElement closes the latest open element. The end
                                // calls must mirror the starts: EnumItem, ENUMERATION,
                                // CustomSetting, Category, Owner, then CustomSettings.
                                writer.WriteEndElement();
                            }

                            writer.WriteEndElement();
                        }

                        writer.WriteEndElement();
                    }

                    writer.WriteEndElement();
                }
            }
        }

		#endregion Event Handlers

		#region Methods
			/// <summary>
			/// Rebuilds the summary text from scratch out of _data. The turret, axis and spindle
			/// sections are skipped when their lists are empty, and the tailstock section when
			/// TailstockInfo is null.
			/// </summary>
			private void CreateProjectSummary()
				{
					summaryRtf.Clear();

					// SelectionFont and SelectionBullet act at the caret, which AppendText leaves
					// at the end. Each helper call therefore styles only the text appended after
					// it, which is why every value is preceded by a switch to boldFont.
					void SetFont( Font F ) { summaryRtf.SelectionFont = F; }
					void NewLine() { summaryRtf.AppendText( Environment.NewLine ); }
					void BulletsOn() { summaryRtf.SelectionBullet = true; }
					void BulletsOff() { summaryRtf.SelectionBullet = false; }
					void AddText( string s ) { summaryRtf.AppendText( s ); }

					// Linear axes are formatted with the length and linear-speed converters, all
					// others with the angle and angular-speed ones.
					UnitDoubleConverter uddLength = new LengthConverter();
					UnitDoubleConverter uddAngle = new AngleConverter();
					UnitDoubleConverter uddLinSpeed = new LinearSpeedConverter();
					UnitDoubleConverter uddAngSpeed = new AngularSpeedConverter();

					SetFont( titleFont );
					AddText( ALDATO.Properties.Resources.RTF_ProjectSummary );
					NewLine();
					NewLine();

					SetFont( sectionFont );
					AddText( ALDATO.Properties.Resources.RTF_CommonSection );
					NewLine();
					SetFont( normalFont );
					BulletsOn();
					AddText( ALDATO.Properties.Resources.RTF_Path );
					SetFont( boldFont ); AddText( _data.ProjectLocation );
					NewLine();
					BulletsOff();

					NewLine();

					BulletsOn();
					AddText( ALDATO.Properties.Resources.RTF_ProjectName );
					SetFont( boldFont ); AddText( _data.ProjectName );
					NewLine();
					AddText( ALDATO.Properties.Resources.RTF_MachineName );
					SetFont( boldFont ); AddText( _data.MachineName );
					NewLine();
					AddText( ALDATO.Properties.Resources.RTF_ControllerName );
					SetFont( boldFont ); AddText( _data.ControllerName );
					NewLine();
					BulletsOff();

					NewLine();
					NewLine();

					if (_data.Turrets.Any())
					{
						SetFont( sectionFont );
						AddText( ALDATO.Properties.Resources.RTF_TurretsSection );
						NewLine();
						NewLine();

						foreach (TurretInfo ti in _data.Turrets)
						{
							SetFont( subSectionFont );
							AddText( ti.Type == TurretType.BAxis ? ALDATO.Properties.Resources.RTF_BAxis : ALDATO.Properties.Resources.RTF_DiskTurret );
							AddText( ti.Name );
							NewLine();

							if (ti.UsedAxes.Count > 0)
							{
								SetFont( normalFont );
								BulletsOn();
								AddText( ALDATO.Properties.Resources.RTF_AxisOrder );
								for (int i = 0; i < ti.UsedAxes.Count; i++)
								{
									// The separator switches back to normalFont because the
									// previous name left boldFont active. For axes X and Z this
									// gives bold "X", plain ", ", bold "Z".
									if (i != 0) { SetFont( normalFont ); AddText( ", " ); }
									SetFont( boldFont );
									AddText( ti.UsedAxes[i].Name );
								}
								NewLine();
							}

							// Station count, numbering direction and diameter are listed only for
							// indexable turrets; other turret types show only their axis order.
							if (ti.Type == TurretType.Indexable)
							{
								SetFont( normalFont );
								AddText( ALDATO.Properties.Resources.RTF_NumberOfStations );
								SetFont( boldFont ); AddText( $"{ti.NumberOfStations}" );
								NewLine();

								SetFont( normalFont );
								AddText( ALDATO.Properties.Resources.RTF_NumberingDirection );
								SetFont( boldFont ); AddText( ti.Direction == Direction.CW ? ALDATO.Properties.Resources.RTF_CW : ALDATO.Properties.Resources.RTF_CCW );
								NewLine();

								SetFont( normalFont );
								AddText( ALDATO.Properties.Resources.RTF_TurretDiameter );
								SetFont( boldFont ); AddText( uddLength.ConvertToString( ti.Diameter ) );
								NewLine();
							}
							BulletsOff();
						}
						NewLine();
					}

					// Axes are gathered in this order: milling head, milling table, each turret's,
					// each spindle's, then the tailstock's. ToArray runs the Concat chain once,
					// for both the emptiness check and the loop.
					IEnumerable<AxisInfo> axes =
						_data.MillingAxes.Head.Concat( _data.MillingAxes.Table );

					axes = _data.Turrets.Aggregate( axes, ( current, turret )
						=> current.Concat( turret.UsedAxes ) );

					axes = _data.Spindles.Aggregate( axes, ( current, spindle )
						=> current.Concat( spindle.UsedAxes ) );

					// The null check keeps Concat from being handed the axes of a missing
					// tailstock.
					if (_data.TailstockInfo != null)
						axes = axes.Concat( _data.TailstockInfo.UsedAxes );

					AxisInfo[] axis = axes.ToArray();

					if (axis.Any())
					{
						SetFont( sectionFont );
						AddText( ALDATO.Properties.Resources.RTF_AxesSection );
						NewLine();
						NewLine();

						foreach (AxisInfo ai in axis)
						{
							UnitDoubleConverter uddCoord, uddSpeed;

							if (ai.Kind == AxisKind.Linear)
							{
								uddCoord = uddLength;
								uddSpeed = uddLinSpeed;
							}
							else
							{
								uddCoord = uddAngle;
								uddSpeed = uddAngSpeed;
							}

							SetFont( subSectionFont );
							AddText( ai.Kind == AxisKind.Linear ? ALDATO.Properties.Resources.RTF_LinAxis : ALDATO.Properties.Resources.RTF_RotAxis );
							AddText( ai.Name );
							NewLine();

							SetFont( normalFont );
							BulletsOn();
							AddText( ALDATO.Properties.Resources.RTF_Range ); SetFont( boldFont );
							// With limits, the range is the converted lower and upper limit,
							// joined by the UI culture's list separator and framed by two Unicode
							// symbols. Without limits, the RTF_RangeUnlimited text is written.
							if (ai.UseLimits)
							{

								AddText( $"{'\u2208'} {uddCoord.ConvertToString( ai.LowerLimit )}" );
								AddText( CultureInfo.CurrentUICulture.TextInfo.ListSeparator + " " ); AddText( $"{uddCoord.ConvertToString( ai.UpperLimit )}" + $" {'\u220A'}" );
							}
							else
							{
								AddText( ALDATO.Properties.Resources.RTF_RangeUnlimited );
							}
							NewLine();

							// Both feed rates go through the speed converter picked above for the
							// axis kind.
							AddText( ALDATO.Properties.Resources.DN_TN_LinearAxis_RapidFeedRate + ":" ); SetFont( boldFont ); AddText( uddSpeed.ConvertToString( ai.RapidFeedrate ) );
							NewLine();

							AddText( ALDATO.Properties.Resources.DN_TN_LinearAxis_MaxFeedRate + ":" ); SetFont( boldFont ); AddText( uddSpeed.ConvertToString( ai.MaxFeedrate ) );
							NewLine();
							BulletsOff();
							NewLine();
						}
						NewLine();
					}

					// The milling spindle, when present, is listed after all other spindles.
					IEnumerable<SpindleInfo> spindles = _data.Spindles;
					if (_data.MillingAxes.Spindle != null)
						spindles = spindles.Concat( new[] { _data.MillingAxes.Spindle } );

					SpindleInfo[] spindle = spindles.ToArray();
					if (spindle.Any())
					{
						SetFont( sectionFont );
						AddText( ALDATO.Properties.Resources.RTF_SpindlesSection );
						NewLine();
						NewLine();

						foreach (SpindleInfo si in spindle)
						{
							SetFont( subSectionFont );
							AddText( si.SpindleName );
							NewLine();

							if (si.UsedAxes.Count > 0)
							{
								SetFont( normalFont );
								BulletsOn();
								AddText( ALDATO.Properties.Resources.RTF_AxisOrder );
								for (int i = 0; i < si.UsedAxes.Count; i++)
								{
									if (i != 0) { SetFont( normalFont ); AddText( ", " ); }
									SetFont( boldFont );
									AddText( si.UsedAxes[i].Name );
								}
								NewLine();
							}

							SetFont( normalFont );
							BulletsOn();
							// MaxRPM and RatioRPM are formatted with the invariant culture, so
							// they ignore the UI culture, unlike the unit-converted axis values.
							AddText( ALDATO.Properties.Resources.DN_TN_RotationAxis_MaxRPM + ":" ); SetFont( boldFont ); AddText( $"{si.MaxRPM.ToString( System.Globalization.CultureInfo.InvariantCulture )}" ); NewLine();
							AddText( ALDATO.Properties.Resources.DN_TN_RotationAxis_RatioRPM + ":" ); SetFont( boldFont ); AddText( $"{si.RatioRPM.ToString( System.Globalization.CultureInfo.InvariantCulture )}" ); NewLine();
							AddText( ALDATO.Properties.Resources.RTF_SpindleDir + " " ); SetFont( boldFont ); AddText( $"{( si.PositiveDirection == Direction.CW ? ALDATO.Properties.Resources.RTF_CW : ALDATO.Properties.Resources.RTF_CCW )}" ); NewLine();
							BulletsOff();
							NewLine();
						}
						NewLine();
					}

					// The tailstock section lists only its axis order; a tailstock without axes
					// gets just the heading.
					TailstockInfo tailStock = _data.TailstockInfo;
					if (tailStock != null)
					{
						SetFont( sectionFont );
						AddText( ALDATO.Properties.Resources.RTF_TailstockSection );
						NewLine();
						NewLine();

						if (tailStock.UsedAxes.Count > 0)
						{
							SetFont( normalFont );
							BulletsOn();
							AddText( ALDATO.Properties.Resources.RTF_AxisOrder );
							for (int i = 0; i < tailStock.UsedAxes.Count; i++)
							{
								if (i != 0) { SetFont( normalFont ); AddText( ", " ); }
								SetFont( boldFont );
								AddText( tailStock.UsedAxes[i].Name );
							}
							NewLine();
						}
					}
				}

		#endregion Methods

		/// <summary>
		/// Reads an EMS file into _data.EmsMachineSetup and sets the machine type from it. Lathe
		/// setups also fill the turret, spindle, steady-rest and tailstock controls. It then fixes
		/// the unit factor and fills the project fields from the file name.
		/// </summary>
		private void btLoadEMS_Click( object sender, EventArgs e )
		{
			CommonOpenFileDialog openFileDlg = new CommonOpenFileDialog( ALDATO.Properties.Resources.OFD_TITLE_SimulationSetup );
			openFileDlg.Filters.Add( new CommonFileDialogFilter( ALDATO.Properties.Resources.OFD_FILTER_EMS, "*.ems" ) );
			using (openFileDlg)
			{
				openFileDlg.AddPlace( Program.UserDataPath, FileDialogAddPlaceLocation.Bottom, "User data" );
				openFileDlg.AddPlace( Program.SystemDataPath, FileDialogAddPlaceLocation.Top, "System data" );
				if (openFileDlg.ShowDialog() != CommonFileDialogResult.Ok)
					return;

				EmsReader.Reader emsReader = new Reader();
				_data.EmsMachineSetup = emsReader.Read( openFileDlg.FileName );

				// A null result is reported as an invalid file, and the method stops before any
				// wizard control changes.
				if (_data.EmsMachineSetup == null)
				{
					MessageBox.Show( ALDATO.Properties.Resources.MSG_InvalidEmsFile, ALDATO.Properties.Resources.AppName, MessageBoxButtons.OK, MessageBoxIcon.Error );
					return;
				}

				// Only mill and lathe setups are accepted, and each sets both the option control
				// and _data.MachineType. Any other type is disposed and cleared, so _data keeps no
				// unusable setup.
				switch (_data.EmsMachineSetup.SetupType)
				{
					case EMachineSetup.Mill:
					{
						osMillLathe.Value = MachineType.Milling;
						_data.MachineType = MachineType.Milling;
						break;
					}
					case EMachineSetup.Lathe:
					{
						osMillLathe.Value = MachineType.Turning;
						_data.MachineType = MachineType.Turning;
						break;
					}
					default:
					{
						MessageBox.Show(ALDATO.Properties.Resources.MSG_InvalidEmsFile, ALDATO.Properties.Resources.AppName, MessageBoxButtons.OK, MessageBoxIcon.Error);
						_data.EmsMachineSetup.Dispose();
						_data.EmsMachineSetup = null;

						return;
					}
				}

				// The unit factor is resolved in this order: a file name containing _Metric in any
				// case gives 25.4; else _Inch gives 1.0; else a lathe setup's own Unit; else the
				// user is asked. For example, Lathe_METRIC.ems gives 25.4 whatever unit the file
				// records. The 1.0 start value remains when no branch sets it.
				_data.EmsUnit = 1.0;
				LatheMachineSetup lms;
				// The cast succeeds only for lathe setups. The tailstock check box mirrors whether
				// the assembly has a tailstock.
				if ((lms = _data.EmsMachineSetup as LatheMachineSetup) != null)
				{
					// Import turret, spindle and steady rest counts
					meNumberOfTurrets.Value = lms.Machine.Assembly.Turrets.Count;
					meNumberOfSpindles.Value = lms.Machine.Assembly.Spindles.Count;
					meNumberOfSteadyRests.Value = lms.Machine.Assembly.SteadyRests.Count;
					cbHasTailstock.Checked = (lms.Machine.Assembly.Tailstock != null) ? true : false;
				}
				else
					lms = null;  // do not hold on to it

				// First try file name
				if (openFileDlg.FileName.IndexOf( "_Metric", StringComparison.OrdinalIgnoreCase ) != -1)
					_data.EmsUnit = 25.4 / 1.0;
				else if (openFileDlg.FileName.IndexOf( "_Inch", StringComparison.OrdinalIgnoreCase ) != -1)
					_data.EmsUnit = 1.0 / 1.0;
				else if (lms != null && lms.Unit == EUnit.Metric)
				{
					// A lathe's recorded metric unit is used only when the file name names neither
					// unit.
					_data.EmsUnit = 25.4 / 1.0;
				}
				else if (lms != null && lms.Unit == EUnit.Inch)
				{
					_data.EmsUnit = 1.0 / 1.0;
				}
				else
				{
					// Unit 0 gives 1.0 and Unit 1 gives 25.4; any other value keeps 1.0.
					// Cancelling disposes and clears the setup and returns, but the machine type
					// and lathe counts set above stay as they are.
					ImportEMS emsBase = new ImportEMS();
					var r = emsBase.ShowDialog(this);
					if (r == DialogResult.OK)
					{
						if (emsBase.Unit == 0)
							_data.EmsUnit = 1.0;
						if (emsBase.Unit == 1)
							_data.EmsUnit = 25.4;
					}
					else
					{
						_data.EmsMachineSetup.Dispose();
						_data.EmsMachineSetup = null;
						return;
					}
				}

				// For example, X:\Setups\Lathe_Metric.ems gives location X:\Setups\Lathe_Metric,
				// project and machine name Lathe_Metric, and controller
				// Lathe_Metric_controllerName.
				string name = Path.GetFileNameWithoutExtension( openFileDlg.FileName );
				// GetDirectoryName can return null, for example for a root path; the fixed
				// fallback folder is then used instead.
				string dir = Path.GetDirectoryName( openFileDlg.FileName ) ?? @"C:\Temp";
				string proj = Path.Combine( dir, name );

				// Each chained assignment stores the value in _data and shows it in the matching
				// editor at the same time.
				teProjectLocation.Value = _data.ProjectLocation = proj;

				teProjectName.Value = _data.ProjectName = name;

				teMachineName.Value = _data.MachineName = name;

				teControllerName.Value = _data.ControllerName = $"{name}_controllerName";
			}
		}
	}
}
