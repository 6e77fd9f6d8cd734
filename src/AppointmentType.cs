/// <summary>
/// The kind of a diary entry or of a person read from an import. Entries are of two kinds (1: persons and
/// their birthdays, shown with the person image; 2: events and reminders); imported persons are male (1) or female (2).
/// </summary>
public enum AppointmentType
{
    Unknown = 0,
    Common = 1,
    System = Common,
    HUMAN = Common,
    Birthday = Common,
    Upper = 2,
    Event = Upper,
    Reminder = Upper,
    Male = 1,
    Female = 2,
}
