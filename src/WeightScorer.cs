/// <summary>
/// Supplies two fixed tables of 94 floats, each paired with a weight, through the Scorer getters.
/// The constructor writes static fields, so all instances share one set, and every new instance
/// replaces the arrays with fresh ones holding equal values. The getters return the stored arrays,
/// not copies, so a write into one changes what every instance returns until the next construction.
/// The weights add to one: 0.647437 + 0.352563 = 1.0. The first table is zero from index 40 onward.
/// </summary>
internal sealed class WeightScorer : Scorer
{
	private static float[] distribution;
	private static float distributionWeight;
	private static float[] secondaryDistribution;
	private static float secondaryWeight;

	public WeightScorer()
	{
		distribution = new float[]
		{
			0.0f, 0.0f, 0.0f, 0.0f, 0.0f, 0.0f, 0.0f, 4.12E-4f, 0.0f, 0.0f, 0.0f, 0.0f, 0.0f, 0.0f, 0.0f, 0.057502f,
			0.033182f, 0.002267f, 0.016076f, 0.014633f, 0.032976f, 0.004122f, 0.011336f, 0.058533f, 0.024526f, 0.025969f, 0.054411f, 0.01958f, 0.063273f, 0.113974f, 0.029885f, 0.150041f,
			0.059151f, 0.002679f, 0.009893f, 0.014839f, 0.026381f, 0.015045f, 0.069456f, 0.08986f, 0.0f, 0.0f, 0.0f, 0.0f, 0.0f, 0.0f, 0.0f, 0.0f,
			0.0f, 0.0f, 0.0f, 0.0f, 0.0f, 0.0f, 0.0f, 0.0f, 0.0f, 0.0f, 0.0f, 0.0f, 0.0f, 0.0f, 0.0f, 0.0f,
			0.0f, 0.0f, 0.0f, 0.0f, 0.0f, 0.0f, 0.0f, 0.0f, 0.0f, 0.0f, 0.0f, 0.0f, 0.0f, 0.0f, 0.0f, 0.0f,
			0.0f, 0.0f, 0.0f, 0.0f, 0.0f, 0.0f, 0.0f, 0.0f, 0.0f, 0.0f, 0.0f, 0.0f, 0.0f, 0.0f
		};
		distributionWeight = 0.647437f;
		secondaryDistribution = new float[]
		{
			0.016694f, 0.0f, 0.012778f, 0.030091f, 0.002679f, 0.006595f, 0.001855f, 8.24E-4f, 0.005977f, 0.00474f, 0.003092f, 8.24E-4f, 0.01958f, 0.037304f, 0.008244f, 0.014633f,
			0.001031f, 0.0f, 0.003298f, 0.002061f, 0.006183f, 0.005977f, 8.24E-4f, 0.021847f, 0.014839f, 0.052968f, 0.017312f, 0.007626f, 4.12E-4f, 8.24E-4f, 0.011129f, 0.0f,
			4.12E-4f, 0.001649f, 0.005977f, 0.065746f, 0.020198f, 0.021434f, 0.014633f, 0.004122f, 0.001649f, 8.24E-4f, 8.24E-4f, 0.051937f, 0.01958f, 0.023289f, 0.026381f, 0.040396f,
			0.009068f, 0.001443f, 0.00371f, 0.00742f, 0.001443f, 0.01319f, 0.002885f, 4.12E-4f, 0.003298f, 0.025969f, 4.12E-4f, 4.12E-4f, 0.006183f, 0.003298f, 0.066983f, 0.002679f,
			0.002267f, 0.011129f, 4.12E-4f, 0.010099f, 0.015251f, 0.007626f, 0.043899f, 0.00371f, 0.002679f, 0.001443f, 0.010923f, 0.002885f, 0.009068f, 0.019992f, 4.12E-4f, 0.00845f,
			0.005153f, 0.0f, 0.010099f, 0.0f, 0.001649f, 0.01216f, 0.011542f, 0.006595f, 0.001855f, 0.010923f, 4.12E-4f, 0.023702f, 0.00371f, 0.001855f
		};
		secondaryWeight = 0.352563f;
	}

	public override float[] GetDistribution()
	{
		return distribution;
	}

	public override float GetDistributionWeight()
	{
		return distributionWeight;
	}

	public override float[] GetSecondaryDistribution()
	{
		return secondaryDistribution;
	}

	public override float GetSecondaryWeight()
	{
		return secondaryWeight;
	}
}
