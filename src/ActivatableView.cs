public class ActivatableView : UserControlBase
{
	protected bool IsCurrent
	{
		get
		{
			return LifecycleGuard.afdu<ActivatableView>(this);
		}
	}

	public ActivatableView()
	{
	}
}
