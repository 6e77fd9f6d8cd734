/// <summary>
/// A user control whose IsCurrent reports LifecycleGuard's loading check for this instance.
/// </summary>
public class ActivatableView : UserControlBase
{
	protected bool IsCurrent
	{
		get
		{
			return LifecycleGuard.IsLoading<ActivatableView>(this);
		}
	}

	public ActivatableView()
	{
	}
}
