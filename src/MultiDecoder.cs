/// <summary>
/// Runs a set of byte-driven state machines side by side and reports the label of the one that fits
/// through the abstract ReportResult. Feed steps each active machine on every byte and drops the
/// ones that reject it. It stops early on a match, a lone survivor or a lone candidate. Finish
/// settles a remaining pair. While more than one survivor has a scorer, FeedPass also feeds the
/// analyzer and picks the scored machine with the smallest weighted distance.
/// </summary>
internal abstract class MultiDecoder
{
	/// <summary>
	/// These are the values DecoderBase.NextState returns: 1 drops the machine, 2 accepts it, and
	/// anything else is the next state to store.
	/// </summary>
	private const byte NOMATCH = 1;
	private const byte MATCH = 2;

	private DecoderBase[] decoders;
	private Scorer[] scorers;
	private int activeCount;
	private int decoderCount;
	protected bool IsDone;
	protected bool IsRanking;
	protected bool HasScorers;
	private CharDistributionAnalyzer analyzer = new CharDistributionAnalyzer();
	/// <summary>
	/// Per-slot state and slot-to-decoder index; 16 slots cover the 15 machines of mode 0.
	/// </summary>
	private byte[] states = new byte[16];
	private int[] decoderMap = new int[16];

	public MultiDecoder()
	{
		SetMode(0);
		Reset();
	}

	public MultiDecoder(int algo)
	{
		SetMode(algo);
		Reset();
	}

	public MultiDecoder(int count, DecoderBase[] decoderList, Scorer[] scorerList)
	{
		// The caller supplies the machines and a parallel scorer array in which null entries go
		// unscored. Ranking is enabled only if that array is non-null.
		HasScorers = scorerList != null;

		scorers = scorerList;
		decoders = decoderList;

		decoderCount = count;

		Reset();
	}

	/// <summary>
	/// Every decoder becomes active again with state 0 and slot n mapped to decoder n, and ranking
	/// restarts whenever scorers exist.
	/// </summary>
	public void Reset()
	{
		IsRanking = HasScorers;

		IsDone = false;
		activeCount = decoderCount;
		for (int i = 0; i < activeCount; i++)
		{
			states[i] = 0;
			decoderMap[i] = i;
		}

		analyzer.Reset();
	}

