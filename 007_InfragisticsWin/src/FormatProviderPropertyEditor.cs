using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.ComponentModel;
using System.ComponentModel.Design.Serialization;
using System.Windows.Forms.Design;
using System.Drawing.Design;
using Infragistics.Win;
using System.Diagnostics.CodeAnalysis;
using System.Collections;
using System.Globalization;
using System.Reflection;
using Infragistics.Shared;

namespace Infragistics.Win
{
	/// <summary>
	/// A form that allows the user to visually pick a <see cref="IFormatProvider"/> based on the cultures reported by the OS.
	/// </summary>
	/// <seealso cref="FormatInfo"/>
    /// <seealso cref="FormatProviderEditor"/>
	public class FormatProviderPropertyEditor : System.Windows.Forms.Form
    {
        private List<System.IFormatProvider> formatProviders;
        private System.IFormatProvider formatProvider; 
        private System.Windows.Forms.ListView cultureInfoView;
        private System.Windows.Forms.Splitter splitter1;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Button cancelButton;
        private System.Windows.Forms.Button okButton;
        private CultureComparer cultureComparer = null;

        private bool showName = false;

        private bool canceled = false;
        private System.ComponentModel.Container components = null;

        /// <summary>
        /// Constructs a FormatProviderPropertyEditor and sets it's 
        /// <see cref="FormatProvider"/>
        /// </summary>
        /// <param name="formatProvider">ref type <see cref="IFormatProvider"/>, which specifies the active Culture to display.</param>
        /// <param name="showName">If true, show the Name column; otherwise, show the LCID column.</param>
        public FormatProviderPropertyEditor(ref System.IFormatProvider formatProvider, bool showName = false)
            : base()
        {
            // The ref parameter is only read; the picked provider is exposed through
            // FormatProvider, not written back to the caller's variable.
            this.formatProvider = formatProvider;
            this.showName = showName;

            InitializeComponent();

            this.cancelButton.Text = SR.GetString("FmtPrvdrCancel");
            this.okButton.Text = SR.GetString("FmtPrvdrOK");
            this.Text = SR.GetString("FmtPrvdrTitle");
        }

        /// <summary>
        /// Releases the resources used by this form.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            if( disposing )
            {
                if (components != null) 
                {
                    components.Dispose();
                }
            }
            base.Dispose( disposing );
        }

        #region Component Designer generated code

