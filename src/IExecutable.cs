/*
 * Gives async producers a synchronous Execute that blocks on ExecuteAsync without cancellation.
 */
using System.Threading;
using System.Threading.Tasks;

public interface IExecutable<T> : IProducer<T> {
	Task<T> ExecuteAsync (CancellationToken cancellationToken);

	T IProducer<T>.Execute () {
		return ExecuteAsync(CancellationToken.None).GetAwaiter().GetResult();
	}
}
