using System;
using System.Text;

namespace HostPing
{
	/// <summary>
	/// Summary description for StringEx.
	/// </summary>
	static class StringEx
	{
		public static string findLeft(this string source, string delimeter)
		{			
			int index = 0;
			index = source.IndexOf(delimeter);
			string returnValue;
			if(index >= 0)
			{
				returnValue = source.Substring(0,index);
			}
			else
			{
				returnValue = source;
			}
			// An empty left part, as when the delimiter sits at index 0, falls back to the whole
			// source.
			if (returnValue.Length == 0) returnValue = source; // Falls delimiter 0 ist
			return returnValue;
		}

		public static string findLeftBack(this string source, string delimeter)
		{			
			int index = 0;
			int lastIndex = 0;
			string returnValue = "";
			if (source.Length == 0) return source;
			do
			{
				// The first pass starts the search at 1, so a delimiter at index 0 is never found;
				// lastIndex ends as the start of the last match after index 0.
				lastIndex = index;
				index = source.IndexOf(delimeter,index+1);
			}while(index > 0);

			// lastIndex stays 0 when nothing matched, so the whole source is returned below.
			// Example: "a.b.c" with "." gives "a.b".
			if (lastIndex > 0) returnValue = source.Substring(0,lastIndex);

			if (returnValue.Length == 0) returnValue = source; // Falls delimiter 0 ist

			return returnValue;
		}

		public static string findRight(this string source, string delimeter)
		{			
			int index = 0;
			index = source.IndexOf(delimeter);
			string returnValue;
			// A delimiter at index 0 counts as not found here, unlike findLeft, and the whole
			// source is returned.
			if(index > 0)
			{
				returnValue = source.Substring(index+delimeter.Length);
			}
			else
			{
				returnValue = source;
			}
			if (returnValue.Length == 0) return source;

			return returnValue;
		}

		public static string findRightBack(this string source, string delimeter)
		{			
			int index = 0;
			int lastIndex;
			string returnValue = "";
			if (source.Length == 0) return source;

			// Zurückspringen bis zum letzten Index
			do
			{
				lastIndex = index;
				// Unlike findLeftBack, this search ignores case.
				index = source.IndexOf(delimeter,index+1,StringComparison.InvariantCultureIgnoreCase);
			}while(index > 0);

			// Skips the delimiter past the match start. Example: "a.b.c" with "." gives "c".
			if (lastIndex > 0) returnValue = source.Substring(lastIndex+delimeter.Length);

			if (returnValue.Length == 0) returnValue = source; // Falls delimiter 0 ist

			return returnValue;
		}

		/// <summary>
		/// dump string as array of byte
		/// </summary>
		/// <param name="szDump">
		/// String for dump
		/// </param>
		/// <param name="strlen">
		/// Maximum length of string to be used. If 0 take total length
		/// </param>
		/// <param name="fWithAscii">
		/// Append the ASCII representation
		/// </param>
		/// <param name="fPrint">
		/// Write each line
		/// </param>
		/// <returns>
		/// The dumped string
		/// </returns>
		public static string dumpString(string szDump,int strlen,bool fWithAscii,bool fPrint)
		{
			int i;
			int j;
			Int32 cVal;
			StringBuilder myOut = new StringBuilder();

			if (strlen == 0 || strlen > szDump.Length) strlen = szDump.Length;

			// Rounds up to whole rows of 16 characters; 20 characters give (20+15)/16 = 2 rows.
			for(i = 0;i < (strlen+15)/16;i++)
			{
				StringBuilder myByte = new StringBuilder();
				StringBuilder myAscii = new StringBuilder();
				for(j = 0;j < 16;j++)
				{
					cVal = i*16+j;
					if (cVal < strlen)
					{
						// Takes the UTF-16 code of each char, so values above 0xff print with more
						// than two hex digits.
						Int32 iChar = Convert.ToChar(szDump.Substring(cVal,1));
						if (iChar > 31 && iChar < 127)
							myAscii.Append(Convert.ToString((char)iChar));
						else
							myAscii.Append(".");

						myByte.AppendFormat("{0:x2} ",iChar);
					}
					else
						break;
				}
				if (fPrint) Console.WriteLine("{0:00000}  {1}      {2}",i*16,myByte,myAscii);
				// Rows go into the result without a line break between them.
				if (fWithAscii) myOut.AppendFormat("{0:g6}  {1}      {2}",i*16,myByte,myAscii);
				else myOut.Append(myByte);
			}

			return myOut.ToString();
		}

		/// <summary>
		/// convert html to ascii
		/// </summary>
		/// <param name="szString">
		/// String for convert
		/// </param>
		/// <returns>
		/// Converted string
		/// </returns>
		public static string Web2ASCII(string szString)
		{
			szString = szString.Replace("&auml;", "ä");
			szString = szString.Replace("&Auml;", "Ä");
			szString = szString.Replace("&ouml;", "ö");
			szString = szString.Replace("&Ouml;", "Ö");
			szString = szString.Replace("&uuml;", "ü");
			szString = szString.Replace("&Uuml;", "Ü");
			szString = szString.Replace("&szlig;", "ß");
			szString = szString.Replace("&gt;", ">");
			szString = szString.Replace("&lt;", "<");
			szString = szString.Replace("&quot;", "\"");
			szString = szString.Replace("&apos;", "'");
			szString = szString.Replace("&nbsp;", " ");
			// "&amp;" goes last, so "&amp;lt;" decodes to "&lt;" and not to "<".
			szString = szString.Replace("&amp;", "&");
			return szString;
		}

		/// <summary>
		/// convert ascii to html
		/// </summary>
		/// <param name="szString">
		/// String for convert
		/// </param>
		/// <returns>
		/// Converted string
		/// </returns>
		public static string ASCII2Web(string szString)
		{
			// "&" is escaped first, so the ampersands of entities added later are not escaped
			// again.
			szString = szString.Replace("&", "&amp;");
			szString = szString.Replace("ä", "&auml;");
			szString = szString.Replace("Ä", "&Auml;");
			szString = szString.Replace("ö", "&ouml;");
			szString = szString.Replace("Ö", "&Ouml;");
			szString = szString.Replace("ü", "&uuml;");
			szString = szString.Replace("Ü", "&Uuml;");
			szString = szString.Replace("ß", "&szlig;");
			szString = szString.Replace(">", "&gt;");
			szString = szString.Replace("<", "&lt;");
			szString = szString.Replace("\"", "&quot;");
			szString = szString.Replace("'", "&apos;");
			szString = szString.Replace(" ", "&nbsp;");
			return szString;
		}
	}
}
