/// <summary>
/// Counts two-byte pairs whose bytes both lie in 0xA1–0xFE, using 94 slots each, with slot = byte −
/// 0xA1. ASCII bytes are skipped while a first byte is awaited, while any other byte, or an ASCII
/// second byte, stops counting until Reset. State carries across Feed calls, so a pair split
/// between buffers still counts. HasData needs two pairs and IsDataSufficient more than 200. Finish
/// divides both counts by the number of pairs, and WeightedDistance sums weighted root-sum-square
/// differences, each divided by 94.
/// </summary>
internal sealed class CharDistributionAnalyzer
{
	private const int EXPECT_FIRST = 0;
	private const int STOPPED = 1;
	private const int EXPECT_SECOND = 2;

	private int total;
	private int state;
	private int[] firstCounts = new int[94];
	private int[] secondCounts = new int[94];
	private float[] firstFreqs = new float[94];
	private float[] secondFreqs = new float[94];

	public void Reset()
	{
		total = 0;
		state = EXPECT_FIRST;
		for (int i = 0; i < 94; i++)
		{
			firstCounts[i] = 0;
			secondCounts[i] = 0;
		}
	}

	public bool Feed(byte[] buf, int n)
	{
		for (int i = 0; i < n && state != STOPPED; i++)
		{
			byte b = buf[i];
			bool high = (b & 0x80) != 0;
			bool inRange = b >= 0xA1 && b != 0xFF;

			if (state == EXPECT_FIRST)
			{
				if (!high)
					continue;

				if (!inRange)
				{
					state = STOPPED;
				}
				else
				{
					total++;
					firstCounts[b - 0xA1]++;
					state = EXPECT_SECOND;
				}
			}
			else if (high && inRange)
			{
				secondCounts[b - 0xA1]++;
				state = EXPECT_FIRST;
			}
			else
			{
				state = STOPPED;
			}
		}

		return state != STOPPED;
	}

	public bool HasData()
	{
		return total > 1;
	}

	public bool IsDataSufficient()
	{
		return total > 200;
	}

	public void Finish()
	{
		for (int i = 0; i < 94; i++)
		{
			firstFreqs[i] = (float)firstCounts[i] / total;
			secondFreqs[i] = (float)secondCounts[i] / total;
		}
	}

	public float WeightedDistance(float[] dist, float w, float[] dist2, float w2)
	{
		return w * Distance(dist, firstFreqs) + w2 * Distance(dist2, secondFreqs);
	}

	private static float Distance(float[] a, float[] b)
	{
		float sum = 0.0f;
		for (int i = 0; i < 94; i++)
		{
			float d = a[i] - b[i];
			sum += d * d;
		}
		return (float)System.Math.Sqrt(sum) / 94.0f;
	}
}
