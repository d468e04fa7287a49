using System.Windows.Forms;
using System.Security.Cryptography;

public sealed class EncodedKeyTable
{
	public EncodedKeyTable()
	{
	}
	#region FIELDS
	private string text1 = StringDecoder.DecodeString(-1458500276);
	private string text2 = StringDecoder.DecodeString(-1458500236);
	private string text3 = StringDecoder.DecodeString(-1458500228);
	private string text4 = StringDecoder.DecodeString(-1458500252);
	private string text5 = StringDecoder.DecodeString(-1458500244);
	private string text6 = StringDecoder.DecodeString(-1458500332);
	private string text7 = StringDecoder.DecodeString(-1458500324);
	private string text8 = StringDecoder.DecodeString(-1458500348);
	#endregion FIELDS
}
