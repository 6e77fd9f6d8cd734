using System;

/// <summary>How a product code was issued: counted, metered or dated (then <see cref="Ticks"/> is the day it ends).</summary>
public readonly struct IssueInfo
{
    public IssueInfo(Priority5 status, long ticks)
    {
        Status = status;
        Ticks = ticks;
    }

    public Priority5 Status { get; }

    public long Ticks { get; }

    /// <summary>A dated code is expired once its day has passed.</summary>
    public bool IsExpired => Status == Priority5.Dated && DateTime.Now.Ticks > Ticks;
}

/// <summary>The extra flags a product code carries, and its extra byte when it has one.</summary>
public readonly struct ExtraInfo
{
    public ExtraInfo(AccessFlags kind, byte? value)
    {
        Kind = kind;
        Value = value;
    }

    public AccessFlags Kind { get; }

    public byte? Value { get; }
}

/// <summary>The parts of a decoded product code shown to the user.</summary>
public readonly struct CodeSummary
{
    public CodeSummary(Digit region, Priority5 issueStatus, long issueTicks, AccessFlags extraKind, byte? extraByte)
    {
        Region = region;
        IssueStatus = issueStatus;
        IssueTicks = issueTicks;
        ExtraKind = extraKind;
        ExtraByte = extraByte;
    }

    public Digit Region { get; }

    public Priority5 IssueStatus { get; }

    public long IssueTicks { get; }

    public AccessFlags ExtraKind { get; }

    public byte? ExtraByte { get; }
}
