/*
 * An invocation result that also carries an integer multiplier, defaulting to 1, beside the
 * optional exit code override passed to the base.
 */
using System.CommandLine;
using System.CommandLine.Invocation;
using System.CommandLine.Parsing;
using System.Text.Json.Serialization;

#nullable enable

public class ExitResult : InvocationResult
{
	public ExitResult(InvocationContext context, int multiplier = 1, int? exitCode = null) : base(context, exitCode)
	{
		Multiplier = multiplier;
	}
	public int Multiplier
	{
		init
		{
			multiplier = value;
		}
	}
	
	private readonly int multiplier = 1;
}
