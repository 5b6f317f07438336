/*
 * Collects details of a caught exception, shows them, and appends them to a per-user log file.
 * Prepare must run before Show or the parameterless Log, because it fills the shared static
 * builders those read and they are null until then. Log(text) writes a single timestamped line on
 * its own.
 */
using System;
using System.IO;
using System.Windows.Forms;
using System.Text;
using System.Net.NetworkInformation;

namespace HostPing
{
	/// <summary>
	/// Picks Show's output: a message box with the parsed details, the console with the raw message
	/// and stack trace, or both.
	/// </summary>
	internal enum LoggerNotification
	{
		isMessagebox,
		isConsole,
		isMsgConsole
	}
	internal static class Logger
	{
		#region Member
		static private StringBuilder mMessage;
		static private StringBuilder mConsoleMessage;
		static private string mErrorMessage;
		public static string message {get{return mMessage.ToString();}}
		#endregion
		#region Prepare
		/// <summary>
		/// Parses the last stack-trace line into method, position and module. Any parsing failure,
		/// such as a null stack trace from an exception that was never thrown, falls back to a
		/// plain message.
		/// </summary>
		public static void Prepare(Exception ex, string param)
		{
			try
			{
				mErrorMessage = ex.Message;
				string st = ex.StackTrace;
				String[] list, split;
				String lineSt, position, line, module;

				list = st.Split(new String[] {"\n"}, StringSplitOptions.None);
				// The last line is the frame furthest from the throw point.
				lineSt = list[list.Length -1];

				split = lineSt.Trim().Split(" ".ToCharArray());

				position = "";
				line= "";
				module = "";

				// A colon appears when file and line info are present. Without it, position is
				// "?", the method text is the words after the first one joined with no separator,
				// and module is the text before its first dot.
				if (lineSt.Contains(":"))
				{
					position= lineSt.findRightBack(":");
					line = lineSt.Trim().findRight(" ").findLeft(") in ") + ")";
					module = lineSt.Trim().findRight(") in ").findLeftBack(":");
				}
				else
				{
					position = "?";
					line = ConcatFrom(split, 1);
					module = line.Split(".".ToCharArray())[0];
				}

				mMessage = new StringBuilder().AppendFormat("Method : {0}\r\nLine = {1}\r\nModule = {2}\r\nMessage : {3}\r\nStacktrace :\r\n{4}\r\nParameter:\r\n{5}\r\n", line, position, module, ex.Message, ex.StackTrace, param);
			}
			catch
			{
				mMessage = new StringBuilder().AppendFormat("Error during parsing in LOGGER Class, use default messges\n\n{0}\n{1}", ex.Message, ex.StackTrace);
			}
			// Built outside the try, so the console text exists even when parsing failed.
			mConsoleMessage = new StringBuilder().AppendFormat("{0}\n{1}", ex.Message, ex.StackTrace);
		}

		/// <summary>
		/// Pos at or past the array length yields an empty string.
		/// </summary>
		static private string ConcatFrom(string[] array, int pos)
		{
			StringBuilder message = new StringBuilder();

			for (int i = pos; i < array.Length; i++)
			{
				message.Append(array[i]);
			}
			return message.ToString();
		}

		#endregion
		#region Show
		public static void Show(LoggerNotification iKind)
		{
			switch (iKind)
			{
				case LoggerNotification.isMessagebox:
					MessageBox.Show(mMessage.ToString (), "Unexpected error");
					break;
				case LoggerNotification.isMsgConsole:
					MessageBox.Show(mMessage.ToString (), "Unexpected error");
					Console.WriteLine (mConsoleMessage.ToString ());
					break;
				case LoggerNotification.isConsole:
					Console.WriteLine (mConsoleMessage.ToString ());
					break;
			}
			// Every Show also appends the prepared error to the log file.
			Log ();
		}
		#endregion

		#region Log
		/// <summary>
		/// Writes the log
		/// </summary>
		public static void Log(string text)
		{
			// The file is opened in append mode for each call and closed in finally. Write
			// failures are only reported to the console.
			StreamWriter logger = null;
			try
			{
				logger = new StreamWriter(logFileName, true);
				logger.AutoFlush = true;
				logger.WriteLine("{0:g} {1}", DateTime.Now, text);
			}
			catch(Exception ex)
			{
				Console.WriteLine("Unexpected in Logger.Log() : \n{0}", ex.StackTrace);
			}
			finally
			{
			  if (logger != null)
			    logger.Close();
			}
		}

		public static void Log()
		{
			StreamWriter logger = null;
			try
			{
				logger = new StreamWriter(logFileName, true);
				logger.AutoFlush = true;
				logger.WriteLine("{0:g} Error occured : {1}\n========================================", DateTime.Now, mErrorMessage);
				logger.WriteLine(mConsoleMessage.ToString());
			}
			catch(Exception ex)
			{
				Console.WriteLine("Unexpected in Logger.Log() : \n{0}", ex.StackTrace);
			}
			finally
			{
				if (logger != null)
					logger.Close();
			}
		}

		/// <summary>
		/// Replaces the last dot-separated part of the executable name, so HostPing.exe becomes
		/// HostPing.log and a name without a dot becomes just "log". The result sits in the
		/// per-user local application data folder.
		/// </summary>
		public static string logFileName
		{
			get
			{
				string[] path = Application.ExecutablePath.Split(new Char[] {'\\'});
				string process = path[path.Length-1];

				path = process.Split(new char[] {'.'});
				path [path.Length - 1] = "log";

				string logFilename = String.Join(".", path);

				string p1= Application.LocalUserAppDataPath;

				return p1 + "\\" + logFilename;
			}
		}
		#endregion
	}
}
