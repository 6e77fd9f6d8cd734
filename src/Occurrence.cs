/*
 * Pairs a recurrence rule with the dates it matched; equality and hashing use only the rule's Name
 * and Id, so two instances for the same rule compare equal whatever their Dates hold.
 */
using System;
using System.Collections.Generic;

internal class Occurrence
{
    internal RecurrenceRule rule;

    internal List<DateTime> Dates;

    internal Occurrence(RecurrenceRule rule, List<DateTime> dates)
    {
        this.rule = rule;
        Dates = dates;
    }

    public override int GetHashCode()
    {
        return this.rule.Name.GetHashCode(StringComparison.Ordinal) ^ this.rule.Id;
    }

    public override bool Equals(object obj)
    {
        Occurrence other = obj as Occurrence;
        return other != null && other.rule.Name == this.rule.Name && other.rule.Id == this.rule.Id;
    }
}
