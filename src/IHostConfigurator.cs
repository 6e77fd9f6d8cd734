/*
 * Contract for adding service registrations while the host is built, with the builder context at
 * hand.
 */
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Hosting;

public interface IHostConfigurator
{
    void ConfigureHost(HostBuilderContext context, IServiceCollection services);
}
