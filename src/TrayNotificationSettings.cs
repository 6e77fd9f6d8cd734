/*
 * Holds tray-notification options for JSON: an on/off flag, a repeat interval and a cooldown. The
 * constructor defaults the interval to thirty minutes and the cooldown to thirty seconds. The DB
 * and Minutes properties are ignored by the serializer and read or write the same fields.
 */
using System;
using System.Text.Json.Serialization;

public class TrayNotificationSettings : SerializerSettingsBase
{
    private bool trayNotificationsEnabled;

    private TimeSpan trayNotificationInterval;

    private TimeSpan trayNotificationCooldown;

    [JsonPropertyName("LogTrayNotifications")]
    public bool TrayNotificationsEnabled
    {
        get { return this.trayNotificationsEnabled;}
        set { trayNotificationsEnabled = value;}
    }

    [JsonIgnore]
    public bool TrayNotificationsDB
    {
        get { return this.TrayNotificationsEnabled;}
        set { TrayNotificationsEnabled = value;}
    }

    [JsonPropertyName("TrayNotificationsIntervalMinutes")]
    public TimeSpan TrayNotificationInterval
    {
        get
        {
            return this.trayNotificationInterval;
        }
        set
        {
            trayNotificationInterval = value;
        }
    }

    [JsonIgnore]
    public int TrayNotificationIntervalMinutes
    {
        get
        {
            // Truncates toward zero, so 90 minutes 45 seconds reads as 90. Setting 90 stores
            // exactly 90 minutes, which means fractions are lost on a round trip.
            return (int)this.TrayNotificationInterval.TotalMinutes;
        }
        set
        {
            this.TrayNotificationInterval = TimeSpan.FromMinutes(value);
        }
    }

    [JsonPropertyName("DelayNotificationsMinutes")]
    public TimeSpan TrayNotificationCooldown
    {
        get
        {
            return this.trayNotificationCooldown;
        }
        set
        {
            this.trayNotificationCooldown = value;
        }
    }


    public TrayNotificationSettings()
    {
        trayNotificationInterval = DateTimeHelpers.ThirtyMinutes;
        trayNotificationCooldown = DateTimeHelpers.ThirtySeconds;
    }
}
