using System;
using System.Diagnostics;

namespace UpgradeCollector.Function
{
	/// <summary>
	/// Thin wrappers over Process lookup by name. Names are given without the ".exe" extension, as
	/// GetProcessesByName expects.
	/// </summary>
	public class ProcessManager
	{
		public static Process[] GetProcess(string processName)
		{
			try
			{
				return Process.GetProcessesByName(processName);
			}
			catch (Exception ex)
			{
				string message = ex.Message;
			}
			// The result is null only when the lookup throws. An empty array means no process with
			// that name is running.
			return null;
		}

		public static bool ProcessIsActive(string processName)
		{
			try
			{
				Process[] process = ProcessManager.GetProcess(processName);
				return process != null && process.Length > 0;
			}
			catch (Exception ex)
			{
				string message = ex.Message;
			}
			return false;
		}

		public static bool KillProcessByName(string processName)
		{
			try
			{
				Process[] process = ProcessManager.GetProcess(processName);
				bool killed = true;
				if (process != null && process.Length > 0)
				{
					for (int i = 0; i < process.Length; i++)
					{
						// A Kill that throws, for example for a process that is already gone or
						// access denied, does not stop the others; the method then returns false.
						try
						{
							process[i].Kill();
						}
						catch (Exception)
						{
							killed = false;
						}
					}
				}
				return killed;
			}
			catch (Exception ex)
			{
				string message = ex.Message;
			}
			return false;
		}
	}
}
