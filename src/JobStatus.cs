/// <summary>
/// Three sequential states with Ready at zero, so default(JobStatus) is Ready.
/// </summary>
public enum JobStatus
{
    Ready = 0,
    Running = 1,
    Done = 2,
}
