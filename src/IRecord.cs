/// <summary>
/// State of a query that SqlBuilder builds; the state says which clause may follow.
/// </summary>
public interface IRecord
{
}

public interface IJoinable : IRecord
{
}

public interface IWhereable : IRecord
{
}

public interface IGroupable : IRecord
{
}

public interface IOrderable : IRecord
{
}

/// <summary>SELECT columns, waiting for its table.</summary>
public abstract class ColumnList : IJoinable
{
}

/// <summary>SELECT ... FROM table, waiting for WHERE, ORDER or LIMIT.</summary>
public interface IJoinedQuery : IWhereable, IGroupable, IOrderable
{
}

/// <summary>Query with its condition, to which further conditions or an order can be added.</summary>
public interface IFilteredQuery : IGroupable
{
}

/// <summary>UPDATE table SET ..., waiting for WHERE.</summary>
public interface IWhereQuery : IWhereable
{
}

/// <summary>DELETE FROM table, waiting for WHERE.</summary>
public abstract class DeleteQuery : IWhereable
{
}

/// <summary>INSERT INTO table (columns), waiting for VALUES.</summary>
public interface IJoinSource : IRecord
{
}

/// <summary>INSERT INTO table (columns) VALUES (...).</summary>
public interface IValuedQuery : IRecord
{
}

public interface IConditionalQuery : IRecord
{
}

public interface ICountQuery : IRecord
{
}

/// <summary>Ordered query, to which further order columns can be added.</summary>
public abstract class Filter : IGroupable
{
}
