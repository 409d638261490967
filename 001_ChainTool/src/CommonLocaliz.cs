using System;
using System.Runtime.InteropServices;

namespace ChainTool
{
	static class CommonLocaliz
	{

		/// <summary>
		/// This function returns a native pointer to a BSTR. The caller must convert it to a string
		/// and release it.
		/// </summary>
		[DllImport("LangExt.dll", EntryPoint = "LoadLangBSTRStringVBNET", ExactSpelling = true, CharSet = CharSet.Unicode, SetLastError = true, CallingConvention = CallingConvention.StdCall)]
		public extern static IntPtr LoadLangBSTRStringVBNET(string moduleName, int id, int wLanguage);

		/// <summary>
		/// The module's string id in the current language; "" when there is none.
		/// </summary>
		public static string TcLoadLangString(int id)
		{
			IntPtr bstr = LoadLangBSTRStringVBNET(Global_Loc.strModule, id, 0);
			if (bstr == IntPtr.Zero)
				return "";
			string text = Marshal.PtrToStringBSTR(bstr);
			Marshal.FreeBSTR(bstr);
			return text;
		}

	}
}