	protected void SetMode(int algo)
	{
		int mode;

		// Values outside 0 to 5 fall back to mode 0, the fifteen-machine list.
		if (algo >= 0 && algo < 6)
			mode = algo;
		else
			mode = 0;

		decoders = null;
		scorers = null;

		if (mode == 4)
		{
			DecoderBase[] list = new DecoderBase[7];

			list[0] = new SparseDecoder();
			list[1] = new DictionaryDecoder();
			list[2] = new BitDecoder();
			list[3] = new TableSetB();
			list[4] = new CountDecoder();
			list[5] = new TailDecoder();
			list[6] = new FixedDecoder();
			decoders = list;

			// Scorer arrays parallel the decoder list by index, so scorerList[1] scores list[1]
			// and the null slots are never ranked. Modes 1, 3 and 5 build no scorers at all.
			Scorer[] scorerList = new Scorer[7];
			scorerList[1] = new LengthScorer();
			scorerList[3] = new ClassScorer();
			scorers = scorerList;
		}
		else if (mode == 5)
		{
			DecoderBase[] list = new DecoderBase[6];

			list[0] = new SparseDecoder();
			list[1] = new TableSetA();
			list[2] = new SuffixDecoder();
			list[3] = new CountDecoder();
			list[4] = new TailDecoder();
			list[5] = new FixedDecoder();
			decoders = list;
		}
		else if (mode == 3)
		{
			DecoderBase[] list = new DecoderBase[8];

			list[0] = new SparseDecoder();
			list[1] = new TableSetC();
			list[2] = new TableSetD();
			list[3] = new BitDecoder();
			list[4] = new TableSetE();
			list[5] = new CountDecoder();
			list[6] = new TailDecoder();
			list[7] = new FixedDecoder();
			decoders = list;
		}
		else if (mode == 1)
		{
			DecoderBase[] list = new DecoderBase[7];

			list[0] = new SparseDecoder();
			list[1] = new ModeDecoder();
			list[2] = new DenseDecoder();
			list[3] = new ToggleDecoder();
			list[4] = new CountDecoder();
			list[5] = new TailDecoder();
			list[6] = new FixedDecoder();
			decoders = list;
		}
		else if (mode == 2)
		{
			DecoderBase[] list = new DecoderBase[10];

			list[0] = new SparseDecoder();
			list[1] = new TableSetC();
			list[2] = new TableSetD();
			list[3] = new DictionaryDecoder();
			list[4] = new BitDecoder();
			list[5] = new TableSetE();
			list[6] = new TableSetB();
			list[7] = new CountDecoder();
			list[8] = new TailDecoder();
			list[9] = new FixedDecoder();
			decoders = list;

			Scorer[] scorerList = new Scorer[10];
			scorerList[1] = new SpanScorer();
			scorerList[3] = new LengthScorer();
			scorerList[6] = new ClassScorer();
			scorers = scorerList;
		}
		else if (mode == 0)
		{
			DecoderBase[] list = new DecoderBase[15];

			list[0] = new SparseDecoder();
			list[1] = new ModeDecoder();
			list[2] = new DenseDecoder();
			list[3] = new ToggleDecoder();
			list[4] = new TableSetA();
			list[5] = new SuffixDecoder();
			list[6] = new DictionaryDecoder();
			list[7] = new TableSetB();
			list[8] = new TableSetC();
			list[9] = new TableSetD();
			list[10] = new BitDecoder();
			list[11] = new TableSetE();
			list[12] = new CountDecoder();
			list[13] = new TailDecoder();
			list[14] = new FixedDecoder();
			decoders = list;

			Scorer[] scorerList = new Scorer[15];
			scorerList[2] = new RankScorer();
			scorerList[4] = new WeightScorer();
			scorerList[6] = new LengthScorer();
			scorerList[7] = new ClassScorer();
			scorerList[8] = new SpanScorer();
			scorers = scorerList;
		}

		HasScorers = scorers != null;
		decoderCount = decoders.Length;
	}

	public bool Feed(byte[] buffer, int nbytes)
	{
		for (int ctr = 0; ctr < nbytes; ctr++)
		{
			int n;

			byte b = buffer[ctr];

			n = 0;
			// n only advances when a machine survives. After a rejection, the last active machine
			// moves into slot n and is stepped on this same byte.
			while (n < activeCount)
			{
				byte ret = DecoderBase.NextState(decoders[decoderMap[n]], b, states[n]);

				if (ret == MATCH)
				{
					ReportResult(decoders[decoderMap[n]].GetLabel());
					IsDone = true;
					return IsDone;
				}

				if (ret == NOMATCH)
				{
					activeCount--;
					if (n < activeCount)
					{
						decoderMap[n] = decoderMap[activeCount];
						states[n] = states[activeCount];
					}
				}
				else
				{
					states[n++] = ret;
				}
			}

			// With one machine left, its label is reported; with none left, decoding ends without
			// any report.
			if (activeCount <= 1)
			{
				if (1 == activeCount)
				{
					ReportResult(decoders[decoderMap[0]].GetLabel());
				}

				IsDone = true;
				return IsDone;
			}

			int candidateCount = 0;
			int candidateIndex = 0;

			for (n = 0; n < activeCount; n++)
			{
				// A candidate is a non-terminal machine whose label differs from one particular
				// string-table label; exactly one candidate is reported at once.
				if (!decoders[decoderMap[n]].IsTerminal() && !(decoders[decoderMap[n]].GetLabel() == StringTable.GetString(-1747265991)))
				{
					candidateCount++;
					candidateIndex = n;
				}
			}

			if (1 == candidateCount)
			{
				ReportResult(decoders[decoderMap[candidateIndex]].GetLabel());
				IsDone = true;
				return IsDone;
			}
		}

		// Ranking runs only when Feed reaches the end of the buffer, never after an early return.
		if (IsRanking)
			FeedDefault(buffer, nbytes);

		return IsDone;
	}

