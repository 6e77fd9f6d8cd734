/*
 * Constructing any derived context opens a CLI scope, makes the new object the current context
 * inside it, then closes the scope; ContextRoot then also makes itself the root context.
 */
#nullable disable
using System;

#pragma warning disable IDE0060
#pragma warning disable CA1822
#pragma warning disable IDE1006

public abstract class ScopedContextBase : ObjectBase
{
    protected ScopedContextBase()
    {
        ValueRef scope = CliApplication.EnterScope(Strings.Lookup(""), Strings.Lookup(""), null, null, true, default(ConsoleColor?), default(ConsoleColor?));
        try
        {
            CurrentContext = this;
        }
        finally
        {
            // In finally, so the scope is closed even if setting the current context throws.
            scope.ExitScope();
        }
    }
}

public abstract class ContextRoot : ScopedContextBase
{
    protected ContextRoot()
    {
        RootContext = this;
    }
}
