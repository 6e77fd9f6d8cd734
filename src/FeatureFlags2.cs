public enum FeatureFlags2 : int
{
    None = 0,
    Alpha = 1,
    Beta = 2,
    Preview = 4,
    Experimental = 8,
    Telemetry = 16,
    Diagnostics = 32,
    Monitoring = 48,
    Logging = 64,
    Caching = 128,
    Synchronization = 256,
    Offline = 512,
}
