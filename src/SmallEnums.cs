/// <summary>State of a switch that may be unset or not yet known.</summary>
public enum ToggleState3
{
    Default = 0,
    Off,
    On,
    Mixed,
    Pending,
}

/// <summary>Where a value ranks among the values of a set.</summary>
public enum WorkState
{
    Low,
    Middle,
    High,
}

/// <summary>Icon of a message box.</summary>
public enum MessageIcon
{
    None = 0,
    Information = 1,
    Question = 2,
    Warning = 3,
    Error = 4,
}
