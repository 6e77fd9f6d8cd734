/*
 * Reads display metadata attached to enum members, mainly BorderAttribute but also PromptAttribute
 * and MessageAttribute. Most getters read a per-type cache,
 * FlagHelper.EnumInfo<T>.Attributes<TAttr>.Values, indexed by the enum value, and return the
 * caller's fallback or the value's name when no attribute is found. FindAttributeByKey instead
 * reflects over the member on each call so it can choose among several attributes.
 */
using System;
using System.Reflection;

public static class EnumAttributes {
    /// <summary>
    /// Tries to get the attribute of type <typeparamref name="T"/> applied to <paramref name="member"/>.
    /// </summary>
    public static bool TryGetAttribute<T>(MemberInfo member, out T attribute, bool inherit = false) where T : Attribute {
        // With inherit false, only attributes declared on the member itself are considered.
        attribute = member.GetCustomAttribute<T>(inherit);
        return attribute != null;
    }

    /// <summary>
    /// Gets the attribute of an enum value, or a new one named <paramref name="name"/> (or the value itself).
    /// </summary>
    public static BorderAttribute GetAttributeOrDefault<T>(T value, string name = null) where T : struct, Enum {
        BorderAttribute attribute = FlagHelper.EnumInfo<T>.Attributes<BorderAttribute>.Values[value];
        if (attribute == null) {
            // The default carries the given name, or value.ToString() when name is null, with
            // empty strings in the other text fields.
            attribute = new BorderAttribute(name ?? value.ToString(), "", "", '\u200B', "", "", "", ByteKind.None);
        }
        return attribute;
    }

    /// <summary>
    /// Finds the attribute of an enum value; when there are several, the one with the specified <paramref name="key"/>.
    /// </summary>
    public static BorderAttribute FindAttributeByKey<T>(T value, string key) where T : struct, Enum {
        object[] attributes = FlagHelper.EnumInfo<T>.GetMember(value).GetCustomAttributes(typeof(BorderAttribute), false);
        if (attributes != null && attributes.Length != 0) {
            // A single attribute is returned whatever its Key. With several, the first whose Key
            // equals key wins, and no match gives null.
            if (attributes.Length == 1) {
                return (BorderAttribute)attributes[0];
            }
            foreach (BorderAttribute attribute in attributes) {
                if (attribute.Key == key) {
                    return attribute;
                }
            }
        }
        return null;
    }

    public static string GetDisplayName<T>(T value, string fallback = null) where T : struct, Enum {
        BorderAttribute attribute = FlagHelper.EnumInfo<T>.Attributes<BorderAttribute>.Values[value];
        if (attribute == null) {
            // The fallback applies only when no attribute exists; an attribute whose DisplayName
            // is null or empty is returned as is.
            return fallback ?? value.ToString();
        }
        return attribute.DisplayName;
    }

    public static string GetKeyedDisplayName<T>(T value, string key, string fallback = null) where T : struct, Enum {
        // Here a found attribute with a null DisplayName also falls through to fallback, and then
        // to the value name.
        return FindAttributeByKey(value, key)?.DisplayName ?? fallback ?? value.ToString();
    }

    public static string GetShortName<T>(T value, string fallback = null) where T : struct, Enum {
        BorderAttribute attribute = FlagHelper.EnumInfo<T>.Attributes<BorderAttribute>.Values[value];
        if (attribute == null) {
            return fallback ?? value.ToString();
        }
        // As with GetDisplayName, an attribute present with an empty ShortName yields that empty
        // value, not the fallback.
        return attribute.ShortName;
    }

    public static string GetDescription<T>(T value, string fallback = null) where T : struct, Enum {
        BorderAttribute attribute = FlagHelper.EnumInfo<T>.Attributes<BorderAttribute>.Values[value];
        if (attribute == null) {
            return fallback ?? value.ToString();
        }
        return attribute.Description;
    }

    public static string GetGroupName<T>(T value, string fallback = null) where T : struct, Enum {
        BorderAttribute attribute = FlagHelper.EnumInfo<T>.Attributes<BorderAttribute>.Values[value];
        if (attribute == null) {
            return fallback ?? value.ToString();
        }
        return attribute.GroupName;
    }

    public static string GetPromptText<T>(T value, string fallback = null) where T : struct, Enum {
        // PromptAttribute has its own cache, separate from the BorderAttribute one.
        PromptAttribute attribute = FlagHelper.EnumInfo<T>.Attributes<PromptAttribute>.Values[value];
        if (attribute == null) {
            return fallback ?? value.ToString();
        }
        return attribute.Text;
    }

    public static string GetResourceName<T>(T value, string fallback = null) where T : struct, Enum {
        MessageAttribute attribute = FlagHelper.EnumInfo<T>.Attributes<MessageAttribute>.Values[value];
        if (attribute == null) {
            return fallback ?? value.ToString();
        }
        // ResourceName is returned as stored; nothing resolves it here.
        return attribute.ResourceName;
    }
}
