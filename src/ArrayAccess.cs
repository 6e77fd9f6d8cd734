using System.Diagnostics;

public static class ArrayAccess
{
    /// <summary>
    /// Сообщает (в отладке) о значении, для которого в выборе нет ветви.
    /// </summary>
    public static void FailUnexpected<T>(T value) => Debug.Fail($"Unexpected value: {value}");
}
