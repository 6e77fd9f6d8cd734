/// <summary>
/// Small item contracts that each pair one required member with a default-implemented property
/// built on it, reachable only through the interface type. IValueHolder forwards Value as
/// DisplayValue, and ICountable reports empty when Count is zero.
/// </summary>
public interface IToggleable2 : IDialogItem {
	bool IsEnabled { get; set; }

	public bool IsToggled => IsEnabled;
}

public interface INamedKey : IDefaultable2 {
	string Key3 { get; }

	public string KeyName => Key3;
}

public interface INamedAlias : INamedKey, IDefaultable2 {
	string Alias { get; }

	public string AliasName => Alias;
}

public interface ILabeledItem : IEditionTiered {
	string Label { get; }

	public string LabelText => Label;
}

public interface ILabeledAlias : ILabeledItem, IEditionTiered {
	string LabelAlias { get; }

	public string LabelAliasText => LabelAlias;
}

public interface IValueHolder<T> : IDisplayable2<T> {
	T Value { get; }

	T IDisplayable2<T>.DisplayValue => Value;
}

public interface ICountable : IComposable {
	int Count { get; }

	public bool IsEmpty => Count == 0;
}
