/// <summary>
/// Computes a result from an input and its integer index; neither type parameter is variant.
/// </summary>
public delegate TResult ValueProvider<TInput, TResult>(int index, TInput input);