        ///<exclude/>
        private void InitializeComponent()
        {
            this.cultureInfoView = new System.Windows.Forms.ListView();
            this.splitter1 = new System.Windows.Forms.Splitter();
            this.panel1 = new System.Windows.Forms.Panel();
            this.cancelButton = new System.Windows.Forms.Button();
            this.okButton = new System.Windows.Forms.Button();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // cultureInfoView
            // 
            this.cultureInfoView.Dock = System.Windows.Forms.DockStyle.Top;
            this.cultureInfoView.Name = "cultureInfoView";
            this.cultureInfoView.Size = new System.Drawing.Size(446, 252);
            this.cultureInfoView.TabIndex = 3;
            this.cultureInfoView.SelectedIndexChanged += new System.EventHandler(this.cultureInfoView_SelectedIndexChanged);
            // 
            // splitter1
            // 
            this.splitter1.Dock = System.Windows.Forms.DockStyle.Top;
            this.splitter1.Location = new System.Drawing.Point(0, 252);
            this.splitter1.Name = "splitter1";
            this.splitter1.Size = new System.Drawing.Size(446, 3);
            this.splitter1.TabIndex = 4;
            this.splitter1.TabStop = false;
            // 
            // panel1
            // 
            this.panel1.Controls.AddRange(new System.Windows.Forms.Control[] {
                                                                                 this.cancelButton,
                                                                                 this.okButton});
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point(0, 255);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(446, 31);
            this.panel1.TabIndex = 5;
            // 
            // cancelButton
            // 
            this.cancelButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.cancelButton.Location = new System.Drawing.Point(366, 5);
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.TabIndex = 7;
            this.cancelButton.Text = "Cancel";
            this.cancelButton.Click += new System.EventHandler(this.cancelButton_Click);
            // 
            // okButton
            // 
            this.okButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.okButton.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.okButton.Location = new System.Drawing.Point(286, 5);
            this.okButton.Name = "okButton";
            this.okButton.TabIndex = 6;
            this.okButton.Text = "OK";
            this.okButton.Click += new System.EventHandler(this.okButton_Click);
            // 
            // FormatProviderPropertyEditor
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(446, 286);
            this.Controls.AddRange(new System.Windows.Forms.Control[] {
                                                                          this.panel1,
                                                                          this.splitter1,
                                                                          this.cultureInfoView});
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "FormatProviderPropertyEditor";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "FormatProvider Property Editor";
            this.Load += new System.EventHandler(this.FormatProviderPropertyEditor_Load);
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        /// <summary>
        /// Prepares the ListView for use
        /// </summary>
        private void InitializeListView()
        {
            // clear out the items if any
            this.cultureInfoView.Items.Clear();
            this.cultureInfoView.Columns.Clear();

            //Do all the display stuff for the ListView
            this.cultureInfoView.HeaderStyle = ColumnHeaderStyle.Nonclickable;
            this.cultureInfoView.LabelEdit = false;
            this.cultureInfoView.View = System.Windows.Forms.View.Details;
            this.cultureInfoView.FullRowSelect = true;
            this.cultureInfoView.MultiSelect = false;

            //Set up the columns for the table
            if (this.showName)
            {
                this.cultureInfoView.Columns.Add(
                    SR.GetString("LDR_FormatProviderPropertyEditor_ListViewColumnText_Name"), 
                    75, 
                    HorizontalAlignment.Right);
            }
            else
            {
                this.cultureInfoView.Columns.Add(
                    SR.GetString("LDR_FormatProviderPropertyEditor_ListViewColumnText_LocaleID"), 
                    75, 
                    HorizontalAlignment.Right);
            }

            this.cultureInfoView.Columns.Add(
                SR.GetString("LDR_FormatProviderPropertyEditor_ListViewColumnText_DisplayName"),
                150,
                HorizontalAlignment.Left);

            this.cultureInfoView.Columns.Add(
                SR.GetString("LDR_FormatProviderPropertyEditor_ListViewColumnText_NativeName"),
                200, 
                HorizontalAlignment.Left);
        }

        /// <summary>
        /// Populates the ListView with information from the CultureInfo class, and if a culture is assigned to the
        /// FormatProvider, it marks that culture active in the ListView.
        /// </summary>
        protected virtual void PopulateListViewWithCultureInfo()
        {
            //Load up the initial table.
            InitializeListView();

            // Cleared rather than replaced so a second populate call does not leave stale entries
            // that no longer line up with the rows.
            if (formatProviders != null)
                formatProviders.Clear();
            else
                formatProviders = new List<System.IFormatProvider>();
            
            //grab the list of cultures from the CultureInfo
            CultureInfo[] cultures = CultureInfo.GetCultures( CultureTypes.AllCultures );
            CultureInfo current = null;
            IFormatProvider provider = null;

            //sort the list
            Array.Sort(cultures, CultureInfoComparer);

            //loop over the culture info class and suck out the values we can use.
            for (int i = 0; i < cultures.Length; i++)
            {
                provider = null;
                // Neutral cultures are excluded from the Cultures collection
                current = cultures[i];
                // Neutral cultures are left out of both the list and formatProviders, so they can
                // never be picked.
                if(!current.IsNeutralCulture)
                    provider =  current;

                //only display the CultureInfo, other format providers are typically hardcoded and 
                //shouldn't be altered by the user, or at least by this tool.
                if(provider != null)
                {
                    string name = current.Name;
                    string lcid = current.LCID.ToString();
                    string displayName = current.DisplayName;
                    string nativeName = current.NativeName;

                    ListViewItem item = showName ? new ListViewItem(name) : new ListViewItem(lcid );
                    
                    item.SubItems.Add(displayName);
                    item.SubItems.Add(nativeName);

                    this.cultureInfoView.Items.Add(item);
                    // formatProviders is filled in step with the ListView rows, so a row's Index
                    // is also its index here; okButton_Click depends on that, so add nothing to
                    // either list without the other.
                    formatProviders.Add(provider);

                    // Only a CultureInfo can be preselected; any other IFormatProvider leaves no
                    // row selected. Matching is by LCID, so every culture sharing that LCID is
                    // marked, but MultiSelect is off, so only one selection stays.
                    if(formatProvider != null && formatProvider is System.Globalization.CultureInfo)
                    {
                        System.Globalization.CultureInfo info = formatProvider as System.Globalization.CultureInfo;
                        if(info.LCID == current.LCID)
                        {
                            item.Selected = true;
                            item.EnsureVisible();
                        }
                    }// end if statement
                }// end if statement
            }// end for loop

            // Disabled after filling because the preselection above raises SelectedIndexChanged
            // and would enable OK; it stays off until the user changes the selection.
            this.okButton.Enabled = false;
        }

        /// <summary>
        /// Handles the interface populationg on load
        /// </summary>
        private void FormatProviderPropertyEditor_Load(object sender, System.EventArgs e)
        {
            PopulateListViewWithCultureInfo();
        }

        private void okButton_Click(object sender, System.EventArgs e)
        {
            // With no selection the provider passed into the constructor is returned unchanged.
            if(this.cultureInfoView.SelectedItems.Count > 0)
            {
                //there should only be one item selected at a time, so grab the first one
                this.formatProvider = formatProviders[cultureInfoView.SelectedItems[0].Index];
            }

            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        private void cancelButton_Click(object sender, System.EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
            this.Close();
        }

        private void cultureInfoView_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            // Any change, including one that clears the selection, enables OK; okButton_Click then
            // keeps the old provider when nothing is selected.
            this.okButton.Enabled = true;
        }

        /// <summary>
        /// canceled is never set in this class, so this is always false; read DialogResult instead.
        /// </summary>
        internal bool Canceled
        {
            get
            {
                return canceled;
            }
        }

        /// <summary>
        /// Returns the class instance of the currently selected <see cref="IFormatProvider"/>
        /// </summary>
        public IFormatProvider FormatProvider
        {
            get
            {
                return this.formatProvider;
            }
        }


        public string CultureName
        {
            get
            {
                // Returns an empty string when the chosen provider is null or not a CultureInfo.
                var info = this.formatProvider as System.Globalization.CultureInfo;

                if (info == null)
                    return string.Empty;

                return info.Name;
            }
        }

        /// <summary>
        /// Gets the cached instance of a <see cref="CultureComparer"/>
        /// </summary>
		[SuppressMessage("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
		[SuppressMessage("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode", Justification="logically private")]
		private CultureComparer CultureInfoComparer
        {
            get
            {
                if(this.cultureComparer == null)
                    this.cultureComparer = new CultureComparer();

                return this.cultureComparer;
            }
        }

        /// <summary>
        /// Sorts an incoming collection of <see cref="CultureInfo"/> classes based on the Display Name of the culture
        /// </summary>
        private class CultureComparer : IComparer
        {
            /// <summary>
            /// Takes incoming culture info classes, and compares them based on the 'Display Name' property of the
            /// CultureInfo class, and sorts the results according to an alphabetical comparision.
            /// </summary>
            public int Compare( object x, object y)
            {
                CultureInfo xCulture = x as CultureInfo;
                CultureInfo yCulture = y as CultureInfo;

                // Non-CultureInfo or null entries compare as equal and keep no defined order.
                if(xCulture == null || yCulture == null)
                    return 0;

                // Culture-sensitive compare using the current culture, so the list order may
                // differ between machines.
                return string.Compare(xCulture.DisplayName, yCulture.DisplayName);
            }
        }
    }

	/// <summary>
	/// A type converter that supports instance code serialization for <see cref="IFormatProvider"/>.
	/// </summary>
    /// <seealso cref="FormatProviderPropertyEditor"/>
	public sealed class FormatProviderTypeConverter : TypeConverter
	{
		/// <summary>
		/// Returns whether this converter can convert the object to the specified type, using the specified context.
		/// </summary>
		/// <param name="context"> <see cref="ITypeDescriptorContext"/> that provides a format context. </param>
		/// <param name="destinationType"> <see cref="Type"/> that represents the type you want to convert to.</param>
		public override bool CanConvertTo( ITypeDescriptorContext context, Type destinationType )
		{
			if ( typeof( InstanceDescriptor ) == destinationType )
			{
				return true;
			}

			// all other cases are handled by the base implementation
			//
			return base.CanConvertTo( context, destinationType );
		}

		/// <summary>
		/// Converts the specified value object to the specified type.
		/// </summary>
		/// <param name="context"> <see cref="ITypeDescriptorContext"/> that provides a format context. </param>
		/// <param name="culture"> <see cref="CultureInfo" /> currently in use. </param>
		/// <param name="value">The <see cref="Object"/> to convert.</param>
		/// <param name="destinationType">The <see cref="Type"/> to convert the object to.</param>
		public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
		{
			if ( destinationType == null )
			{
				// Checked first so the base ConvertTo never sees a null destination type.
				throw new ArgumentNullException( SR.GetString( "LE_V2_Exception_0" ) );
			}

			if ( typeof( InstanceDescriptor ) == destinationType )
			{
				IFormatProvider propValue = value as IFormatProvider;
				if ( propValue != null )
				{
					// Only when this lookup finds a constructor is an InstanceDescriptor produced;
					// otherwise the base converter handles the value.
					CultureInfo cultureValue = propValue as CultureInfo;
					if ( cultureValue != null )
					{
						ConstructorInfo cultureCtor = typeof( CultureInfo ).GetConstructor( new Type[] { typeof( string ) } );
						return new InstanceDescriptor( cultureCtor, new object[] { cultureValue.Name }, true );
					}
					ConstructorInfo ctor = propValue.GetType().GetConstructor( new Type[] { } );
					if ( ctor != null )
					{
						return new InstanceDescriptor( ctor, new object[] { }, false );
					}
				}
			}

			// all other cases are handled by the base implementation
			//
			return base.ConvertTo( context, culture, value, destinationType );
		}
	}

	/// <summary>
	/// Provides a UI editor for editing <see cref="IFormatProvider"/> properties.
	/// </summary>
	/// <seealso cref="CultureNameEditor"/>
    public class FormatProviderEditor : UITypeEditor
    {
        private IWindowsFormsEditorService edSvc = null;

        /// <summary>
        /// The EditStyle supported by this UITypeEditor, this editor is a modal editor.
        /// </summary>
        public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
        {
            return UITypeEditorEditStyle.Modal;
        }

        /// <summary>
        /// This is the actual method called when the editor is invoked.
        /// </summary>
        public override object EditValue( ITypeDescriptorContext context, IServiceProvider provider, object value)
        {
            // Assumes the host supplies IWindowsFormsEditorService; ShowDialog below fails with a
            // null service.
            edSvc = (IWindowsFormsEditorService)provider.GetService(typeof(IWindowsFormsEditorService));

            IFormatProvider fpValue = value as IFormatProvider;

            // A string value is taken as a culture name so CultureNameEditor can preselect it;
            // unknown names are swallowed and the dialog opens with nothing selected.
            if (fpValue == null && value is string)
            {
                string cultureName = value as string;

                if (!string.IsNullOrEmpty(cultureName))
                {
                    try
                    {
                        fpValue = System.Globalization.CultureInfo.GetCultureInfo(cultureName);
                    }
                    catch
                    { }
                }
            }

            // get a FormatInfo editor form
            FormatProviderPropertyEditor editor = new FormatProviderPropertyEditor( ref fpValue, this.ShowName);

            // show it
            edSvc.ShowDialog(editor);
            // Cancel or closing the window returns the incoming value untouched.
            if (editor.DialogResult == DialogResult.OK)
                value = this.GetValue(editor);

            return value;
        }

        /// <summary>
        /// Cached the results of the editor interaction so we can return the value from EditValue
        /// </summary>
        protected virtual object GetValue(FormatProviderPropertyEditor form)
        {
            return form.FormatProvider;
        }

        /// <summary>
        /// Gets a boolean indicating whether the property editor should display the name of the culture or the LCID
        /// </summary>
        protected virtual bool ShowName
        {
            get
            {
                return false;
            }
        }
    }

    /// <summary>
    /// An implementation of <see cref="FormatProviderEditor"/> which bases the results off the names of the cultures, rather
    /// than the LCIDs of those cultures.
    /// </summary>
    /// <seealso cref="FormatProviderEditor"/>
    public class CultureNameEditor : FormatProviderEditor
    {
        /// <summary>
        /// Caches the results of the editor interaction so we can return the value from EditValue
        /// </summary>
        protected override object GetValue(FormatProviderPropertyEditor form)
        {
            // Returns the culture name rather than the provider, so the property receives a
            // string.
            return form.CultureName;
        }

        /// <summary>
        /// Gets a boolean indicating whether the property editor should display the name of the culture or the LCID
        /// </summary>
        protected override bool ShowName
        {
            get
            {
                return true;
            }
        }
    }
}
