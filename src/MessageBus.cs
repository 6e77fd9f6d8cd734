using System;
using System.Runtime.CompilerServices;

/// <summary>
/// Provides with the invoker dispatcher extensional functionality.
/// </summary>
public abstract class MessageBus : IChangeFlag, IToggleable
{
    private static MessageBus? defaultBus;

    public static MessageBus Default
    {
        get => defaultBus ??= new DefaultMessageBus();
        set
        {
            if (defaultBus != null)
            {
                throw new InvalidOperationException();
            }

            defaultBus = value ?? throw new ArgumentNullException();
        }
    }

    protected MessageBus() { }

    protected abstract class HandlerBase
    {
        protected HandlerBase() { }

        public abstract void Invoke(object sender, object message);

        /// <summary>
        /// Wraps a typed handler delegate so that it can be invoked with untyped arguments.
        /// </summary>
        public sealed class BoundHandler<T0, T1>(ChangeHandler<T0, T1> handler) : HandlerBase
            where T0 : class
            where T1 : class
        {
            public override void Invoke(object sender, object message) => handler(Unsafe.As<T0>(sender), Unsafe.As<T1>(message));
        }
    }
}
