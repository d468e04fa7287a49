/*
 * Gives shared access to the assembly's embedded resource set. The first GetResourceManager call
 * creates the ResourceManager, and later calls reuse it. Lookups pass resourceCulture, which stays
 * null until SetResourceCulture is called, so the ResourceManager uses the current UI culture.
 * GetBitmap loads one named image and casts it to Bitmap.
 */
using System.CodeDom.Compiler;
using System.Diagnostics;
using System.Drawing;
using System.Globalization;
using System.Resources;

[DebuggerNonUserCode, GeneratedCode("System.Resources.Tools.StronglyTypedResourceBuilder", "2.0.0.0")]
internal sealed class LocalizedResources
{
	private static ResourceManager resourceMan;

	private static CultureInfo resourceCulture;

	internal LocalizedResources()
	{
	}

	internal static ResourceManager GetResourceManager()
	{
		if (object.ReferenceEquals(LocalizedResources.resourceMan, null))
		{
			ResourceManager resourceManager = new ResourceManager("MELSALIO.WriteRSS.Resources", typeof(LocalizedResources).Assembly);
			LocalizedResources.resourceMan = resourceManager;
		}
		return LocalizedResources.resourceMan;
	}

	internal static CultureInfo GetResourceCulture()
	{
		return LocalizedResources.resourceCulture;
	}

	internal static void SetResourceCulture(CultureInfo culture)
	{
		LocalizedResources.resourceCulture = culture;
	}

	internal static Bitmap GetBitmap()
	{
		object obj = LocalizedResources.GetResourceManager().GetObject("cosercrop", LocalizedResources.resourceCulture);
		return (Bitmap)obj;
	}
}
