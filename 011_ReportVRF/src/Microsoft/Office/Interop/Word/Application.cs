using System.Runtime.InteropServices;
namespace Microsoft.Office.Interop.Word
{
	/// <summary>
	/// Stand-in for Word's Application (added: the code names it). The members are _Application's;
	/// `new Application()` creates Word's coclass (CLSID 000209FF-...), so it needs Word installed.
	/// </summary>
	[ComImport]
	[Guid("00020970-0000-0000-C000-000000000046")]
	[CoClass(typeof(ApplicationClass))]
	public interface Application : _Application
	{
	}

	[ComImport]
	[Guid("000209FF-0000-0000-C000-000000000046")]
	[ClassInterface(ClassInterfaceType.None)]
	public class ApplicationClass
	{
	}
}
