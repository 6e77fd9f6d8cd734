/*
 * An invocation result that never overrides the exit code at construction, storing a level and a
 * mutable verbose flag.
 */
using System.CommandLine;
using System.CommandLine.Invocation;
using System.CommandLine.Parsing;
using System.Text.Json.Serialization;

#nullable enable

public class ParsedResult : InvocationResult
{
	public ParsedResult(InvocationContext context, int level = 0) : base(context, null)
	{
		Level = level;
	}
	
	public int Level
	{
		init
		{
			level = value;
		}
	}

	[JsonPropertyName("")]
	public bool Verbose
	{
		get
		{
			return verbose;
		}
		set
		{
			verbose = value;
		}
	}

	public bool IsFailureCode
	{
		get
		{
			// Compares the resolved exit code, which is the override if set or else the context's
			// value, with one fixed code.
			return ExitCode == 2147448695;
		}
	}
	
	private readonly int level;
	
	private bool verbose;
}
