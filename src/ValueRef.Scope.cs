using System.Runtime.CompilerServices;

/// <summary>
/// A scope over a counter: entering counts it up (or sets it when it is a flag), ending counts it down (or clears it).
/// </summary>
public ref partial struct ValueRef
{
    public ValueRef(ref int target, bool isSet)
    {
        _target = ref target;
        _isSet = isSet;
        if (isSet)
            target = 1;
        else
            target++;
    }

    public bool IsActive => !Unsafe.IsNullRef(ref _target) && _target > 0;

    public void End()
    {
        if (Unsafe.IsNullRef(ref _target))
            return;
        if (_isSet)
            _target = 0;
        else if (_target > 0)
            _target--;
    }

    public void Complete() => End();

    public void Release() => End();

    public void Exit() => End();

    public void EndStep() => End();

    public void ExitScope() => End();

    public void Dispose() => End();
}
