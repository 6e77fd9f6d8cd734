/*
 * A four-byte value type that wraps a single int, with equality and hashing defined by that int.
 * Conversions reinterpret memory instead of calling a constructor. FromInt and ToInt are inverses
 * because the explicit layout fixes the size at four bytes and places the only field at offset
 * zero. Static fields predefine common codes.
 */
using System;
using System.Collections.Generic;
using System.CommandLine;
using System.CommandLine.Invocation;
using System.CommandLine.Parsing;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Text;
using System.Text.Json.Serialization;

#nullable enable

[StructLayout(LayoutKind.Explicit, Size = 4)]
public struct StatusCode5 : IEquatable<StatusCode5>
{
	public static readonly StatusCode5 NegativeOne = FromInt(-1);
	
	public static readonly StatusCode5 Zero = FromInt(0);
	
	public static readonly StatusCode5 One = FromInt(1);
	
	public static readonly StatusCode5 Two = FromInt(2);
	
	public static readonly StatusCode5 Three = FromInt(3);
	
	public static readonly StatusCode5 Four = FromInt(4);

	public static readonly StatusCode5 Five = FromInt(5);
	
	public static readonly StatusCode5 Code101 = FromInt(101);
	
	public static readonly StatusCode5 Code102 = FromInt(102);

	public static readonly StatusCode5 Code103 = FromInt(103);
	
	[FieldOffset(0)]
	private readonly int value;

	public static StatusCode5 FromInt(int value)
	{
		// Unsafe.As reinterprets the storage of the int parameter as a StatusCode5, so
		// FromInt(101) yields a value whose field is 101, with no range check.
		return Unsafe.As<int, StatusCode5>(ref value);
	}

	public static int ToInt(StatusCode5 code)
	{
		return Unsafe.As<StatusCode5, int>(ref code);
	}

	public override string ToString()
	{
		StringBuilder stringBuilder = new StringBuilder();
		stringBuilder.Append(Strings.Lookup(""));
		stringBuilder.Append(Strings.Lookup(""));
		stringBuilder.Append('}');
		return stringBuilder.ToString();
	}

	public static bool IsNotEqual(StatusCode5 left, StatusCode5 right)
	{
		return !IsEqual(left, right);
	}

	public static bool IsEqual(StatusCode5 left, StatusCode5 right)
	{
		// IsEqual and IsNotEqual both go through Equals(StatusCode5), which compares the same int
		// that GetHashCode hashes, so equal codes share a hash code.
		return left.Equals(right);
	}

	public override int GetHashCode()
	{
		return EqualityComparer<int>.Default.GetHashCode(value);
	}

	public override bool Equals(object? obj)
	{
		// Null and boxed values of other types are never equal to a StatusCode5.
		return obj is StatusCode5 && Equals((StatusCode5)obj);
	}

	public bool Equals(StatusCode5 other)
	{
		return EqualityComparer<int>.Default.Equals(value, other.value);
	}
}
