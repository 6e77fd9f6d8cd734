using System.Collections.Generic;
using System.ComponentModel;

/// <summary>A component of the program whose properties tell their changes (the base of <see cref="BaseService"/>).</summary>
public abstract class AppComponent : INotifyPropertyChanged
{
    public event PropertyChangedEventHandler PropertyChanged;

    protected void OnPropertyChanged(string propertyName)
        => PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));

    /// <summary>Sets <paramref name="field"/> and tells the change; false when the value is the same.</summary>
    protected bool SetProperty<T>(ref T field, T value, string propertyName)
    {
        if (EqualityComparer<T>.Default.Equals(field, value))
            return false;
        field = value;
        OnPropertyChanged(propertyName);
        return true;
    }
}
