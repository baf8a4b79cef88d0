/*
 * Presents a CtrlMachineData gdml node in two ways: as five fixed sub-sections (component map,
 * tool data map, coordinate systems, reference positions, constraints) and as a set of typed
 * configuration properties stored as name/value Parameter entries in the node's Configuration
 * collection. Reading Children creates any missing section on the gdml node and caches all five in
 * fields, so the Browsable(false) section properties return null until Children has been read
 * once. Each typed property reads through GetParameter, which falls back to the property's own
 * DefaultValue attribute when nothing is stored, and writes through SetParameter, which keeps only
 * values that differ from that default. Nothing can be inserted or added directly under this node.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.IO;
using System.Globalization;
using System.ComponentModel;
using System.Drawing.Design;
using gdml.Nodes;
using Infragistics.Win.UltraWinToolbars;
using BrateTor.SimNCApiBasics;
using ALDATO.Design;

namespace ALDATO.TreeNodes.V01_00
{
	[FixedNodeName(typeof(gdml.Nodes.V01_00.CtrlMachineData))]
	internal class TN_CtrlMachineData : TN
	{
		#region --- Private classes ---

		/// <summary>
		/// Names listed here match the typed properties declared further down, one entry for each
		/// of the 16 properties.
		/// </summary>
		private class Parameters : ICollectionExclude
		{
			public Parameters()
			{
			}

			private static readonly string[] names = new string[]
			{
				"rotationDirectionFeed",
				"rotationDirectionRapid",
				"linearFeedMotionAcceleration",
				"linearFeedMotionDeceleration",
				"circularFeedMotionAcceleration",
				"circularFeedMotionDeceleration",
				"rotationFeedMotionAcceleration",
				"rotationFeedMotionDeceleration",
				"useFeedMotionAcceleration",
				"useFeedMotionOverlap",
				"minimumMotionDuration",
				"lookAheadSize",
				"toolRadiusCompensationInterpolationType",
				"toolRadiusCompensationInterferenceCheckMode",
				"toolRadiusCompensationStartCancelType",
				"unitSystem",
			};

			public string Key
			{
				get { return A.Symbol("Name"); }
			}

			public string[] Names
			{
				get { return names; }
			}
		}
		#endregion

		#region --- Private fields ---

		/// <summary>
		/// These five are assigned only while Children is read and stay null until then.
		/// </summary>
		private gdml.Nodes.V01_00.ComponentMap componentMap;
		private gdml.Nodes.V01_00.ToolDataMap toolDataMap;
		private gdml.Nodes.V02_00.CoordinateSystems coordinateSystems;
		private gdml.Nodes.V01_00.ReferencePositions referencePositions;
		private gdml.Nodes.V01_00.Constraints constraints;


		#endregion

		#region --- Constructor ---

		protected TN_CtrlMachineData(gdml.Nodes.V01_00.CtrlMachineData gdmlNode, TN parentTreeNode)
			: base(gdmlNode, parentTreeNode)
		{
		}

		#endregion

		#region --- Properties ---

		// internal

		internal gdml.Nodes.V01_00.CtrlMachineData CtrlMachineData
		{
			get { return (GdmlNode as gdml.Nodes.V01_00.CtrlMachineData); }
		}

		// public

		[Browsable(false)]
		public gdml.Nodes.V01_00.ComponentMap ComponentMap
		{
			get
			{
				return this.componentMap;
			}
		}

		[Browsable(false)]
		public gdml.Nodes.V01_00.ToolDataMap ToolDataMap
		{
			get
			{
				return this.toolDataMap;
			}
		}

		[Browsable(false)]
		public gdml.Nodes.V02_00.CoordinateSystems CoordinateSystems
		{
			get
			{
				return this.coordinateSystems;
			}
		}

		[Browsable(false)]
		public gdml.Nodes.V01_00.ReferencePositions ReferencePositions
		{
			get
			{
				return this.referencePositions;
			}
		}

		[Browsable(false)]
		public gdml.Nodes.V01_00.Constraints Constraints
		{
			get
			{
				return this.constraints;
			}
		}

		public override IList<TN> Children
		{
			get
			{
				List<TN> items = new List<TN>();

				TN item = null;

				// ComponentMap
				if (CtrlMachineData.ComponentMap == null)
					CtrlMachineData.ComponentMap = componentMap = new gdml.Nodes.V01_00.ComponentMap();
				else
					componentMap = CtrlMachineData.ComponentMap;

				// ToolDataMap
				if (CtrlMachineData.ToolDataMap == null)
					CtrlMachineData.ToolDataMap = toolDataMap = new gdml.Nodes.V01_00.ToolDataMap();
				else
					toolDataMap = CtrlMachineData.ToolDataMap;

				// CoordinateSystems
				if (CtrlMachineData.CoordinateSystems == null)
					CtrlMachineData.CoordinateSystems = coordinateSystems = new gdml.Nodes.V02_00.CoordinateSystems();
				else
					coordinateSystems = CtrlMachineData.CoordinateSystems;

				// ReferencePositions
				if (CtrlMachineData.ReferencePositions == null)
					CtrlMachineData.ReferencePositions = referencePositions = new gdml.Nodes.V01_00.ReferencePositions();
				else
					referencePositions = CtrlMachineData.ReferencePositions;

				// Constraints
				if (CtrlMachineData.Constraints == null)
					CtrlMachineData.Constraints = constraints = new gdml.Nodes.V01_00.Constraints();
				else
					constraints = CtrlMachineData.Constraints;


				// All five are marked IsFixed and always appear in this order.
				items.Add(item = TN.Create(componentMap, this, View));
				item.IsFixed = true;

				items.Add(item = TN.Create(toolDataMap, this, View));
				item.IsFixed = true;

				items.Add(item = TN.Create(coordinateSystems, this, View));
				item.IsFixed = true;

				items.Add(item = TN.Create(referencePositions, this, View));
				item.IsFixed = true;

				items.Add(item = TN.Create(constraints, this, View));
				item.IsFixed = true;

				return items;
			}
		}
		#endregion

		#region --- Overrides ---

		// protected

		protected override void CollectInsertableItems(PopupMenuTool popInsertItems, UltraToolbarsManager tbm)
		{
			/* nix */
		}

		// public

		public override bool IsInsertable(Type type, out int maxCount, out bool asReplacement)
		{
			// Rejects every type; together with the throwing InsertItem and AddChild, the five
			// sections are the only children.
			maxCount = 0;
			asReplacement = false;
			return false;
		}

		// internal 

		internal override TN InsertItem(Type type)
		{
			throw new NotSupportedException();
		}

		internal override TN AddChild(gdml.Nodes.__Node child)
		{
			throw new NotSupportedException();
		}

		/// <summary>
		/// Returns -1 for every node, including the fixed sections.
		/// </summary>
		internal override int IndexOf(gdml.Nodes.__Node child)
		{
			return -1;
		}

		internal override void Accept(ALDATO.Visitors.TNVisitorBase visitor)
		{
			visitor.VisitCtrlMachineData(this);
		}

		#endregion

		#region --- Properties ---

		[Category("CAT_CtrlMachineData"), TypeConverter(typeof(MachineCoordinateSystemConverter))]
		[Obsolete("Use 'CoordinateSystems' instead.")]
		public gdml.Nodes.V01_00.MachineCoordinateSystem MachineCoordinateSystem
		{
			get
			{
				return CtrlMachineData.MachineCoordinateSystem;
			}
			set
			{
				// The new value is written first, then a grid refresh and redraw are queued, and
				// last the old and new values are recorded for undo.
				gdml.Nodes.V01_00.MachineCoordinateSystem oldValue = CtrlMachineData.MachineCoordinateSystem;
				CtrlMachineData.MachineCoordinateSystem = value;
				Program.AddUpdateActions(UpdateActions.RefreshPropertyGrid | UpdateActions.Redraw);
				UndoStack.RecordPropertyChanged(Owner,
						this, A.Symbol("MachineCoordinateSystem"),
						oldValue, value);
			}
		}

		[Category("CAT_CtrlMachineData")]
		[Editor(typeof(CollectionEditorEx<Parameters, gdml.Nodes.V01_00.Parameter>), typeof(UITypeEditor))]
		[TypeConverter(typeof(CollectionCountTypeConverter<Parameters, gdml.Nodes.V01_00.Parameter>))]
		public ObservableCollection<gdml.Nodes.V01_00.Parameter> Configuration
		{
			get
			{
				// This is the backing store for all typed parameters below. Entries edited here
				// directly do not pass through SetParameter, so they are not removed when they
				// equal a default.
				return CtrlMachineData.Configuration.Parameters;
			}
		}


		/// <summary>
		/// Reads the DefaultValue attribute from this class's property called name, so name must
		/// equal a property name. With no stored parameter, that default is cast to T. Otherwise a
		/// bool is true only when the stored text equals A.Symbol("true"), an enum is parsed by
		/// member name with Enum.Parse, and anything else goes through Convert.ChangeType with the
		/// invariant culture, e.g. "0.5" gives 0.5 whatever the user's decimal separator is.
		/// </summary>
		private T GetParameter<T>(string name)
		{
			DefaultValueAttribute defaultTec = (from x in GetType().GetProperty(name).GetCustomAttributes(typeof(DefaultValueAttribute), false).OfType<DefaultValueAttribute>() select x).FirstOrDefault();
			gdml.Nodes.V01_00.Parameter technologyParameter = Configuration.FirstOrDefault(p => p.Name == name);

			if (technologyParameter == null)
			{
				return (T)defaultTec.Value;
			}
			else
			{
				if (typeof(T) == typeof(bool))
				{
					if (technologyParameter.Value == A.Symbol("true"))
					{
						return (T)Convert.ChangeType(true, typeof(T));
					}
					else
					{
						return (T)Convert.ChangeType(false, typeof(T));
					}
				}
				if (typeof(T).IsEnum)
				{
					return (T)Enum.Parse(typeof(T), technologyParameter.Value);
				}
				else
				{
					return (T)Convert.ChangeType(technologyParameter.Value, typeof(T), CultureInfo.InvariantCulture);
				}
			}
		}

		/// <summary>
		/// Any existing entry is removed, and a new one is appended only if value differs from the
		/// property's DefaultValue. Setting a default therefore erases the entry, and changing a
		/// value moves it to the end of Configuration. Example: setting lookAheadSize to 1, its
		/// default, removes any stored entry, while setting 4 stores a Parameter whose value is
		/// "4".
		/// </summary>
		private void SetParameter<T>(T value, string name)
		{
			DefaultValueAttribute defaultTec = (from x in GetType().GetProperty(name).GetCustomAttributes(typeof(DefaultValueAttribute), false).OfType<DefaultValueAttribute>() select x).FirstOrDefault();
			bool equalsDefault = object.Equals(value, defaultTec.Value);
			gdml.Nodes.V01_00.Parameter technologyParameter = Configuration.FirstOrDefault(p => p.Name == name);
			if (technologyParameter == null)
			{
				if (!equalsDefault)
					Configuration.Add(MakeParameter(name, value));
			}
			else
			{
				bool removed = Configuration.Remove(technologyParameter);

				if (!equalsDefault)
					Configuration.Add(MakeParameter(name, value));

			}
		}

		/// <summary>
		/// Bools are stored as A.Symbol("true") or A.Symbol("false"), which GetParameter compares
		/// against. Everything else, enums included, is stored through Convert.ToString with the
		/// invariant culture, so an enum stores its member name, which Enum.Parse reads back, and
		/// 0.001 stores "0.001".
		/// </summary>
		private gdml.Nodes.V01_00.Parameter MakeParameter<T>(string name, T value)
		{
			gdml.Nodes.V01_00.Parameter par = new gdml.Nodes.V01_00.Parameter();
			par.Name = name;

			if (typeof(T) == typeof(bool))
			{
				par.Value = System.Convert.ToBoolean(value) ? A.Symbol("true") : A.Symbol("false");
			}
			else
			{
				par.Value = System.Convert.ToString(value, CultureInfo.InvariantCulture);
			}
			return par;
		}

		/// <summary>
		/// The DefaultValue on each typed property serves twice: GetParameter returns it when no
		/// entry is stored, and SetParameter drops any entry equal to it. Its boxed type must match
		/// the property type for that equality to hold, as with 1000d for doubles.
		/// </summary>
		[Category("CAT_RotationDirection")]
		[DefaultValue(ERotationDirection.AS_PROGRAMMED)]
		public ERotationDirection rotationDirectionFeed
		{
			get { return GetParameter<ERotationDirection>(A.Symbol("rotationDirectionFeed")); }
			set { SetParameter<ERotationDirection>(value, A.Symbol("rotationDirectionFeed")); }
		}

		[Category("CAT_RotationDirection")]
		[DefaultValue(ERotationDirection.SHORTEST_WAY_OR_AS_PROGRAMMED)]
		public ERotationDirection rotationDirectionRapid
		{
			get { return GetParameter<ERotationDirection>(A.Symbol("rotationDirectionRapid")); }
			set { SetParameter<ERotationDirection>(value, A.Symbol("rotationDirectionRapid")); }
		}

		/// <summary>
		/// Linear accelerations and decelerations default to 1000, the rotational ones further down
		/// to 360.
		/// </summary>
		[Category("CAT_Accelerations")]
		[DefaultValue(1000d)]
		[TypeConverter(typeof(LinearAccelerationConverter))]
		public double linearFeedMotionAcceleration
		{
			get { return GetParameter<double>(A.Symbol("linearFeedMotionAcceleration")); }
			set { SetParameter<double>(value, A.Symbol("linearFeedMotionAcceleration")); }
		}

		[Category("CAT_Decelerations")]
		[DefaultValue(1000d)]
		[TypeConverter(typeof(LinearAccelerationConverter))]
		public double linearFeedMotionDeceleration
		{
			get { return GetParameter<double>(A.Symbol("linearFeedMotionDeceleration")); }
			set { SetParameter<double>(value, A.Symbol("linearFeedMotionDeceleration")); }
		}

		[Category("CAT_Accelerations")]
		[DefaultValue(1000d)]
		[TypeConverter(typeof(LinearAccelerationConverter))]
		public double circularFeedMotionAcceleration
		{
			get { return GetParameter<double>(A.Symbol("circularFeedMotionAcceleration")); }
			set { SetParameter<double>(value, A.Symbol("circularFeedMotionAcceleration")); }
		}

		[Category("CAT_Decelerations")]
		[DefaultValue(1000d)]
		[TypeConverter(typeof(LinearAccelerationConverter))]
		public double circularFeedMotionDeceleration
		{
			get { return GetParameter<double>(A.Symbol("circularFeedMotionDeceleration")); }
			set { SetParameter<double>(value, A.Symbol("circularFeedMotionDeceleration")); }
		}

		[Category("CAT_Accelerations")]
		[DefaultValue(360d)]
		[TypeConverter(typeof(AngularAccelerationConverter))]
		public double rotationFeedMotionAcceleration
		{
			get { return GetParameter<double>(A.Symbol("rotationFeedMotionAcceleration")); }
			set { SetParameter<double>(value, A.Symbol("rotationFeedMotionAcceleration")); }
		}

		[Category("CAT_Decelerations")]
		[DefaultValue(360d)]
		[TypeConverter(typeof(AngularAccelerationConverter))]
		public double rotationFeedMotionDeceleration
		{
			get { return GetParameter<double>(A.Symbol("rotationFeedMotionDeceleration")); }
			set { SetParameter<double>(value, A.Symbol("rotationFeedMotionDeceleration")); }
		}

		/// <summary>
		/// Unlike the other types, bools are not converted through Convert.ChangeType on read; only
		/// text equal to the "true" symbol counts as true, and any other stored text reads as
		/// false.
		/// </summary>
		[Category("CAT_CtrlMachineDataParameters")]
		[DefaultValue(true)]
		public bool useFeedMotionAcceleration
		{
			get { return GetParameter<bool>(A.Symbol("useFeedMotionAcceleration")); }
			set { SetParameter<bool>(value, A.Symbol("useFeedMotionAcceleration")); }
		}

		[Category("CAT_CtrlMachineDataParameters")]
		[DefaultValue(false)]
		public bool useFeedMotionOverlap
		{
			get { return GetParameter<bool>(A.Symbol("useFeedMotionOverlap")); }
			set { SetParameter<bool>(value, A.Symbol("useFeedMotionOverlap")); }
		}

		[Category("CAT_CtrlMachineDataParameters")]
		[DefaultValue(0.001)]
		[TypeConverter(typeof(TimeConverter))]
		public double minimumMotionDuration
		{
			get { return GetParameter<double>(A.Symbol("minimumMotionDuration")); }
			set { SetParameter<double>(value, A.Symbol("minimumMotionDuration")); }
		}

		/// <summary>
		/// Stored as invariant-culture text and converted back to int on every read.
		/// </summary>
		[Category("CAT_CtrlMachineDataParameters")]
		[DefaultValue(1)]
		public int lookAheadSize
		{
			get { return GetParameter<int>(A.Symbol("lookAheadSize")); }
			set { SetParameter<int>(value, A.Symbol("lookAheadSize")); }
		}

		/// <summary>
		/// Stored by member name; a stored name that the enum does not define makes the getter
		/// throw from Enum.Parse.
		/// </summary>
		[Category("CAT_ToolRadiusCompensation")]
		[DefaultValue(EToolRadiusCompensationInterpolationType.LINEAR)]
		public EToolRadiusCompensationInterpolationType toolRadiusCompensationInterpolationType
		{
			get { return GetParameter<EToolRadiusCompensationInterpolationType>(A.Symbol("toolRadiusCompensationInterpolationType")); }
			set { SetParameter<EToolRadiusCompensationInterpolationType>(value, A.Symbol("toolRadiusCompensationInterpolationType")); }
		}

		[Category("CAT_ToolRadiusCompensation")]
		[DefaultValue(EToolRadiusCompensationInterferenceCheckMode.NOCHECK)]
		public EToolRadiusCompensationInterferenceCheckMode toolRadiusCompensationInterferenceCheckMode
		{
			get { return GetParameter<EToolRadiusCompensationInterferenceCheckMode>(A.Symbol("toolRadiusCompensationInterferenceCheckMode")); }
			set { SetParameter<EToolRadiusCompensationInterferenceCheckMode>(value, A.Symbol("toolRadiusCompensationInterferenceCheckMode")); }
		}

		[Category("CAT_ToolRadiusCompensation")]
		[DefaultValue(EToolRadiusCompensationStartCancelType.A)]
		public EToolRadiusCompensationStartCancelType toolRadiusCompensationStartCancelType
		{
			get { return GetParameter<EToolRadiusCompensationStartCancelType>(A.Symbol("toolRadiusCompensationStartCancelType")); }
			set { SetParameter<EToolRadiusCompensationStartCancelType>(value, A.Symbol("toolRadiusCompensationStartCancelType")); }
		}

		/// <summary>
		/// Read and written like the other typed parameters; it defaults to METRIC when no entry is
		/// stored.
		/// </summary>
		[Category("CAT_CtrlMachineDataParameters")]
		[DefaultValue(EUnitSystem.METRIC)]
		public EUnitSystem unitSystem
		{
			get { return GetParameter<EUnitSystem>(A.Symbol("unitSystem")); }
			set { SetParameter<EUnitSystem>(value, A.Symbol("unitSystem")); }
		}

		#endregion

	}
}
