/*
 * An attribute with no properties, whose presence alone marks the element it is applied to.
 */
using System;
using System.CommandLine;
using System.CommandLine.Invocation;
using System.CommandLine.Parsing;
using System.Text.Json.Serialization;

#nullable enable

public sealed class MarkerAttribute : global::System.Attribute
{
	public MarkerAttribute()
	{
	}
}
