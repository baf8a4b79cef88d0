using System;
using Infragistics.Shared;

using System.Windows.Forms;

namespace Infragistics.Win.UltraMessageBox
{
	/// <summary>
	/// The HelpInfo associated with a messagebox.
	/// </summary>
	public class HelpInfo : DisposableObject
	{
		#region Member_Vars

        private enum HelpInfoType
        {
            Standard,
            Keyword,
            HelpNavigator,
            HelpNavigatorWithParameter
        }

        /// <summary>
        /// The type defaults to Standard, and only the richer constructors switch it. ShowHelp uses
        /// this type, not which fields happen to be set.
        /// </summary>
        private HelpInfoType helpInfoType;
		private string filePath = string.Empty;
		private HelpNavigator helpNavigator = HelpNavigator.TableOfContents;
		private object param;
        private string keyword = string.Empty;

		#endregion //Member_Vars
    
		#region Constructors

		/// <summary>
		/// Creates an instance of HelpInfo
		/// </summary>
		/// <param name="helpfilepath">A valid path to a help file.</param>
		public HelpInfo(string helpfilepath)
		{
			this.filePath = helpfilepath;
		}
        
		/// <summary>
		/// Creates an instance of HelpInfo
		/// </summary>
		/// <param name="helpfilepath">A valid path to a help file.</param>
		/// <param name="keyword">Invokes help file and  navigates to the keyword of the help file index.</param>
		public HelpInfo(string helpfilepath, string keyword) : this(helpfilepath)
		{
            this.keyword = keyword;
            // This overrides the Standard type left by the chained constructor, which runs first.
            this.helpInfoType = HelpInfoType.Keyword;
        }

		/// <summary>
		/// Creates an instance of HelpInfo
		/// </summary>
		/// <param name="helpfilepath">A valid path to a help file.</param>
		/// <param name="navigator">Specifies a value from the enumeration. This parameter specifies the type of Help window to launch for a URL or HTML Help (.chm) file. This parameter is used only for URLs and compressed HTML Help files</param>
		public HelpInfo(string helpfilepath, HelpNavigator navigator) : this(helpfilepath)
		{
			this.helpNavigator = navigator;
            this.helpInfoType = HelpInfoType.HelpNavigator;
		}

		/// <summary>
		/// Creates an instance of HelpInfo
		/// </summary>
		/// <param name="helpfilepath">A valid path to a help file.</param>
		/// <param name="navigator">Specifies a value from the enumeration. This parameter specifies the type of Help window to launch for a URL or HTML Help (.chm) file. This parameter is used only for URLs and compressed HTML Help files</param>
		/// <param name="param">Additional information required by values of System.Windows.Forms.HelpNavigator.</param>
		public HelpInfo(string helpfilepath, HelpNavigator navigator, object param) : this(helpfilepath)
		{
			this.helpNavigator = navigator;
			this.param = param;
            // A null param still selects the overload that takes a parameter.
            this.helpInfoType = HelpInfoType.HelpNavigatorWithParameter;
		}

		#endregion //Constructors
		
		#region OnDispose

		/// <summary>
		/// Called when the object is disposed. If overriden by subclass then the base must be called.
		/// </summary>
		protected override void OnDispose()
		{
			// null references if not null
			if (this.param != null)
			{
				// Only the reference to param is dropped. The object itself is not disposed here.
				this.param = null;
			}
		}
		#endregion //OnDispose
		
        #region ToString

        /// <summary>
		/// Returns the stringified version of the object
		/// </summary>
		/// <returns>String</returns>
		public override string ToString()
		{
			// The output includes the keyword and navigator even for types that do not use them.
			// It leaves out param.
			return "{HelpFilePath=" + this.filePath + ", keyword =" + this.keyword + ", navigator=" + helpNavigator.ToString() + "}";
		}
		#endregion //ToString	
    
		#region Properties
        
		#region FilePath

		/// <summary>
		/// A valid path to a help file. Possible values include .chm and .htm file extensions.
		/// </summary>
		public string FilePath
		{
			get{ return this.filePath; }
		}
		#endregion //FilePath	
    
		#region HelpNavigator

		/// <summary>
		/// Specifies a value from the enumeration. This parameter specifies the type of Help window to launch for a URL or HTML Help (.chm) file. This parameter is used only for URLs and compressed HTML Help files
		/// </summary>
		public HelpNavigator HelpNavigator
		{
			get{ return this.helpNavigator; }			
		}
		#endregion //HelpNavigator	
    
		#region Keyword

		/// <summary>
		/// Invokes help file and  navigates to the keyword of the help file index.
		/// </summary>
		public string Keyword
		{
			get{ return this.keyword; }
		}
		#endregion //Keyword	
    
		#region Param

		/// <summary>
		/// Additional information required by values of System.Windows.Forms.HelpNavigator.
		/// </summary>
		public object Param
		{
			get{ return this.param;}
		}
		#endregion //Param	
	
		#endregion //Properties	
		
		#region ShowHelp

		/// <summary>
		/// Shows the help based on the the constructor used to show help
		/// </summary>
		public void ShowHelp( )
		{
			switch (this.helpInfoType)
			{
                case HelpInfoType.Standard:
					// A null control means the help window has no owner form.
					Help.ShowHelp( (Control)null, this.filePath );
					break;
                case HelpInfoType.Keyword:
                    Help.ShowHelp((Control)null, this.filePath, this.keyword);
                    break;
                case HelpInfoType.HelpNavigator:
                    Help.ShowHelp((Control)null, filePath, helpNavigator);
                    break;
                case HelpInfoType.HelpNavigatorWithParameter:
                    Help.ShowHelp((Control)null, filePath, helpNavigator, param);
                    break;
				// Every constructor sets one of the four known types, so this branch does nothing.
				default:
					break;
			}
		}
		#endregion //ShowHelp	
    }
}
