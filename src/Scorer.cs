/// <summary>
/// Abstract source of two float distributions, each paired with a weight.
/// </summary>
internal abstract class Scorer
{
	public abstract float[] GetDistribution();

	public abstract float GetDistributionWeight();

	public abstract float[] GetSecondaryDistribution();

	public abstract float GetSecondaryWeight();
}