	public void Finish()
	{
		if (IsDone)
			return;

		// If exactly two machines remain and one carries Feed's excluded label, the other is
		// reported.
		if (activeCount == 2)
		{
			if (decoders[decoderMap[0]].GetLabel() == StringTable.GetString(-1747265991))
			{
				ReportResult(decoders[decoderMap[1]].GetLabel());
				IsDone = true;
			}
			else if (decoders[decoderMap[1]].GetLabel() == StringTable.GetString(-1747265991))
			{
				ReportResult(decoders[decoderMap[0]].GetLabel());
				IsDone = true;
			}
		}

		if (IsRanking)
			FeedPass(null, 0, true);
	}

	public void FeedDefault(byte[] buffer, int nbytes)
	{
		FeedPass(buffer, nbytes, false);
	}

	public void FeedPass(byte[] buffer, int nbytes, bool final_call)
	{
		int candidateCount = 0, scoredCount = 0;
		int n;

		for (n = 0; n < activeCount; n++)
		{
			if (scorers[decoderMap[n]] != null)
				scoredCount++;

			if (!decoders[decoderMap[n]].IsTerminal() && !(decoders[decoderMap[n]].GetLabel() == StringTable.GetString(-1747265991)))
				candidateCount++;
		}

		// Ranking continues only while more than one active machine has a scorer, and then only
		// while the analyzer's Feed returns true.
		IsRanking = scoredCount > 1;
		if (IsRanking)
		{
			IsRanking = analyzer.Feed(buffer, nbytes);
			// By precedence, this reads as (final call and some data) or enough data already. The
			// scored and candidate counts must also match before a choice is made.
			if (final_call && analyzer.HasData() || analyzer.IsDataSufficient())
			{
				if (scoredCount == candidateCount)
				{
					analyzer.Finish();
					int best_result = -1;
					int scoredSeen = 0;
					float best_distance = 0.0f;

					for (n = 0; n < activeCount; n++)
					{
						// Machines with a second string-table label are skipped here even when
						// they have a scorer.
						if (scorers[decoderMap[n]] != null && !(decoders[decoderMap[n]].GetLabel() == StringTable.GetString(-1747265930)))
						{
							Scorer scorer = scorers[decoderMap[n]];
							float dist = analyzer.WeightedDistance(scorer.GetDistribution(), scorer.GetDistributionWeight(), scorer.GetSecondaryDistribution(), scorer.GetSecondaryWeight());

							// The first scored machine sets the baseline, and later ones replace
							// it only with a strictly smaller distance. Distances 0.4, 0.2 and 0.3
							// pick the second machine, and ties keep the earlier slot.
							if (scoredSeen++ == 0 || best_distance > dist)
							{
								best_distance = dist;
								best_result = n;
							}
						}
					}

					if (best_result >= 0)
					{
						ReportResult(decoders[decoderMap[best_result]].GetLabel());
						IsDone = true;
					}
				}
			}
		}
	}

	public string[] GetResults()
	{
		// With nothing active, the result is one fixed string-table label rather than an empty
		// array.
		if (activeCount <= 0)
		{
			return new string[] { StringTable.GetString(-1747265825) };
		}

		string[] ret = new string[activeCount];
		for (int n = 0; n < activeCount; n++)
		{
			ret[n] = decoders[decoderMap[n]].GetLabel();
		}
		return ret;
	}

	public abstract void ReportResult(string matched);
}
