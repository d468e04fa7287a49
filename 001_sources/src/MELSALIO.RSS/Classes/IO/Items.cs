using System.Collections.Generic;
using System.Xml.Serialization;

namespace MELSALIO.RSS.Classes.IO
{
	/// <summary>
	/// Summary description for Items.
	/// </summary>
	public partial class Items : List<Item>
	{
	}
}
