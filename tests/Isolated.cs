using System;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Runtime.CompilerServices;
using Xunit;

// the engine stand-in is one world per process, as the engine is: tests that run its frame loop take turns
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// The engine stand-in and the game's managers are one world per process, as the engine's are, so a
/// test that builds a scene runs its body in a process of its own: its first line is
/// <c>if (Isolated.Elsewhere()) return;</c>. The test process then runs this assembly again with the
/// test's class and method (Main below), and the test fails with what that process wrote to stderr.
/// </summary>
public static class Isolated
{
	const string Flag = "STANDIN_ISOLATED";

	/// <summary>In the test process: runs the calling test in a process of its own and answers true.
	/// In that process: answers false, so the test's body runs.</summary>
	[MethodImpl(MethodImplOptions.NoInlining)]
	public static bool Elsewhere()
	{
		if (Environment.GetEnvironmentVariable(Flag) == "1")
			return false;
		var test = new StackFrame(1).GetMethod();
		var info = new ProcessStartInfo(Environment.GetEnvironmentVariable("DOTNET_HOST_PATH") ?? "dotnet")
		{
			WorkingDirectory = AppContext.BaseDirectory, RedirectStandardOutput = true, RedirectStandardError = true,
		};
		info.ArgumentList.Add(typeof(Isolated).Assembly.Location);
		info.ArgumentList.Add(test.DeclaringType.FullName);
		info.ArgumentList.Add(test.Name);
		info.Environment[Flag] = "1";
		info.Environment["STANDIN_SAVES"] = Directory.CreateTempSubdirectory("saves").FullName;
		info.Environment["STANDIN_SEED"] = "1";
		using var run = Process.Start(info);
		var trace = run.StandardOutput.ReadToEndAsync();
		string errors = run.StandardError.ReadToEnd();
		run.WaitForExit();
		Assert.True(run.ExitCode == 0, $"{test.Name} exited {run.ExitCode}:\n{errors}\n--- trace (last lines) ---\n{Tail(trace.Result)}");
		return true;
	}

	static string Tail(string text)
	{
		return text.Length > 4000 ? text.Substring(text.Length - 4000) : text;
	}

	/// <summary>Runs one test's body: CLASS METHOD.</summary>
	public static int Main(string[] args)
	{
		var type = typeof(Isolated).Assembly.GetType(args[0], true);
		try
		{
			type.GetMethod(args[1]).Invoke(Activator.CreateInstance(type), null);
			return 0;
		}
		catch (TargetInvocationException e)
		{
			Console.Error.WriteLine(e.InnerException);
			return 1;
		}
	}
}
