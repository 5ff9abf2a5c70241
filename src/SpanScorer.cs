/// <summary>
/// Supplies two fixed tables of 94 floats, each paired with a weight, through the Scorer getters.
/// The constructor writes static fields, so all instances share one set, and each new instance
/// replaces the arrays with fresh ones holding equal values; a caller holding an older array keeps
/// that older array. The getters return the stored arrays themselves, so a write into a returned
/// array changes what every instance returns until the next construction. The two weights add to
/// one: 0.586533 + 0.413467 = 1.0.
/// </summary>
internal sealed class SpanScorer : Scorer
{
	private static float[] distribution;
	private static float distributionWeight;
	private static float[] secondaryDistribution;
	private static float secondaryWeight;

	public SpanScorer()
	{
		distribution = new float[]
		{
			0.011628f, 0.0f, 0.0f, 0.0f, 0.0f, 0.0f, 0.0f, 0.0f, 0.0f, 0.0f, 0.0f, 0.0f, 0.0f, 0.0f, 0.0f, 0.011628f,
			0.012403f, 0.009302f, 0.003876f, 0.017829f, 0.037209f, 0.008527f, 0.010078f, 0.01938f, 0.054264f, 0.010078f, 0.041085f, 0.02093f, 0.018605f, 0.010078f, 0.013178f, 0.016279f,
			0.006202f, 0.009302f, 0.017054f, 0.011628f, 0.008527f, 0.004651f, 0.006202f, 0.017829f, 0.024806f, 0.020155f, 0.013953f, 0.032558f, 0.035659f, 0.068217f, 0.010853f, 0.036434f,
			0.117054f, 0.027907f, 0.100775f, 0.010078f, 0.017829f, 0.062016f, 0.012403f, 0.0f, 0.0f, 0.0f, 0.0f, 0.0f, 0.0f, 0.0f, 0.0f, 0.0f,
			0.0f, 0.0f, 0.0f, 0.0f, 0.0f, 0.0f, 0.0f, 0.0f, 0.0f, 0.00155f, 0.0f, 0.0f, 0.0f, 0.0f, 0.0f, 0.0f,
			0.0f, 0.0f, 0.0f, 0.0f, 0.0f, 0.0f, 0.0f, 0.0f, 0.0f, 0.0f, 0.0f, 0.0f, 0.0f, 0.0f
		};
		distributionWeight = 0.586533f;
		secondaryDistribution = new float[]
		{
			0.006202f, 0.031008f, 0.005426f, 0.003101f, 0.00155f, 0.003101f, 0.082171f, 0.014729f, 0.006977f, 0.00155f, 0.013953f, 0.0f, 0.013953f, 0.010078f, 0.008527f, 0.006977f,
			0.004651f, 0.003101f, 0.003101f, 0.003101f, 0.008527f, 0.003101f, 0.005426f, 0.005426f, 0.005426f, 0.003101f, 0.00155f, 0.006202f, 0.014729f, 0.010853f, 0.0f, 0.011628f,
			0.0f, 0.031783f, 0.013953f, 0.030233f, 0.039535f, 0.008527f, 0.015504f, 0.0f, 0.003101f, 0.008527f, 0.016279f, 0.005426f, 0.00155f, 0.013953f, 0.013953f, 0.044961f,
			0.003101f, 0.004651f, 0.006977f, 0.00155f, 0.005426f, 0.012403f, 0.00155f, 0.015504f, 0.0f, 0.006202f, 0.00155f, 0.0f, 0.007752f, 0.006977f, 0.00155f, 0.009302f,
			0.011628f, 0.004651f, 0.010853f, 0.012403f, 0.017829f, 0.005426f, 0.024806f, 0.0f, 0.006202f, 0.0f, 0.082171f, 0.015504f, 0.004651f, 0.0f, 0.006977f, 0.004651f,
			0.0f, 0.008527f, 0.012403f, 0.004651f, 0.003876f, 0.003101f, 0.022481f, 0.024031f, 0.00155f, 0.047287f, 0.009302f, 0.00155f, 0.005426f, 0.017054f
		};
		secondaryWeight = 0.413467f;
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
