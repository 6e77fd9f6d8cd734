/// <summary>
/// Two empty marker interfaces, the second taking one type parameter.
/// </summary>
public interface IIdentified
{
}

public interface IIdentified2<T>
{
}
