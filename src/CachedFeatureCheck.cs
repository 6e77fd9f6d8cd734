using System;

/// <summary>
/// Кэшируемая проверка доступности функции.
/// </summary>
public static class CachedFeatureCheck
{
    private static System.Func<bool> condition = () => true;
    private static bool isEnabled;
    private static bool isEvaluated = false;

    /// <summary>
    /// Дополнительное условие; при замене результат вычисляется заново.
    /// </summary>
    public static System.Func<bool> Condition { set { condition = value; isEvaluated = false; } get => condition; }

    /// <summary>
    /// Вычисляет дополнительное условие.
    /// </summary>
    public static bool EvaluateCondition() => Condition();

    /// <summary>
    /// Результат проверки; вычисляется при первом обращении.
    /// </summary>
    public static bool IsEnabled { private set => isEnabled = value; get => isEvaluated ? isEnabled : Refresh(); }

    /// <summary>
    /// Заново вычисляет результат проверки.
    /// </summary>
    public static bool Refresh()
    {
        isEvaluated = true;
        IsEnabled = EvaluateCondition() && CheckPlatform();
        return IsEnabled;
    }

    /// <summary>
    /// Проверяет поддержку платформой.
    /// </summary>
    public static bool CheckPlatform() => PlatformInfo.IsTaskbarAvailable && NativeMethods.IsAvailable();
}
