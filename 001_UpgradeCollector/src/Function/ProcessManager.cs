using System;
using System.Diagnostics;
using System.Runtime.CompilerServices;

namespace UpgradeCollector.Function
{
	/// <summary>
	/// Thin wrappers over Process lookup by name. Names are given without the ".exe" extension, as
	/// GetProcessesByName expects.
	/// </summary>
	public class ProcessManager
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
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

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static bool ProcessIsActive(string processName)
		{
			try
			{
				Process[] process = ProcessManager.GetProcess(processName);
				bool flag = process != null && process.Length > 0;
				return flag;
			}
			catch (Exception ex)
			{
				string message = ex.Message;
			}
			return false;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static bool KillProcessByName(string processName)
		{
			try
			{
				Process[] process = ProcessManager.GetProcess(processName);
				bool flag = process != null && process.Length > 0;
				bool killed = true;
				if (flag)
				{
					Process[] array = process;
					for (int i = 0; i < array.Length; i++)
					{
						// A Kill that throws, for example for a process that is already gone or
						// access denied, does not stop the others; the method then returns false.
						try
						{
							array[i].Kill();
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
