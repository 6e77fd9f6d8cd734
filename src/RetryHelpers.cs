using System;
using System.Threading.Tasks;

public static class RetryHelpers {
    /// <inheritdoc cref="RetryOn{TException}(Action, int, TimeSpan, out int)"/>
    public static bool Retry(Action action, int maxOperationAmount, TimeSpan timeoutBeforeRetry, out int operationAmount)
        => RetryOn<Exception>(action, maxOperationAmount, timeoutBeforeRetry, out operationAmount);

    /// <summary>Runs an action repeatedly while it throws, up to a number of times.</summary>
    /// <param name="action">The operation that wants to be repeated.</param>
    /// <param name="maxOperationAmount">The maximum number of operations that will be performed if an exception occurs during execution.</param>
    /// <param name="timeoutBeforeRetry">The timeout period that will be waited before the next operation is started.</param>
    /// <param name="operationAmount">When this method returns, contains the total number of executions.</param>
    /// <returns><see langword="true"/> if the last execution has thrown an exception; otherwise, <see langword="false"/>.</returns>
    /// <typeparam name="TException">The type of the exceptions to retry execution if they are thrown.</typeparam>
    /// <exception cref="Exception">Exceptions of other types thrown on an execution.</exception>
    public static bool RetryOn<TException>(Action action, int maxOperationAmount, TimeSpan timeoutBeforeRetry, out int operationAmount)
        where TException : Exception {
        operationAmount = 0;
        bool exceptionThrown = false;

        while (true) {
            try {
                exceptionThrown = false;
                operationAmount++;
                action();
            } catch (Exception exception) when (exception is TException) {
                exceptionThrown = true;

                if (maxOperationAmount > 0 && operationAmount < maxOperationAmount) {
                    if (timeoutBeforeRetry.TotalMilliseconds > 0) {
                        Task.Delay(timeoutBeforeRetry).Wait();
                    }

                    continue;
                }
            }

            break;
        }

        return exceptionThrown;
    }
}
