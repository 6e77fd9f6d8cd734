/// <summary>Handles a message of <typeparamref name="TMessage"/> for its subscriber <typeparamref name="TSender"/>.</summary>
public delegate void ChangeHandler<in TSender, in TMessage>(TSender sender, TMessage message)
    where TSender : class
    where TMessage : class;
