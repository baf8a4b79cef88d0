using System;
using System.Collections;
using System.IO;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using System.Runtime.Serialization.Formatters.Soap;
using System.Windows.Forms;
using Infragistics.Shared;
using Infragistics.Shared.Serialization;
using Infragistics.Win;
using Infragistics.Win.Serialization;

namespace Infragistics.Win.FormattedLinkLabel
{
	public interface IVisitedLinksManager
	{
		void AddToVisitedList(string linkRef, string linkText, object context);
		bool IsLinkVisited(string linkRef, string linkText, object context);
	}
}
