/// <summary>
/// Provides one reference profile of four values in the order
/// CharDistributionAnalyzer.WeightedDistance takes them: a 94-entry frequency table compared
/// against first-byte frequencies, its weight, a 94-entry table for second bytes, and its weight.
/// The weights 0.715599 and 0.284401 sum to 1, so the score is a weighted average of the two
/// distances. For example, distances of 0.02 and 0.01 give 0.715599 × 0.02 + 0.284401 × 0.01 ≈
/// 0.0172. The constructor reassigns static fields, so all instances share the arrays, and the
/// getters return those arrays themselves rather than copies.
/// </summary>
internal sealed class ClassScorer : Scorer
{
	private static float[] distribution;
	private static float distributionWeight;
	private static float[] secondaryDistribution;
	private static float secondaryWeight;

	public ClassScorer()
	{
		distribution = new float[]
		{
			0.0f, 0.0f, 0.0f, 0.0f, 0.0f, 0.0f, 0.0f, 0.0f, 0.0f, 0.0f, 0.0f, 0.0f, 0.0f, 0.0f, 0.0f, 0.0f,
			0.0f, 0.0f, 0.0f, 0.0f, 0.0f, 0.0f, 0.0f, 0.0f, 0.0f, 0.0f, 0.0f, 0.0f, 0.0f, 0.0f, 0.0f, 0.0f,
			0.0f, 0.0f, 0.0f, 0.119286f, 0.052233f, 0.044126f, 0.052494f, 0.045906f, 0.019038f, 0.032465f, 0.026252f, 0.025502f, 0.015963f, 0.052493f, 0.019256f, 0.015137f,
			0.031782f, 0.01737f, 0.018494f, 0.015575f, 0.016621f, 0.007444f, 0.011642f, 0.013916f, 0.019159f, 0.016445f, 0.007851f, 0.011079f, 0.022842f, 0.015513f, 0.010033f, 0.00995f,
			0.010347f, 0.013103f, 0.015371f, 0.012502f, 0.007436f, 0.018253f, 0.014134f, 0.008907f, 0.005411f, 0.00957f, 0.013598f, 0.006092f, 0.007409f, 0.008432f, 0.005816f, 0.009349f,
			0.005472f, 0.00717f, 0.00742f, 0.003681f, 0.007523f, 0.00461f, 0.006154f, 0.003348f, 0.005074f, 0.005922f, 0.005254f, 0.004682f, 0.002093f, 0.0f
		};
		distributionWeight = 0.715599f;
		secondaryDistribution = new float[]
		{
			0.028933f, 0.011371f, 0.011053f, 0.007232f, 0.010192f, 0.004093f, 0.015043f, 0.011752f, 0.022387f, 0.00841f, 0.012448f, 0.007473f, 0.003594f, 0.007139f, 0.018912f, 0.006083f,
			0.003302f, 0.010215f, 0.008791f, 0.024236f, 0.014107f, 0.014108f, 0.010303f, 0.009728f, 0.007877f, 0.009719f, 0.007952f, 0.021028f, 0.005764f, 0.009341f, 0.006591f, 0.012517f,
			0.005921f, 0.008982f, 0.008771f, 0.012802f, 0.005926f, 0.008342f, 0.003086f, 0.006843f, 0.007576f, 0.004734f, 0.016404f, 0.008803f, 0.008071f, 0.005349f, 0.008566f, 0.01084f,
			0.015401f, 0.031904f, 0.00867f, 0.011479f, 0.010936f, 0.007617f, 0.008995f, 0.008114f, 0.008658f, 0.005934f, 0.010452f, 0.009142f, 0.004519f, 0.008339f, 0.007476f, 0.007027f,
			0.006025f, 0.021804f, 0.024248f, 0.015895f, 0.003768f, 0.010171f, 0.010007f, 0.010178f, 0.008316f, 0.006832f, 0.006364f, 0.009141f, 0.009148f, 0.012081f, 0.011914f, 0.004464f,
			0.014257f, 0.006907f, 0.011292f, 0.018622f, 0.008149f, 0.004636f, 0.006612f, 0.013478f, 0.012614f, 0.005186f, 0.048285f, 0.006816f, 0.006743f, 0.008671f
		};
		secondaryWeight = 0.284401f;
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
