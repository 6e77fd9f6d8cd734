/// <summary>
/// Entity whose table a SqlBuilder query addresses.
/// </summary>
public interface IEntity
{
}

public interface IDefaultEntity : IEntity
{
}
