/// <summary>
/// Переводит значение в результат, обёрнутый в <see cref="Wrapper{T}"/> (например, текст ошибки проверки).
/// </summary>
public delegate Wrapper<TResult> Transformer<in T, TResult>(T value);
