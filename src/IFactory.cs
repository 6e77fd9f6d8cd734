/// <summary>
/// Источник, выдающий очередной элемент.
/// </summary>
public interface IFactory<out T>
{
    T Produce();
}
