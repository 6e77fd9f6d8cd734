using System;
using System.Collections.Generic;
using System.Windows.Forms;

/// <summary>
/// Answers whether the edition the program runs as (<see cref="ActiveEdition.Current"/>) allows a feature or a count,
/// from the edition values of the catalog's settings (nothing a caller passes changes the edition); tells the user when it does not and the priority asks for it.
/// </summary>
public static class AccessChecker
{
    /// <summary>Whether the edition allows the feature; tells the user when it does not (priority Normal or above).</summary>
    public static Guard<bool> Check(BoolSetting setting, Priority priority = Priority.Normal, AccessOptions options = default, string feature = null)
    {
        Guard<bool> guard = Evaluate(setting, priority, options, feature);
        if (!guard.Allowed && priority >= Priority.Normal)
        {
            ShowRestricted(setting, priority, options, feature);
        }
        return guard;
    }

    /// <summary>Whether the edition allows the feature, without telling the user.</summary>
    public static Guard<bool> Evaluate(BoolSetting setting, Priority priority = Priority.Normal, AccessOptions options = default, string feature = null)
    {
        bool value = setting[ActiveEdition.Current.Edition].Value;
        return new Guard<bool>(value, value);
    }

    public static Guard<bool> Query(BoolSetting setting, Priority priority = Priority.Normal, AccessOptions options = default, string feature = null)
        => Check(setting, priority, options, feature);

    public static Guard<bool> Request(BoolSetting setting, Priority priority = Priority.Normal, AccessOptions options = default, string feature = null)
        => Check(setting, priority, options, feature);

    public static Guard<bool> ofj(BoolSetting setting, Priority priority = Priority.Normal, AccessOptions options = default, string feature = null)
        => Check(setting, priority, options, feature);

    /// <summary>The limit the edition grants for a counted setting.</summary>
    public static Guard<T> ofm<T>(ComparableSetting<T> setting, string feature = null) where T : IComparable<T>
    {
        T limit = setting[ActiveEdition.Current.Edition].Value;
        return new Guard<T>(Comparer<T>.Default.Compare(limit, default) > 0, limit);
    }

    /// <summary>Whether the value stays within the edition's limit; tells the user when it does not (priority Normal or above).</summary>
    public static bool CheckValue<T>(ComparableSetting<T> setting, T value, out Guard<T> guard, Priority priority = Priority.Normal,
        AccessOptions options = default, string feature = null, bool inclusive = true) where T : IComparable<T>
    {
        T limit = ofm(setting, feature).akak;
        int order = Comparer<T>.Default.Compare(value, limit);
        bool allowed = inclusive ? order <= 0 : order < 0;
        guard = new Guard<T>(allowed, limit);
        if (!allowed && priority >= Priority.Normal)
        {
            ShowRestricted(setting, priority, options, feature);
        }
        return allowed;
    }

    public static bool TryAsk<T>(ComparableSetting<T> setting, T value, out Guard<T> guard, Priority priority = Priority.Normal,
        AccessOptions options = default, string feature = null, bool inclusive = true) where T : IComparable<T>
        => CheckValue(setting, value, out guard, priority, options, feature, inclusive);

    public static bool ofq<T>(ComparableSetting<T> setting, T value, out Guard<T> guard, Priority priority = Priority.Normal,
        AccessOptions options = default, string feature = null, bool inclusive = true) where T : IComparable<T>
        => CheckValue(setting, value, out guard, priority, options, feature, inclusive);

    public static void ofh(ProductRule rule, Priority priority = Priority.Normal, AccessOptions options = default)
        => ShowRestricted(rule, priority, options);

    /// <summary>Tells the user that the edition restricts the rule: the caller's text, else the rule's description and what the edition grants.</summary>
    public static void ShowRestricted(ProductRule rule, Priority priority = Priority.Normal, AccessOptions options = default, string feature = null)
    {
        if (priority < Priority.Normal)
        {
            return;
        }
        ProductLevel level = ActiveEdition.Current;
        string message = options.Message;
        if (string.IsNullOrEmpty(message))
        {
            message = !string.IsNullOrEmpty(rule.Description) ? rule.Description
                : $"{(string.IsNullOrEmpty(feature) ? "This" : feature)} is not available in the {level.DisplayName} edition.";
            if (rule.ValueType != Rank.Bool)
            {
                message += $" ({level.DisplayName}: {rule.FormatValue(level.Edition)})";
            }
        }
        string title = string.IsNullOrEmpty(options.Title) ? ActiveEdition.ProductName : options.Title;
        MessageBox.Show(options.Owner, message, title, MessageBoxButtons.OK, MessageBoxIcon.Information);
    }
}
