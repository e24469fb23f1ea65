using System.Runtime.InteropServices;
namespace Microsoft.Office.Interop.Word
{
	/// <summary>
	/// Word's Application (added: the code names it), with _Application's members. `new Application()`
	/// makes the stand-in ApplicationClass (StandIn.cs), which writes the documents itself.
	/// </summary>
	[ComImport]
	[Guid("00020970-0000-0000-C000-000000000046")]
	[CoClass(typeof(ApplicationClass))]
	public interface Application : _Application
	{
	}
}
