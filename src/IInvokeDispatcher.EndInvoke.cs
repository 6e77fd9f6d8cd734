using System;
using System.ComponentModel;
using System.Threading.Tasks;

public partial interface IInvokeDispatcher
{
    /// <summary>Waits for a call begun by <see cref="ISynchronizeInvoke.BeginInvoke"/> and gives its result.</summary>
    object ISynchronizeInvoke.EndInvoke(IAsyncResult result) => ((Task<object>)result).GetAwaiter().GetResult();
}
