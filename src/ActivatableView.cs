public class ActivatableView : ceu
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
