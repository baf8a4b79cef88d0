using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinSpellChecker
{
    /// <summary>
    /// Converter for IUltraSpellChecker props
    /// </summary>
    public class IUltraSpellCheckerConverter : ReferenceConverter
    {
        /// <summary>
        /// Creates a new instance of the IUltraSpellChecker Converter
        /// </summary>
        public IUltraSpellCheckerConverter()
            : base(typeof(IUltraSpellChecker))
        {            
        }
    }
}
