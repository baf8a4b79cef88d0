/*
 * Wraps a gdml document node so it can be shown in a tree view and a property grid, and links it
 * to a simulation machine node. The static Create overloads reuse a wrapper the view already
 * holds, or build one by reflection from a naming convention and register it with the view.
 * Permissions are copied from the parent at construction, and WrapProperties uses them to hide
 * properties or make them read-only. Changes to visibility, validation state and the machine node
 * notify the owner, the render root or the view so the display can refresh. Static caches hold
 * icons, name-property names and a weak map from machine nodes back to wrappers.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Windows.Forms;

using Aga.Controls.Tree;
using Aga.Controls.Tree.NodeControls;

using BrateTor.SimNCApiBasics;
using BrateTor.SimNCMachineApi;

using gdml.Nodes;
using gdml.Nodes.V01_00;
using gdml.Nodes.V02_00;
using ALDATO.API;

using Infragistics.Shared;
using Infragistics.Win.UltraWinToolbars;

using ALDATO.Design;
using ALDATO.PluginDefs;
using ALDATO.Visitors;
using ALDATO.Properties;
using Global = BrateTor.SimNCMachineApi.Global;
using Resources = ALDATO.Properties.Resources;

namespace ALDATO.TreeNodes
{
  public abstract class TN : ICustomTypeDescriptor, IInvalidatable, API.IMachineNode
  {
    /// <summary>
    /// Icon cache keyed by the type's full name plus suffixes, for example "Full.Name_Locked_Dis".
    /// Null values are stored as well, so a type without an icon resource is looked up only once.
    /// Callers receive the cached bitmap itself.
    /// </summary>
    private static readonly Dictionary<String, Bitmap> iconImages = new Dictionary<String, Bitmap>();
    /// <summary>
    /// Caches, per wrapper type, the name of the property that holds the display name.
    /// GetNodeNamePropertyName fills it lazily, including the "Name" default.
    /// </summary>
    private static Dictionary<Type, String> propertyNameMap = new Dictionary<Type, String>();

    private __Node       gdmlNode;
    private Type         gdmlNodeType;
    private TN           parentTreeNode;
    private ITreeNodeOwner owner;
    private IGdmlView    view;
    private Object       tag;
    private Boolean      isFixed;
    /// <summary>
    /// The constructor replaces this default with the parent's permissions, so only root wrappers
    /// start with All.
    /// </summary>
    private TNPermissions permissions = TNPermissions.All;
    /// <summary>
    /// Indeterminate is never assigned directly here; only CheckVisibility derives it, when the
    /// children disagree.
    /// </summary>
    private CheckState   _isVisible = CheckState.Checked;
    private MessageType  messageType;
    private Image        warningIcon;
    private String       warningText;
    private MachineNodeBase machineNode;
    /// <summary>
    /// Maps machine nodes back to their wrappers. Weak references keep the map from holding
    /// wrappers alive, and dead entries stay until CleanupRegisteredMachineNodes removes them.
    /// </summary>
    private static readonly Dictionary<MachineNodeBase, WeakReference> machineNodeDict = new Dictionary<MachineNodeBase, WeakReference>();
    /// <summary>
    /// Matches one condition of the form name='value'. For example, "id='12'" gives name "id" and
    /// value "12". Whitespace is allowed before the "='" and after the opening quote, but not
    /// between '=' and the quote.
    /// </summary>
    private static readonly Regex rxCondition = new Regex(@"(?'name'\w+)(\s?\='\s?(?'value'[^']*)')", RegexOptions.Compiled);

    [Browsable(false)]
    public virtual __Node GdmlNode
    {
      get { return this.gdmlNode; }
    }

    [Browsable(false)]
    public Type GdmlNodeType
    {
      get { return this.gdmlNodeType; }
    }

    [Browsable(false)]
    public TN ParentTreeNode
    {
      get { return this.parentTreeNode; }
    }

    [Browsable(false)]
    public ITreeNodeOwner Owner
    {
      get
      { return this.owner; }

      // The before and after hooks fire only when a different owner is assigned. Assigning the
      // same owner again does nothing.
      internal set
      {
        if( value != this.owner)
        {
          this.OnBeforeOwnerChanged();
          this.owner = value;
          this.OnAfterOwnerChanged();
        }
      }
    }

    protected virtual void OnBeforeOwnerChanged()
    {
    }

    protected virtual void OnAfterOwnerChanged()
    {
    }

    [Browsable(false)]
    public IGdmlView View
    {
      get { return this.view; }
      internal set { this.view = value; }
    }

    [Browsable(false)]
    public Object Tag
    {
      get { return this.tag; }
      set { this.tag = value; }
    }

    /// <summary>
    /// Subclasses need a non-public constructor with this shape (gdml node, TN), because Create
    /// finds it by reflection. Permissions are copied once here, so later changes on the parent
    /// reach this node only through SetTreePermissions.
    /// </summary>
    protected TN(__Node gdmlNode, TN parentTreeNode)
    {
      this.gdmlNode      = gdmlNode;
      this.gdmlNodeType  = gdmlNode != null ? gdmlNode.GetType() : null;
      this.parentTreeNode = parentTreeNode;
      if( parentTreeNode != null)
        this.permissions = parentTreeNode.Permissions;
    }

    public override string ToString()
    {
      return "{" + gdmlNode.ToString () + "}";
    }


    public static TN Create(Type tnType, __Node gdmlNode, TN parentTreeNode, IGdmlView view)
    {
      // Uses the parent's Owner, so parentTreeNode must not be null for this overload.
      return TN.Create(tnType, gdmlNode, parentTreeNode, view, parentTreeNode.Owner);
    }

    public static TN Create(Type tnType, __Node gdmlNode, TN parentTreeNode, IGdmlView view, ITreeNodeOwner owner)
    {
      // Looks for a non-public instance constructor that accepts the runtime type of gdmlNode and
      // a TN.
      System.Reflection.ConstructorInfo ci = tnType.GetConstructor(
        System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance,
        null,
        new Type [] { gdmlNode.GetType(), typeof(TN) },
        null
        );
      if( ci == null)
      {
        throw new InvalidOperationException();
      }

      // Owner is set after construction, so OnBeforeOwnerChanged and OnAfterOwnerChanged run for
      // the new wrapper whenever owner is not null. This overload does not register the wrapper
      // with the view.
      TN retVal = ci.Invoke(new object [] {gdmlNode, parentTreeNode}) as TN;
      retVal.Owner = owner;
      retVal.View  = view;
      return retVal;
    }

    public static TN Create(__Node gdmlNode, TN parentTreeNode, IGdmlView view)
    {
      // Uses the parent's owner field, so parentTreeNode must not be null here.
      return Create(gdmlNode, parentTreeNode, view, parentTreeNode.owner);
    }

    public static TN Create(__Node gdmlNode, TN parentTreeNode, IGdmlView view, ITreeNodeOwner owner)
    {
      if( gdmlNode == null) return null;

      // The view's cache is checked first, so each gdml node gets one wrapper per view. Only newly
      // built wrappers are registered through TNRegister below.
      TN retVal = view.TNFromGdmlNode (gdmlNode);
      if (retVal != null)
        return retVal;

      // The wrapper type is derived by naming convention. A gdml type "gdml.Nodes.V02_00.KeyNode"
      // maps to "ALDATO.TreeNodes.V02_00.TN_KeyNode". Passing true to Type.GetType makes a missing
      // wrapper class throw instead of returning null.
      string[] tokens = gdmlNode.GetType().FullName.Split('.');
      // tokens[2] is the third namespace segment, for example "V02_00". The node's type therefore
      // needs at least three namespace parts.
      retVal =  TN.Create(Type.GetType(string.Format("ALDATO.TreeNodes.{0}.TN_{1}",tokens[2], gdmlNode.GetType().Name), true), gdmlNode, parentTreeNode, view, owner);
      view.TNRegister (retVal);
      return retVal;
    }

    [Browsable(false)]
    public String TypeName
    {
      get{ return __Node.GetFriendlyNodeName(this.gdmlNodeType); }
    }

    /// <summary>
    /// Builds or fetches an icon. The disabled variant is derived from the plain enabled icon and
    /// recolored to gray. The lock and link overlays are drawn once, onto the freshly built bitmap
    /// for that key.
    /// </summary>
    public static Image GetImageForType(Type type, Boolean disabled, Boolean locked, Boolean asLink = false)
    {
      Bitmap img = null;

      if( type == null) return null;

      // Example: a locked, disabled type gives "Full.Name_Locked" here and "Full.Name_Locked_Dis"
      // after the branch below.
      String key = type.FullName + (locked ? "_Locked" : "") + (asLink ? "_Link" : "");

      // justBuilt limits overlay drawing to bitmaps created in this call. Cache hits already carry
      // their overlays.
      Boolean justBuilt = false;
      if (disabled)
      {
        key += "_Dis";

        if (iconImages.TryGetValue(key, out img) == false)
        {
          justBuilt = true;
          // Recurses for the unlocked, unlinked enabled icon so the gray base has no overlay. The
          // overlays requested for this key are added afterwards.
          var enImg = GetImageForType(type, false, locked, false);
          if (enImg == null)
            return null;
          // Copying keeps the cached enabled bitmap from being touched. The grayscale image is
          // drawn into a separate blank bitmap of the same size.
          var normImg = new Bitmap(enImg);
          iconImages[key] = img = new Bitmap(normImg.Width, normImg.Height);
          var grayMatrix = new ColorMatrix();
          // Each matrix row is an input channel, and all three output channels get 0.299 R + 0.587
          // G + 0.114 B. Alpha passes through unchanged, so transparency is kept.
          grayMatrix.Matrix00 = grayMatrix.Matrix01 = grayMatrix.Matrix02 = 0.299f;
          grayMatrix.Matrix10 = grayMatrix.Matrix11 = grayMatrix.Matrix12 = 0.587f;
          grayMatrix.Matrix20 = grayMatrix.Matrix21 = grayMatrix.Matrix22 = 0.114f;
          var attrs = new ImageAttributes();
          attrs.SetColorMatrix(grayMatrix);
          using (var grpGray = Graphics.FromImage(img))
          {
            // Source and target are the same size, so nearest-neighbor copies pixels without
            // blending them.
            grpGray.InterpolationMode = InterpolationMode.NearestNeighbor;
            grpGray.DrawImage(normImg,
                              new Rectangle(0, 0, normImg.Width, normImg.Height),
                              0, 0,
                              normImg.Width, normImg.Height,
                              GraphicsUnit.Pixel,
                              attrs);
          }
        }

      }
      else
      {
        key += "_En";
        if (iconImages.TryGetValue(key, out img) == false)
        {
          justBuilt = true;

          // Icons are embedded resources named "ALDATO.TreeNodes.<TypeName>.ico" in the type's
          // assembly. If there is none, null is cached so the lookup is not repeated.
          var imageStream = type.Assembly.GetManifestResourceStream("ALDATO.TreeNodes." + type.Name + ".ico");
          if (imageStream != null)
            iconImages[key] = img = Image.FromStream(imageStream) as Bitmap;
          else
            iconImages[key] = img = null;
        }
      }
      // Overlays are drawn in place on the cached bitmap at its top-left corner, unscaled.
      if( justBuilt && img != null)
      {
        using(Graphics g = Graphics.FromImage(img))
        {
          // A missing enabled icon leaves the disabled icon null as well.
          if( locked)
            g.DrawImageUnscaled(Properties.Resources.LockedOlv16, 0, 0);
          if( asLink)
            g.DrawImageUnscaled(Properties.Resources.__Link16, 0, 0);
        }
      }
      return img;
    }

    [Browsable(false)]
    public TNPermissions Permissions
    {
      get { return this.permissions; }
      set { this.permissions = value; }
    }

    [Browsable(false)]
    public Boolean IsFixed
    {
      get { return this.isFixed; }
      set { this.isFixed = value; }
    }

    /// <summary>
    /// Overwrites the permissions of this node and of every descendant, whatever each one had
    /// before.
    /// </summary>
    internal void SetTreePermissions(TNPermissions permissions)
    {
      this.permissions = permissions;
      foreach(var child in Children)
      {
        child.SetTreePermissions(permissions);
      }
    }

    [Browsable(false)]
    public virtual Boolean MayView
    {
      get
      {
        return (this.permissions & TNPermissions.View) == TNPermissions.View;
      }
    }

    [Browsable(false)]
    public virtual Boolean MayEdit
    {
      get
      {
        return (this.permissions & TNPermissions.Edit) == TNPermissions.Edit;
      }
    }

    [Browsable(false)]
    public virtual Boolean MayDelete
    {
      get
      {
        // A fixed node can never be deleted, whatever its permission bits are.
        return !this.IsFixed && (this.permissions & TNPermissions.Delete) == TNPermissions.Delete;
      }
    }

    [Browsable(false)]
    public virtual Boolean MayCopy
    {
      get
      {
        // Fixed nodes are excluded from copying in the same way as from deleting.
        return !this.IsFixed && (this.permissions & TNPermissions.Copy) == TNPermissions.Copy;
      }
    }

    [Browsable(false)]
    public virtual Boolean IsLeaf
    {
      get{ return false; }
    }

    [Browsable(false)]
    public virtual Image nc_NodeIcon
    {
      get
      {
        // The lock overlay follows the nearest V02_00 KeyNode at or above this gdml node. The icon
        // is grayed out when the Edit bit is missing.
        KeyNode currentSpaceKeyNode = FindKN(gdmlNode);
        var isLocked = (currentSpaceKeyNode != null && currentSpaceKeyNode.WasEncrypted);
        return GetImageForType(gdmlNodeType, (this.permissions & TNPermissions.Edit) == 0, isLocked);
      }
    }

    [Browsable(false)]
    public CheckState IsVisible
    {
      get { return this._isVisible; }

      // Setting a value pushes it down to every descendant, then the ancestors recompute their
      // state. Example: with children A and B both Unchecked, setting Checked first updates A; the
      // recheck sees A Checked and B Unchecked and briefly gives Indeterminate. Updating B then
      // yields Checked.
      set
      {
        // Indeterminate is rejected because it can only be derived from mixed children.
        if( value == CheckState.Indeterminate)
          throw new InvalidOperationException();

        if(value == this._isVisible) return;

        this._isVisible = value;
        foreach (TN child in this.Children)
        {
          child.IsVisible = value;
        }
        if (this.parentTreeNode != null)
          this.parentTreeNode.CheckVisibility();
      }
    }

    /// <summary>
    /// Takes the children's common state, or Indeterminate at the first child that differs. With no
    /// children the node keeps its own value. The recheck then moves up to the root.
    /// </summary>
    private void CheckVisibility()
    {
      Boolean first = true;
      foreach (var child in Children)
      {
        if( first )
        {
          this._isVisible = child._isVisible;
        }
        else if( this._isVisible != child._isVisible)
        {
          this._isVisible = CheckState.Indeterminate;
          break;
        }
        first = false;
      }
      if (this.parentTreeNode != null)
        this.parentTreeNode.CheckVisibility();
    }

    [Browsable(false)]
    public virtual Image nc_Visible
    {
      get
      {
        // Indeterminate falls through to the partially-visible icon.
        switch(this._isVisible)
        {
        case CheckState.Unchecked:
          return Resources.NodeHidden16;

        case CheckState.Checked:
          return Resources.NodeVisible16;
        }
        return Resources.NodePartiallyVisible16;
      }
    }

    [Browsable(false)]
    public MessageType MessageType
    {
      get{ return this.messageType; }
    }

    [Browsable(false)]
    public String WarningText
    {
      get{ return this.warningText; }
    }

    [Browsable(false)]
    public virtual Image nc_NodeInfoIcon
    {
      get
      {
        if (warningIcon != null)
          return warningIcon;
        return null;
      }
    }

    /// <summary>
    /// Assigns the value and notifies the owner only when object.Equals reports a change. Each
    /// changed field sends its own notification, so one SetInvalid call can notify several times,
    /// and Owner must be set whenever a value changes.
    /// </summary>
    private void OnNodesMaybeChanged<T>(ref T variable, T value)
    {
      if( !object.Equals(variable, value))
      {
        variable = value;
        this.Owner.OnNodesChanged(GdmlNode);
      }
    }

    internal void SetValid()
    {
      this.OnNodesMaybeChanged(ref this.messageType, MessageType.Success);
      this.OnNodesMaybeChanged(ref this.warningIcon, null);
      this.OnNodesMaybeChanged(ref this.warningText, null);
    }

    /// <summary>
    /// Example: SetInvalid(Error, "Missing {0}", "axis") sets type Error, the Error16 icon and the
    /// text "Missing axis". A null format gives empty text, which leaves IsInvalid false.
    /// </summary>
    internal void SetInvalid(MessageType messageType, String format, params Object [] args)
    {
      this.OnNodesMaybeChanged(ref this.messageType, messageType);
      switch (messageType)
      {
        case MessageType.Error:
        this.OnNodesMaybeChanged(ref this.warningIcon, Resources.Error16);
        break;

        case MessageType.Information:
        this.OnNodesMaybeChanged(ref this.warningIcon, Resources.Information16);
        break;

        // Success clears icon and text through SetValid. The text is then set again from format, so a
        // non-empty format still leaves IsInvalid true.
        case MessageType.Success:
        this.SetValid();
        break;

        default:
        this.OnNodesMaybeChanged(ref this.warningIcon, Resources.Warning16);
        break;
      }
      this.OnNodesMaybeChanged(ref this.warningText, String.Format(format ?? "", args));
    }

    [Browsable(false)]
    internal Boolean IsInvalid
    {
      // Depends only on the text. An Information message with text also counts as invalid.
      get { return !String.IsNullOrEmpty(this.warningText); }
    }

    /// <summary>
    /// Returns this node or its nearest ancestor that is a V02_00 KeyNode, or null at the top of
    /// the gdml tree. gdmlNode must not be null.
    /// </summary>
    private gdml.Nodes.V02_00.KeyNode FindKN(__Node gdmlNode)
    {
      if( gdmlNode is gdml.Nodes.V02_00.KeyNode)
        return gdmlNode as gdml.Nodes.V02_00.KeyNode;

      if( gdmlNode.Parent == null) return null;

      return FindKN(gdmlNode.Parent);
    }

    [Browsable(false)]
    public virtual String nc_NodeTypeName
    {
      get
      {
        return gdml.Nodes.__Node.GetFriendlyNodeName(gdmlNodeType);
      }
    }

    [Browsable(false)]
    public virtual String nc_NodeName
    {
      // A fixed name from the wrapper type's attribute wins. Otherwise the named property is read
      // through the wrapped descriptors, so a node without View permission shows an empty name.
      get
      {
        String nodeName = "";
        String fixedNodeName = GetFixedNodeName();
        if (fixedNodeName != null)
          nodeName += fixedNodeName;
        else
        {
          String propName = GetNodeNamePropertyName();
          PropertyDescriptor pd = GetProperties().Find(propName, false);
          if( pd != null)
            nodeName += pd.GetValue(this);
        }
        return nodeName;
      }
      // Writes through the property named by the attribute or "Name", even when a fixed name is
      // shown. The configuration panel is queued for update only when that property exists.
      set
      {
        String propName = GetNodeNamePropertyName();
        PropertyDescriptor pd = GetProperties().Find(propName, false);
        if( pd != null)
        {
          pd.SetValue(this, value);
          Program.AddUpdateActions(UpdateActions.ConfigurationPanel);
        }
      }
    }

    protected static String GetFixedNodeName(Type type)
    {
      // Inherited attributes count, so an attribute on a base wrapper class applies to subclasses.
      // Only the first one is used.
      Object[] attribList = type.GetCustomAttributes(typeof(FixedNodeNameAttribute), true);
      if( attribList.Length > 0)
        return (attribList[0] as FixedNodeNameAttribute).NodeName;
      return null;
    }

    protected virtual String GetFixedNodeName()
    {
      return GetFixedNodeName(this.GetType());
    }

    private static String GetNodeNamePropertyName(Type type)
    {
      String propName;
      if(propertyNameMap.TryGetValue(type, out propName) == false)
      {
        Object[] attribList = type.GetCustomAttributes(typeof(NodeNamePropertyAttribute), true);
        if( attribList.Length > 0)
          propName = (attribList[0] as NodeNamePropertyAttribute).PropertyName;

        // A missing attribute or an empty PropertyName falls back to "Name". The fallback is
        // cached as well.
        if( String.IsNullOrEmpty(propName))
          propName = "Name";

        propertyNameMap[type] = propName;
      }
      return propName;
    }

    private String GetNodeNamePropertyName()
    {
      return GetNodeNamePropertyName(this.GetType());
    }

    /// <summary>
    /// Plain reflection on the wrapper type, so RealNodeName bypasses the permission filtering in
    /// WrapProperties. It expects the property to exist.
    /// </summary>
    public System.Reflection.PropertyInfo GetNodeNameProperty()
    {
      return this.GetType().GetProperty(this.GetNodeNamePropertyName());
    }

    [Browsable(false)]
    public String RealNodeName
    {
      get{ return GetNodeNameProperty().GetValue(this, null) as String;}
      set{ GetNodeNameProperty().SetValue(this, value, null);}
    }

    /// <summary>
    /// Extra image columns. They return null here, and subclasses can override them.
    /// </summary>
    [Browsable(false)]
    public virtual Image nc_X1
    {
      get
      {
        return null;
      }
    }

    [Browsable(false)]
    public virtual Image nc_X2
    {
      get
      {
        return null;
      }
    }

    [Browsable(false)]
    public virtual Image nc_X3
    {
      get
      {
        return null;
      }
    }

    /// <summary>
    /// A press on the visibility column is marked handled. Every other column is left to the tree
    /// control.
    /// </summary>
    internal virtual void NodeControlMouseDown(TreeNodeAdvMouseEventArgs e)
    {
      BindableControl bc = e.Control as BindableControl;
      if( bc != null)
      {
        if( bc.DataPropertyName == "nc_Visible")
        {
          e.Handled = true;
          return;
        }
      }
      e.Handled = false;
    }

    /// <summary>
    /// Clicking the visibility column makes a Checked node Unchecked. Unchecked and Indeterminate
    /// both become Checked. The control is then repainted and the owner refreshes render
    /// properties.
    /// </summary>
    internal virtual void NodeControlClicked(TreeNodeAdvMouseEventArgs e)
    {
      BindableControl bc = e.Control as BindableControl;
      if( bc != null)
      {
        if( bc.DataPropertyName == "nc_Visible")
        {
          if( this._isVisible == CheckState.Checked)
            IsVisible = CheckState.Unchecked;
          else
            IsVisible = CheckState.Checked;

          e.Handled = true;

          bc.Parent.Invalidate();
          this.Owner.SetRenderProperties();

          return;
        }
      }

      e.Handled = false;
    }

    internal virtual void NodeControlDoubleClicked(TreeNodeAdvMouseEventArgs e)
    {
      e.Handled = false;
    }

    /// <summary>
    /// The ICustomTypeDescriptor members pass noCustomTypeDesc = true, so TypeDescriptor does not
    /// call back into this implementation and recurse.
    /// </summary>
    public virtual AttributeCollection GetAttributes()
    {
      return TypeDescriptor.GetAttributes(this, true);
    }

    public virtual String GetClassName()
    {
      return TypeDescriptor.GetClassName(this, true);
    }

    public virtual String GetComponentName()
    {
      return TypeDescriptor.GetComponentName(this, true);
    }

    public virtual TypeConverter GetConverter()
    {
      return TypeDescriptor.GetConverter(this, true);
    }

    public virtual EventDescriptor GetDefaultEvent()
    {
      return TypeDescriptor.GetDefaultEvent(this, true);
    }

    public virtual PropertyDescriptor GetDefaultProperty()
    {
      return TypeDescriptor.GetDefaultProperty(this, true);
    }

    public virtual Object GetEditor(Type editorBaseType)
    {
      return TypeDescriptor.GetEditor(this, editorBaseType, true);
    }

    public virtual EventDescriptorCollection GetEvents(Attribute[] attributes)
    {
      return TypeDescriptor.GetEvents(this, attributes, true);
    }

    public virtual EventDescriptorCollection GetEvents()
    {
      return TypeDescriptor.GetEvents(this, true);
    }

    public virtual PropertyDescriptorCollection GetProperties(Attribute[] attributes)
    {
      // Both GetProperties overloads go through WrapProperties, so every consumer sees the
      // permission-filtered set.
      PropertyDescriptorCollection pdc = TypeDescriptor.GetProperties(this, attributes, true);
      return pdc = WrapProperties(pdc);
    }

    public virtual PropertyDescriptorCollection GetProperties()
    {
      PropertyDescriptorCollection pdc = TypeDescriptor.GetProperties(this, true);
      return pdc = WrapProperties(pdc);
    }

    /// <summary>
    /// Without View permission the result is empty. Otherwise every property is wrapped in a
    /// GdmlPropertyDescriptor bound to this wrapper, and made read-only when Edit is missing.
    /// </summary>
    protected virtual PropertyDescriptorCollection WrapProperties(PropertyDescriptorCollection pdc1)
    {
      PropertyDescriptorCollection pdc2 = new PropertyDescriptorCollection(new PropertyDescriptor[0], false);

      if( this.MayView )
      {
        foreach(PropertyDescriptor pd1 in pdc1)
        {
          GdmlPropertyDescriptor  gpd = new GdmlPropertyDescriptor(pd1, new Attribute[0]);
          gpd.Component = this;

          gpd.ReadOnly = !this.MayEdit;

          int idx = pdc2.Add(gpd);
        }

      }
      return pdc2;
    }

    /// <summary>
    /// Property values are read from and written to the wrapper, not the gdml node.
    /// </summary>
    public virtual Object GetPropertyOwner(PropertyDescriptor pd)
    {
      return this;
    }

    /// <summary>
    /// The Insert submenu is filled by the subclass, enabled only with Edit permission, and added
    /// only if it has items. The transformation entry is added just for ITransformable wrappers.
    /// </summary>
    internal virtual void FillContextMenu(PopupMenuTool contextMenu, UltraToolbarsManager tbm)
    {
      PopupMenuTool popInsertItems = Program.GetPopupMenu("POP_tni_insertItems", tbm);
      this.CollectInsertableItems(popInsertItems, tbm);
      popInsertItems.SharedProps.Enabled = this.MayEdit;

      // The tag tells the insert handler which wrapper is the parent. The index is Int16.MaxValue
      // rather than a specific position.
      popInsertItems.Tag = new InsertNodeData(){Parent = this, Index = Int16.MaxValue};

      if( popInsertItems.Tools.Count > 0)
        contextMenu.Tools.Add(popInsertItems);


      if( this is ITransformable)
      {
        int idx = contextMenu.Tools.Add(Program.GetButton<ButtonTool>("MI_tnr_createTransformation", tbm));
      }
    }

    internal class InsertNodeData
    {
      public TN Parent{get; set;}
      public int Index{get; set;}
    }

    /// <summary>
    /// Keeps one button per key "BTN_IFT_" + type name. Caption and icon are set only when the
    /// button is first created. Types with the same short name in different namespaces, such as the
    /// two RotationAxis types, share one button.
    /// </summary>
    protected ButtonTool GetItemForType(Type type, UltraToolbarsManager tbm)
    {
      String key = "BTN_IFT_" + type.Name;
      String caption = gdml.Nodes.__Node.GetFriendlyNodeName(type);

      ButtonTool retVal = null;
      if( tbm.Tools.IndexOf(key) >= 0)
        retVal = tbm.Tools[key] as ButtonTool;
      else
      {
        retVal = new ButtonTool(key);

        retVal.SharedProps.ShowInCustomizer = false;

        retVal.SharedProps.Caption = caption;
        retVal.SharedProps.AppearancesSmall.Appearance.Image = GetImageForType(type, false, false);

        int idx = tbm.Tools.Add(retVal);
      }
      return retVal;
    }

    /// <summary>
    /// Setting newGroup to true starts a group. AddInsertTool marks only the first item that is
    /// actually inserted, so an empty group adds no separator. For RotationAxis and
    /// ComponentReference, the version is chosen by the owner document type; for other owners they
    /// are skipped.
    /// </summary>
    protected void CollectChildNodeTypes(PopupMenuTool popInsertItems, UltraToolbarsManager tbm)
    {
      Boolean newGroup = false;

      this.AddInsertTool(ref newGroup, popInsertItems, typeof(gdml.Nodes.V01_00.Group), tbm);
      newGroup = true;
      this.AddInsertTool(ref newGroup, popInsertItems, typeof(gdml.Nodes.V01_00.Shape), tbm);
      this.AddInsertTool(ref newGroup, popInsertItems, typeof(gdml.Nodes.V01_00.WorkpieceShape), tbm);
      this.AddInsertTool(ref newGroup, popInsertItems, typeof(gdml.Nodes.V01_00.CutterShape), tbm);
      newGroup = true;
      this.AddInsertTool(ref newGroup, popInsertItems, typeof(gdml.Nodes.V01_00.LinearAxis), tbm);
      if( this.Owner is GdmlDocument_V01_00)
        this.AddInsertTool(ref newGroup, popInsertItems, typeof(gdml.Nodes.V01_00.RotationAxis), tbm);
      else if ( this.Owner is GdmlDocument_V02_00)
        this.AddInsertTool(ref newGroup, popInsertItems, typeof(gdml.Nodes.V02_00.RotationAxis), tbm);
      newGroup = true;
      this.AddInsertTool(ref newGroup, popInsertItems, typeof(gdml.Nodes.V01_00.Adapter), tbm);
      if( this.Owner is GdmlDocument_V01_00)
        this.AddInsertTool(ref newGroup, popInsertItems, typeof(gdml.Nodes.V01_00.ComponentReference), tbm);
      else if( this.Owner is GdmlDocument_V02_00)
        this.AddInsertTool(ref newGroup, popInsertItems, typeof(gdml.Nodes.V02_00.ComponentReference), tbm);
      newGroup = true;
      this.AddInsertTool(ref newGroup, popInsertItems, typeof(gdml.Nodes.V01_00.ToolAdapter), tbm);
      this.AddInsertTool(ref newGroup, popInsertItems, typeof(gdml.Nodes.V01_00.WorkpieceAdapter), tbm);
      this.AddInsertTool(ref newGroup, popInsertItems, typeof(gdml.Nodes.V01_00.HolderAdapter), tbm);
      this.AddInsertTool(ref newGroup, popInsertItems, typeof(gdml.Nodes.V01_00.FixtureAdapter), tbm);
      this.AddInsertTool(ref newGroup, popInsertItems, typeof(gdml.Nodes.V01_00.JawAdapter), tbm);
      this.AddInsertTool(ref newGroup, popInsertItems, typeof(gdml.Nodes.V02_00.CutterAdapter), tbm);
      newGroup = true;
      this.AddInsertTool(ref newGroup, popInsertItems, typeof(gdml.Nodes.V01_00.Tool), tbm);
      this.AddInsertTool(ref newGroup, popInsertItems, typeof(gdml.Nodes.V01_00.Workpiece), tbm);
      this.AddInsertTool(ref newGroup, popInsertItems, typeof(gdml.Nodes.V01_00.Holder), tbm);
      this.AddInsertTool(ref newGroup, popInsertItems, typeof(gdml.Nodes.V01_00.Fixture), tbm);
      this.AddInsertTool(ref newGroup, popInsertItems, typeof(gdml.Nodes.V01_00.Jaw), tbm);
      this.AddInsertTool(ref newGroup, popInsertItems, typeof(gdml.Nodes.V02_00.Cutter), tbm);
      newGroup = true;
      this.AddInsertTool(ref newGroup, popInsertItems, typeof(gdml.Nodes.V01_00.Magazine), tbm);
      this.AddInsertTool(ref newGroup, popInsertItems, typeof(gdml.Nodes.V01_00.ToolCarrier), tbm);
    }

    private void AddInsertTool(ref Boolean newGroup, PopupMenuTool popInsertItems, Type t, UltraToolbarsManager tbm)
    {
      Int32 maxCount;
      Boolean asReplacement;
      // Only the yes/no answer from IsInsertable matters here. maxCount and asReplacement are not
      // consulted.
      if( this.IsInsertable(t, out maxCount, out asReplacement))
      {
        int idx = popInsertItems.Tools.Add(this.GetItemForType(t, tbm));
        if( newGroup)
        {
          popInsertItems.Tools[idx].InstanceProps.IsFirstInGroup = true;
          newGroup = false;
        }
      }
    }

    [Browsable(false)]
    public virtual Boolean HasSingleChild
    {
      get {return false;}
    }

    internal virtual TN AddChild(int index, Type type, __Node child)
    {
      // Create returns the view's existing wrapper for this child if there is one. The owner is
      // told the position that IndexOf reports, not the index argument.
      TN retVal = Create(child, this, this.View);
      this.Owner.OnNodesInserted(this.IndexOf(child), child);
      if( this.RenderRoot != null)
      {
        RenderRoot.InvalidateRenderRoot();
      }
      return retVal;
    }

    internal virtual TN RemoveChild(__Node child)
    {
      // Create fetches the registered wrapper when the view has one. That wrapper is what the
      // owner receives as removed.
      TN retVal = TN.Create(child, this, View);
      Owner.OnNodesRemoved(retVal);
      if( this.RenderRoot != null)
      {
        RenderRoot.InvalidateRenderRoot();
      }
      return retVal;
    }

    internal void RemoveAllChildren()
    {
      // Works on a snapshot, so the loop is not affected if Children changes while children are
      // removed.
      List<TN> children = new List<TN>(this.Children);
      foreach (TN child in children)
      {
        TN tn = this.RemoveChild(child.GdmlNode);
      }
    }

    [Browsable(false)]
    public Int32 Index
    {
      get
      {
        TN parentTN = this.ParentTreeNode;
        // A root wrapper has no parent and reports -1.
        if( parentTN == null) return -1;
        return parentTN.IndexOf(gdmlNode);
      }
    }

    protected Boolean PromptReplace(Type targetType, __Node node)
    {
      // Returns true without asking when either argument is null. Otherwise it returns true only
      // when the user answers Yes.
      if( targetType == null || node == null) return true;

      String caption = String.Format(Resources.MSG_ReplaceNode, __Node.GetFriendlyNodeName(targetType), __Node.GetFriendlyNodeName(node.GetType()));
      return MessageBox.Show(Program.mainForm, caption, Resources.AppName, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes;
    }

    [Browsable(false)]
    public virtual Boolean IsLeafNode
    {
      get{ return false;}
    }
    [Browsable(false)]
    public abstract IList<TN> Children{get;}

    protected abstract void CollectInsertableItems(PopupMenuTool popInsertItems, UltraToolbarsManager tbm);

    public abstract Boolean IsInsertable(Type type, out Int32 maxCount, out Boolean asReplacement);
    internal abstract TN InsertItem(Type type);
    internal abstract TN AddChild(__Node child);
    internal abstract Int32 IndexOf(__Node child);
    internal abstract void Accept(TNVisitorBase visitor);

    [Browsable(false)]
    public virtual Type MachineNodeType{get;}

    internal static TN FromMachineNode(MachineNodeBase machineNode)
    {
      // Only nodes that are BaseClass instances are looked up. Unregistered nodes and collected
      // wrappers both give null.
      if ((machineNode as BaseClass) == null)
        return null;
      WeakReference wr;
      bool f = machineNodeDict.TryGetValue(machineNode, out wr);
      return wr?.Target as TN;
    }

    internal static void RegisterMachineNode(TN tn, MachineNodeBase machineNode)
    {
      // A null wrapper is ignored. Registering a machine node again replaces its earlier entry.
      if( tn != null)
        machineNodeDict[machineNode] = new WeakReference(tn);
    }

    internal static void UnregisterMachineNode(MachineNodeBase machineNode)
    {
      machineNodeDict.Remove(machineNode);
    }

    internal static void CleanupRegisteredMachineNodes()
    {
      // Removes entries whose wrapper has been collected. Without this call their machine node
      // keys stay in the map.
      var nodesToCleanup = machineNodeDict.Where(kv => !kv.Value.IsAlive).Select(kv => kv.Key).ToArray();
      foreach (var mn in nodesToCleanup)
        machineNodeDict.Remove(mn);
    }

    protected MachineNodeBase MachineNode
    {
      get
      {
        // The machine node is created lazily, and again whenever the old one is no longer valid.
        // If MachineNodeType is null, the existing field, which may be null or invalid, is
        // returned unchanged.
        if( machineNode == null ||
            machineNode.IsValid == false)
        {
          if( MachineNodeType != null)
          {
            // Calls the type's public static Create. Reflection copies a ref or out argument back
            // into paramVals, which is why the new node is read from paramVals[0] instead of from
            // result.
            MethodInfo mi = MachineNodeType.GetMethod("Create", BindingFlags.Static | BindingFlags.Public);
            Object[] paramVals = new Object[]{machineNode};

            Object result = mi.Invoke(null, paramVals);

            this.machineNode = paramVals[0] as MachineNodeBase;
            // Properties are applied before the node is registered. Each recreation runs
            // SetMachineNodeProperties again.
            this.SetMachineNodeProperties(this.machineNode);

            RegisterMachineNode(this, this.machineNode);
          }
        }
        return this.machineNode;
      }
    }

    public MachineNodeBase GetMachineNode()
    {
      return this.MachineNode;
    }

    [Browsable(false)]
    protected T MN<T>() where T:MachineNodeBase
    {
      // Returns null when the machine node is not of type T.
      return GetMachineNode() as T;
    }


    /// <summary>
    /// Hook called on every newly created machine node.
    /// </summary>
    public virtual void SetMachineNodeProperties(MachineNodeBase thisNode)
    {
    }

    public void Invalidate(object sender, EventArgs e)
    {
      Invalidate();
    }

    /// <summary>
    /// Rebuilds an existing machine node in place. It records the node's slot in the active view,
    /// detaches the children and the node itself, and destroys it. It then creates a replacement,
    /// reattaches parent and children, and puts the replacement in the same slot. The view
    /// refreshes render properties in every case.
    /// </summary>
    public virtual void Invalidate()
    {
      EResult result;
      if( machineNode != null)
      {     //  Wenn eine Machine - Node vorhanden ist muss diese geupdatet werden
            //  Löschen
            //  Neues Anlegen

        var avti = Owner.ActiveGdmlView;
        var nodeIdx = avti.CurrentNodes.IndexOf(this.machineNode);

        MachineNodeParentBase parMachNode = machineNode as MachineNodeParentBase;

        
        // Children are detached before the destroy call so they can be reattached to the new node
        // afterwards.
        MachineNodeBase[] children = null;

        if( parMachNode != null)
        {
          List<MachineNodeBase> machNodes = new List<MachineNodeBase>();
          MachineNodeBase childMachNode;
          result = parMachNode.GetFirstChild(out childMachNode);
          while( childMachNode != null)
          {
            machNodes.Add(childMachNode);
            result = parMachNode.GetNextChild(childMachNode, out childMachNode);
          }
          children = machNodes.ToArray();
          result = parMachNode.RemoveAllChildren();
        }

        // parMachNode is reused: from here on it holds the node's parent, not the cast of the node
        // itself.
        result = machineNode.GetParent(out parMachNode);
        if( parMachNode != null)
        {
          parMachNode.RemoveChild(machineNode);
        }

        try
        {
          result = Global.DestroyRecursive(machineNode);
        }
        catch (BrateTor.SimNCException)
        {
          // Exceptions of this type are caught, and rebuilding continues.
          Debugger.Break();
        }


        TN.UnregisterMachineNode(machineNode);
        // Clearing the field makes GetMachineNode create a new node instead of returning the
        // destroyed one.
        machineNode = null;    // neu anlegen
        this.machineNode = this.GetMachineNode();

        if( parMachNode != null)
          result = parMachNode.AddChild(machineNode);

        if( children != null)
        {
          foreach(MachineNodeBase childMachNode in children)
            result = (machineNode as MachineNodeParentBase).AddChild(childMachNode);
        }

        // nodeIdx is -1 when the old node was not in the current list. GetMachineNode now returns
        // the new, valid node without creating another.
        if( nodeIdx != -1)
          avti.CurrentNodes[nodeIdx] = this.GetMachineNode();

        if( this.RenderRoot != null)
        {
          this.RenderRoot.InvalidateRenderRoot();
        }
      }
      View.SetRenderProperties();
    }

    [Browsable(false)]
    public Int64 Id
    {
      get
      {
        // -1 stands for a wrapper without a gdml node.
        if (gdmlNode != null)
          return gdmlNode.NodeID;
        return -1;
      }
    }

    [Browsable(false)]
    public IRenderRoot RenderRoot
    {
      get
      {
        // The search starts with this node itself, so a wrapper that is an IRenderRoot returns
        // itself.
        for (TN parent = this; parent != null; parent = parent.ParentTreeNode)
        {
          IRenderRoot prv = parent as IRenderRoot;
          if (prv != null)
            return prv;
        }
        return null;
      }
    }

    public TN FindNodeByName(String nodeName)
    {
      VFindByName finder;
      // Names without a leading "/" are aliases, resolved through the selected configuration. A
      // missing configuration or unknown alias gives null. The search starts from the view's root
      // tree node.
      if( !nodeName.StartsWith("/"))
      {
        Configuration cfg = this.Owner.SelectedConfiguration;
        if( cfg == null) return null;
        nodeName = cfg.Alias[nodeName];
        if( nodeName == null) return null;
      }
      finder = new VFindByName();
      if (finder.Apply(this.View.TreeNode, nodeName, true, false, false, true))
        return finder.FoundNode;
      return null;
    }

    public Boolean ContainsNode(TN tn)
    {
      // Depth-first search over descendants, excluding this node. The == comparison is reference
      // equality, not the gdml-based Equals.
      foreach (TN child in Children)
      {
        if (child == tn || child.ContainsNode(tn))
          return true;
      }
      return false;
    }

    /// <summary>
    /// Wrappers are equal when their gdml nodes are equal, so two wrappers for the same gdml node
    /// in different views compare equal. GetHashCode follows the same rule.
    /// </summary>
    public override bool Equals(object obj)
    {
      if( obj is TN)
        return Object.Equals(this.gdmlNode, (obj as TN).gdmlNode);
      return false;
    }

    public override int GetHashCode()
    {
      if( this.gdmlNode != null)
        return this.gdmlNode.GetHashCode();
      return 0;

    }

    internal void Select()
    {
      Owner.ActiveGdmlView.SelectNode(this);
    }

    public virtual void GetSerialEditPropertyNames(List<_SEPD> list)
    {
    }

    internal virtual void WasSelected(Boolean selected)
    {
    }

    internal virtual TN SelectFromXPath(String xPath)
    {
      // The first path segment is matched against the children. When it is the last segment, the
      // matching child is returned.
      String [] tokens = xPath.Split('/');
      // Example: "Group[name='A']/Shape" matches "Group[name='A']" against the children and passes
      // "Shape" on. If a matching child's subtree fails, the remaining siblings are still tried.
      String token = tokens.First();

      String xPath2 = String.Join("/", tokens.Skip(1).ToArray());

      foreach (TN child in Children)
      {
        if( MatchXPath(child.GdmlNode, token))
        {
          if(xPath2 == "")
            return child;

          TN sel = child.SelectFromXPath(xPath2);
          if( sel != null)
            return sel;
        }
      }
      return null;
    }

    internal Boolean MatchXPath(__Node gdmlNode, String xPath)
    {
      // Splitting on brackets turns "Shape[id='3' and name='A']" into "Shape" and "id='3' and
      // name='A'". Without brackets there are no conditions, and only the element name is checked.
      String [] tokens = xPath.Split("[]".ToCharArray(), StringSplitOptions.RemoveEmptyEntries);

      if (tokens[0] != gdml.Nodes.__Node.GetXmlElementName(gdmlNode.GetType()))
        return false;

      Match m;
      String[] conditions = new String[0];
      if (tokens.Length == 2)
        conditions = Regex.Split(tokens[1], " and ");

      foreach (String condition in conditions)
      {
        m = rxCondition.Match(condition);
        // A condition the regex cannot parse makes the whole match fail.
        if (m.Success == false) return false;

        String fieldName  = m.Groups["name"].Value;
        String fieldValue = m.Groups["value"].Value;

        FieldInfo fi = null;
        Type t = gdmlNode.GetType();
        // GetField with NonPublic does not return private fields declared on base classes, so each
        // base type is searched in turn. The condition name must be the field name. Public fields
        // are not found.
        while (t != typeof(Object))
        {
          fi = t.GetField(fieldName, BindingFlags.NonPublic | BindingFlags.Instance);
          if (fi != null) break;
          t = t.BaseType;
        }
        if (fi == null) return false;

        // The field value is converted with ToXml and compared as an exact, case-sensitive string.
        String value = fi.GetValue(gdmlNode).ToXml();
        if (value != fieldValue)
          return false;
      }
      return true;
    }

    [Browsable(false)]
    public STransformation3 Transformation
    {
      get
      {
        ITransformable t = this as ITransformable;
        if( t == null)
          throw new InvalidOperationException();

        // Only ITransformable wrappers support this. Any other wrapper throws
        // InvalidOperationException.
        return new STransformation3((SVector3)t.Translation, (SPoint3)t.RotationCenter, (SVector3)t.RotationAxis, t.RotationAngle);
      }
      set
      {
        ITransformable t = this as ITransformable;
        if( !(this is ITransformable))
          throw new InvalidOperationException();

        // The four assignments form one undo group, so a single undo reverts the whole
        // transformation. Invalidate then rebuilds the machine node.
        this.Owner.UndoStack.BeginGroup();
        t.Translation      = (MVector3)value.Translation;
        t.RotationCenter   = (MVector3)value.RotationAxisPoint;
        t.RotationAxis     = (MVector3)value.RotationAxisDirection;
        t.RotationAngle    = value.RotationAngle;
        this.Owner.UndoStack.EndGroup();

        Invalidate();
      }
    }
  }
}
