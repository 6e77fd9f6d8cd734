/*
 * Base for results of a command invocation, holding the InvocationContext and an optional exit
 * code that overrides the context's.
 */
using System.CommandLine;
using System.CommandLine.Invocation;
using System.CommandLine.Parsing;
using System.Text.Json.Serialization;

#nullable enable

public abstract class InvocationResult
{
	protected InvocationResult(InvocationContext context, int? exitCode = null)
	{
		Context = context;
		ExitCodeOverride = exitCode;
	}

	[JsonPropertyName("")]
	public int ExitCode
	{
		get
		{
			// With no override stored, the context's exit code is returned. Setting ExitCode to 3
			// stores an override, so ExitCode then returns 3 whatever Context.ExitCode holds.
			int? num = ExitCodeOverride;
			if (num == null)
			{
				return Context.ExitCode;
			}
			return num.GetValueOrDefault();
		}
		set
		{
			ExitCodeOverride = value;
		}
	}
	
	[JsonPropertyName("")]
	public InvocationContext Context
	{
		get
		{
			return context;
		}
		init
		{
			context = value;
		}
	}
	
	protected int? ExitCodeOverride;
	
	private readonly InvocationContext context;
}
