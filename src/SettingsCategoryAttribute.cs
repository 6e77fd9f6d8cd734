/*
 * Gathers a collection's ProductRule members by reflection and provides factories for preset bool
 * and int settings, each cached lazily. Items reads the public static fields and public instance
 * properties of the runtime type. Because the preset properties return ProductRule subclasses,
 * reading Items also runs their getters. SingletonBase gives each derived type one shared
 * instance. EditionSetting applies the same per-edition fallback as TieredSetting, but to
 * ErrorInfo values.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Text.Json.Serialization;

public class ProductCollection : IEnumerable<ProductRule>, IComposable
{
    /// <summary>
    /// Filled on the first Items read and reused after that, so later changes to fields or
    /// properties are not picked up.
    /// </summary>
    protected ProductRule[] cachedItems;

    /// <summary>
    /// These static caches belong to ProductCollection itself, so all derived collections share
    /// them, and the first one to read a preset fixes that preset's value for the rest.
    /// </summary>
    private static BoolSetting defaultBoolSetting;
    private static BoolSetting hiddenBoolSetting;
    private static ComparableSetting<int> intSetting;
    private static BoolSetting taggedBoolSetting;

    public virtual ProductRule[] Items
    {
        get
        {
            // Static fields are read with a null target and come first, followed by instance
            // properties read on this. GetFields without FlattenHierarchy skips static fields
            // declared on base types, while GetProperties includes inherited ones. A field that is
            // still null lands in the array as null.
            return cachedItems ??= GetType()
                .GetFields(BindingFlags.Static | BindingFlags.Public)
                .Where(X => X.FieldType.IsAssignableTo(typeof(ProductRule)))
                .Select(o => (ProductRule) o.GetValue(null))
                .Concat(GetType()
                    .GetProperties(BindingFlags.Instance | BindingFlags.Public)
                    .Where(c => c.PropertyType.IsAssignableTo(typeof(ProductRule)))
                    .Select(p => (ProductRule) p.GetValue(this)))
                .ToArray();
        }
    }

    /// <summary>
    /// True when Items is null or has no elements.
    /// </summary>
    public bool IsEmpty => !(Items?.Length > 0);

    public IEnumerator<ProductRule> GetEnumerator()
    {
        return ((IEnumerable<ProductRule>)Items).GetEnumerator();
    }

    IEnumerator IEnumerable.GetEnumerator()
    {
        return GetEnumerator();
    }

    /// <summary>
    /// Unset tiers become false, false, false and true. With all defaults, IsDisabled finds base,
    /// standard and pro unlabeled false, sees enterprise present and not off, and returns true.
    /// </summary>
    protected BoolSetting CreateBoolSetting(string description = "Extend product functionality by authoring your own product extensions and plugins in C#.",
        LabeledValue<bool>? baseValue = null, LabeledValue<bool>? standardValue = null,
        LabeledValue<bool>? proValue = null, LabeledValue<bool>? enterpriseValue = null,
        Weight weight = default, ProductLevel level = null)
    {
        const ushort type = 65284;
        string actionType = Strings.Lookup("");
        string actionId = Strings.Lookup("");

        var att = new BoolSetting(type, actionType, actionId, description,
            baseValue ?? LabeledValue<bool>.Create(false),
            standardValue ?? LabeledValue<bool>.Create(false),
            proValue ?? LabeledValue<bool>.Create(false),
            enterpriseValue ?? LabeledValue<bool>.Create(true),
            weight) {
            Level = level,
        };
        return att;
    }

    public virtual BoolSetting DefaultBoolSetting
    {
        get
        {
            // Built once with a looked-up description in place of the parameter default, then kept
            // in the shared static field.
            return defaultBoolSetting ??= CreateBoolSetting(Strings.Lookup(""));
        }
    }

    protected BoolSetting CreateHiddenBoolSetting(ProductLevel level = null)
    {
        // All four tiers are set here: three unlabeled false values and a labeled true for
        // enterprise, so the edition indexer never falls back for this setting.
        return new BoolSetting(65281, Strings.Lookup(""), Strings.Lookup(""), Strings.Lookup(""),
            LabeledValue<bool>.Create(false), LabeledValue<bool>.Create(false), LabeledValue<bool>.Create(false),
            LabeledValue<bool>.FromTuple((true, Strings.Lookup("")))) {
            Level = level,
        };
    }

    public virtual BoolSetting HiddenBoolSetting
    {
        get
        {
            return hiddenBoolSetting ??= CreateHiddenBoolSetting();
        }
    }

    protected ComparableSetting<int> CreateIntSetting(LabeledValue<int>? baseValue = null, LabeledValue<int>? standardValue = null,
        LabeledValue<int>? proValue = null, LabeledValue<int>? enterpriseValue = null, ProductLevel level = null)
    {
        // Missing tiers become LabeledValue<int>.Empty rather than null, so Pro and Enterprise
        // lookups return these values instead of falling back to StandardValue.
        return new ComparableSetting<int>(65285, Strings.Lookup(""), Strings.Lookup(""), Strings.Lookup(""),
            baseValue ?? LabeledValue<int>.Empty,
            standardValue ?? LabeledValue<int>.Empty,
            proValue ?? LabeledValue<int>.Empty,
            enterpriseValue ?? LabeledValue<int>.Empty,
            Weight.High, Rank.Number) {
            Level = level,
            Tag = Strings.Lookup(""),
        };
    }

    public virtual ComparableSetting<int> IntSetting
    {
        get
        {
            return intSetting ??= CreateIntSetting();
        }
    }

    protected BoolSetting CreateTaggedBoolSetting(string description = null,
        LabeledValue<bool>? baseValue = null, LabeledValue<bool>? standardValue = null,
        LabeledValue<bool>? proValue = null, LabeledValue<bool>? enterpriseValue = null,
        Weight weight = default, ProductLevel level = null)
    {
        // The given description is appended to a looked-up prefix, and a null description adds
        // nothing because string.Concat treats null as empty. Base defaults to true here.
        return new BoolSetting(65282, Strings.Lookup(""),
            Strings.Lookup(""), string.Concat(Strings.Lookup(""), description),
            baseValue ?? LabeledValue<bool>.Create(true),
            standardValue ?? LabeledValue<bool>.Create(false),
            proValue ?? LabeledValue<bool>.Create(false),
            enterpriseValue ?? LabeledValue<bool>.FromTuple((true, Strings.Lookup(""))),
            weight) {
            Level = level,
        };
    }

    public virtual BoolSetting TaggedBoolSetting
    {
        get
        {
            return taggedBoolSetting ??= CreateTaggedBoolSetting();
        }
    }
}

/// <summary>
/// Each closed SingletonBase&lt;T0&gt; has its own static field, so every derived type gets its own
/// instance, created by new T0() on first access.
/// </summary>
public abstract class SingletonBase<T0> : ProductCollection, ISingleton<T0>
    where T0: SingletonBase<T0>, new()
{
    static T0 _instance; 

    public static T0 Instance
    {
        get
        {
            return _instance ??= new T0();
        }
    }
}

/// <summary>
/// Holds an ErrorInfo per edition. Pro and Enterprise may be null, and then the indexer borrows
/// from the lower tiers.
/// </summary>
public class EditionSetting : ProductRule
{
    public EditionSetting(ushort type, string actionType, string actionId, string description, ErrorInfo baseValue, ErrorInfo standardValue,
        ErrorInfo? proValue = null, ErrorInfo? enterpriseValue = null, Weight weight = default) 
        : base(type, actionType, actionId, description, weight, default(ProductShape?), default(ProductShape?))
    {
        BaseValue = baseValue;
        StandardValue = standardValue;
        ProValue = proValue;
        EnterpriseValue = enterpriseValue;
    }

    public sealed override Rank ValueType => Rank.Info;

    [JsonPropertyName("")]
    public ErrorInfo BaseValue
    {
        get;
        init;
    }

    [JsonPropertyName("")]
    public ErrorInfo StandardValue
    {
        get;
        init;
    }

    [JsonPropertyName("")]
    public ErrorInfo? ProValue
    {
        get;
        init;
    }

    [JsonPropertyName("")]
    public ErrorInfo? EnterpriseValue
    {
        get;
        init;
    }

    public ErrorInfo this[Digit edition]
    {
        get
        {
            // Pro falls back to Standard, and Enterprise falls back to Pro and then Standard. Any
            // other Digit value reads BaseValue.
            return edition switch {
                Digit.Standard => StandardValue,
                Digit.Pro => ProValue ?? StandardValue,
                Digit.Enterprise => EnterpriseValue ?? ProValue ?? StandardValue,
                _ => BaseValue
            };
        }
    }

    public override string FormatValue(Digit edition, string format = null, IFormatProvider provider = null)
    {
        // The format and provider arguments are not used here.
        return this[edition].ToString();
    }

    public override string GetDisplayText(Digit edition)
    {
        // Uses the ErrorInfo Text when it is not null, and its Code otherwise.
        return this[edition].Text ?? this[edition].Code;
    }

    public override string GetFallbackText(Digit edition, string format = null, IFormatProvider provider = null)
    {
        return this[edition].Code;
    }
}
