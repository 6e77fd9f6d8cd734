using System;
using System.Threading.Tasks;
using Xunit;

public class TaskTests
{
    // Awaiting a wrapped task that failed throws its exception, as awaiting the task itself does.
    [Fact]
    public async Task WrappedTaskRethrowsItsFailure()
        => await Assert.ThrowsAsync<TimeoutException>(async () => await Task.FromException(new TimeoutException()).WrapTask());
}
