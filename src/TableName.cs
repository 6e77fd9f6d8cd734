public struct TableName : IComparableValue<string>, System.IComparable<string>, System.IEquatable<string>, IComparableValue<TableName>, System.IComparable<TableName>,

System.IEquatable<TableName>, IEquatableValue<string>, ICacheable {
    private readonly string value;

    public string Value => value;

    public TableName(string value) {
        this.value = value;
    }

    public static string FormatName(TableName table) => table.ToString();

    public static TableName FromString(string value) => new TableName(value);

    ///<summary>
    ///Вернет значение переменной ("db_table_name"), завернутое в квадратные скоби согласно формату фильтрации SQLite ("[db_table_name]"). Если значение переменной уже завернуто в квадратные скобки (например, "[db_table_name]"), повторение квадратных скобок выполнено не будет ("[db_table_name]")
    ///</summary>
    public override string ToString() {
        if (!StringExtensions.IsEnclosed(Value, '[', ']')) {
            return StringExtensions.EncloseIfMissing(Value, Signature.SquareBrackets, true);
        }
        return Value;
    }

    ///<summary>
    ///Сравнит текущее значение с переданным <paramref name="obj" />
    ///</summary>
    public override bool Equals(object obj) {
        if (obj is TableName) {
            TableName other = (TableName)obj;
            return Equals(other);
        }
        return false;
    }

    ///<summary>
    ///Возвращает хэш-код для этого экземпляра (Value.GetHashCode())
    ///</summary>
    public override int GetHashCode() => Value?.GetHashCode(System.StringComparison.Ordinal) ?? 0;

    public int CompareTo(string other) => ComparisonHelpers.CompareRefs<string>(Value, other);
    public bool Equals(string other) => ComparisonHelpers.EqualsRefs<string>(Value, other, true);

    public int CompareTo(TableName other) => ComparisonHelpers.CompareRefs<string>(Value, other.Value);
    public bool Equals(TableName other) => ComparisonHelpers.EqualsRefs<string>(Value, other.Value, true);

	public static bool operator ==(TableName left, TableName right) {
		return left.Equals(right);
	}

	public static bool operator !=(TableName left, TableName right) {
		return !left.Equals(right);
	}

	public static bool operator <(TableName left, TableName right) {
		return left.CompareTo(right) < 0;
	}

	public static bool operator <=(TableName left, TableName right) {
		return left.CompareTo(right) <= 0;
	}

	public static bool operator >(TableName left, TableName right) {
		return left.CompareTo(right) > 0;
	}

	public static bool operator >=(TableName left, TableName right) {
		return left.CompareTo(right) >= 0;
	}
}
